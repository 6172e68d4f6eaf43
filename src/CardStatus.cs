/*
 * Three card presence states: none, physically in, and electrically in.
 */
namespace GaldaRex.MidariaPos
{
	public enum CardStatus
	{
		NoCardIn,
		CardPhysicalIn,
		CardElectricalIn
	}
}
