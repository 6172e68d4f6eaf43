namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CharStyleType {

		/// <remarks/>
		Normal,

		/// <remarks/>
		Bold,

		/// <remarks/>
		Italic,

		/// <remarks/>
		Underlined,
	}
}
