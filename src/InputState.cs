namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum InputState {

		/// <remarks/>
		PinEntryStarted,

		/// <remarks/>
		AmountApprovalStarted,

		/// <remarks/>
		InfoRequested,

		/// <remarks/>
		StopOk,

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

		/// <remarks/>
		OfflinePinVerification,
	}
}
