/*
 * Kinds numbered 1 to 9, so the default value 0 matches no member.
 */
namespace GaldaRex.MidariaPos
{
	public enum TransactionType
	{
		Payment			= 1,
		Reservation		= 2,
		PaymentAfterReservation	= 3,
		Refund			= 4,
		Cancellation		= 5,
		Validity		= 6,
		CashAdvance		= 7,
		PreAuthorisation	= 8,
		Consultation		= 9
	}
}
