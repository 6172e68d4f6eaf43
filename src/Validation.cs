/*
 * AutoOK is 0 and therefore the default; ManualOK is 1.
 */
namespace GaldaRex.MidariaPos
{
	public enum Validation
	{
		AutoOK,
		ManualOK
	}
}
