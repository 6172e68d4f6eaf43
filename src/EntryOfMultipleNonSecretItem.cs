namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum EntryOfMultipleNonSecretItem {

		/// <remarks/>
		StopOk,

		/// <remarks/>
		PumpNumber,

		/// <remarks/>
		Mileage,

		/// <remarks/>
		DriverCode,

		/// <remarks/>
		VehicleCode,

		/// <remarks/>
		AdditionalInfo,

		/// <remarks/>
		ClientReference,

		/// <remarks/>
		ClientMessage,

		/// <remarks/>
		DriverVehicleCode,

		/// <remarks/>
		ReplacementCar,

		/// <remarks/>
		CarRegistrationNumber,
	}
}
