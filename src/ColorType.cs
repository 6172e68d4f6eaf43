namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum ColorType {

		/// <remarks/>
		White,

		/// <remarks/>
		Black,

		/// <remarks/>
		Red,

		/// <remarks/>
		Green,

		/// <remarks/>
		Yellow,

		/// <remarks/>
		Blue,

		/// <remarks/>
		Grey,

		/// <remarks/>
		Brown,
	}
}
