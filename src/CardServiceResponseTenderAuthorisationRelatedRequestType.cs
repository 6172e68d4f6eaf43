namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardServiceResponseTenderAuthorisationRelatedRequestType {

		/// <remarks/>
		CardPayment,

		/// <remarks/>
		CashAdvance,

		/// <remarks/>
		CardReservation,

		/// <remarks/>
		CardPaymentAfterReservation,

		/// <remarks/>
		PaymentRefund,
	}
}
