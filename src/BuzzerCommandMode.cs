namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum BuzzerCommandMode {

		/// <remarks/>
		NormalBeep,

		/// <remarks/>
		ErrorBeep,

		/// <remarks/>
		RequestBeep,

		/// <remarks/>
		SuccessBeep,

		/// <remarks/>
		FailureBeep,
	}
}
