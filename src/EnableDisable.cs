/*
 * On/off switch; by declaration order Enable is 0 and Disable is 1.
 */
namespace GaldaRex.MidariaPos
{
	public enum EnableDisable
	{
		Enable,
		Disable
	}
}
