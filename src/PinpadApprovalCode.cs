namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum PinpadApprovalCode {

		/// <remarks/>
		Ok,

		/// <remarks/>
		Stop,

		/// <remarks/>
		TimeOut,

		/// <remarks/>
		Error,

		/// <remarks/>
		CashierAbort,

		/// <remarks/>
		ICCRemoved,
	}
}
