namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum PinPacFlag {

		/// <remarks/>
		VerifyPinOnly,

		/// <remarks/>
		VerifyPacOnly,

		/// <remarks/>
		SeparatePinPac,

		/// <remarks/>
		CombinedPinPac,
	}
}
