/*
 * Channel kinds matching the card service, service and device message families.
 */
namespace GaldaRex.MidariaPos
{
	public enum OpiChannelType
	{
		CardService,
		Service,
		Device
	}
}
