namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum SeparatorType {

		/// <remarks/>
		Dot,

		/// <remarks/>
		Comma,
	}
}
