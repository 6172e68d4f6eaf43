namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CardReadType {

		/// <remarks/>
		Magstripe,

		/// <remarks/>
		ICC,

		/// <remarks/>
		EMV,
	}
}
