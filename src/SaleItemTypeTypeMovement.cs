namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <summary>
	/// XmlEnum makes these serialize as the bare digits 0 to 3 in XML, not as the member names.
	/// </summary>
	public enum SaleItemTypeTypeMovement
	{
		[XmlEnum("0")]
		Item0,
		[XmlEnum("1")]
		Item1,
		[XmlEnum("2")]
		Item2,
		[XmlEnum("3")]
		Item3
	}
}
