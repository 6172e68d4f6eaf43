namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum AlignmentType {

		/// <remarks/>
		Left,

		/// <remarks/>
		Right,

		/// <remarks/>
		Center,

		/// <remarks/>
		Justified,
	}
}
