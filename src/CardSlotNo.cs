/*
 * Card slots: the customer card reader and four numbered SAM slots.
 */
namespace GaldaRex.MidariaPos
{
	public enum CardSlotNo
	{
		CustomerCardReader,
		SAM1,
		SAM2,
		SAM3,
		SAM4
	}
}
