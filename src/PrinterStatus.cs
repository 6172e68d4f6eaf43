namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum PrinterStatus {

		/// <remarks/>
		Available,

		/// <remarks/>
		PaperLow,

		/// <remarks/>
		PaperEmpty,

		/// <remarks/>
		Unavailable,
	}
}
