/*
 * Separate type from EnableDisable, adding Reset; values are 0, 1 and 2.
 */
namespace GaldaRex.MidariaPos
{
	public enum EnableDisableReset
	{
		Enable,
		Disable,
		Reset
	}
}
