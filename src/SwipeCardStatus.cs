/*
 * Swipe outcomes: ok, ok after cleaning, or no-data, sentinel, LRC or parity error.
 */
namespace GaldaRex.MidariaPos
{
	public enum SwipeCardStatus
	{
		Ok,
		OkCleaned,
		NoDataError,
		NoStartSentinelError,
		NoEndSentinelError,
		LrcError,
		ParityError
	}
}
