/*
 * Event kinds: pinpad, transparent mode on/off, card insertion, dispenser and product selection.
 */
namespace GaldaRex.MidariaPos
{
	public enum EventType
	{
		PinpadEvent,
		TransparentModeActive,
		TransparentModeDeActivate,
		CardInserted,
		DispenserSelected,
		ProductSelected
	}
}
