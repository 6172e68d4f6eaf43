namespace GaldaRex.MidariaPos
{
	using System;
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum WidthType {

		/// <remarks/>
		Single,

		/// <remarks/>
		Double,
	}
}
