namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardRequestType {

		/// <remarks/>
		None,

		/// <remarks/>
		CardPayment,

		/// <remarks/>
		CardSwipe,

		/// <remarks/>
		LoyaltySwipe,

		/// <remarks/>
		CardPaymentLoyaltyAward,

		/// <remarks/>
		LoyaltyAward,

		/// <remarks/>
		CardReservation,

		/// <remarks/>
		CardValidation,

		/// <remarks/>
		CashAdvance,

		/// <remarks/>
		TransactionConsultation,

		/// <remarks/>
		CardPreAuthorisation,

		/// <remarks/>
		CardFinancialAdvice,

		/// <remarks/>
		CardPreAuthorisationLoyaltySwipe,

		/// <remarks/>
		CardFinancialAdviceLoyaltyAward,

		/// <remarks/>
		LoyaltyRedemption,

		/// <remarks/>
		CardPaymentLoyaltyRedemption,

		/// <remarks/>
		PaymentReversal,

		/// <remarks/>
		PaymentLoyaltyReversal,

		/// <remarks/>
		PaymentRefund,

		/// <remarks/>
		PaymentLoyaltyRefund,

		/// <remarks/>
		LoyaltyAwardReversal,

		/// <remarks/>
		LoyaltyRedemptionReversal,

		/// <remarks/>
		LoyaltyBalanceQuery,

		/// <remarks/>
		LoyaltyLinkCard,

		/// <remarks/>
		LoyaltyPointsTransfer,

		/// <remarks/>
		PINchange,

		/// <remarks/>
		TicketReprint,

		/// <remarks/>
		AbortRequest,

		/// <remarks/>
		StoreValueInCard,

		/// <remarks/>
		RefundValueFromCard,

		/// <remarks/>
		CardActivate,

		/// <remarks/>
		CardStop,

		/// <remarks/>
		CardBalanceQuery,

		/// <remarks/>
		RepeatLastMessage,
	}
}
