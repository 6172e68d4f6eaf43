namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum ServiceRequestType {

		/// <remarks/>
		None,

		/// <remarks/>
		Diagnosis,

		/// <remarks/>
		SendOfflineTransactions,

		/// <remarks/>
		Reconciliation,

		/// <remarks/>
		ReconciliationWithClosure,

		/// <remarks/>
		Login,

		/// <remarks/>
		Logoff,

		/// <remarks/>
		OnlineAgent,

		/// <remarks/>
		RepeatLastMessage,

		/// <remarks/>
		ActivateTransparentMode,

		/// <remarks/>
		FillingStarted,

		/// <remarks/>
		GetCardCircuits,
	}
}
