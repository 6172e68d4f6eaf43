/*
 * Members have explicit numbers, so reordering them leaves their values unchanged.
 */
namespace GaldaRex.MidariaPos
{
	public enum TextSelector
	{
		ApproveAmount	= 9,
		ApprovePinnen	= 130,
		ApproveCash	= 133,
		ApproveRefund	= 137
	}
}
