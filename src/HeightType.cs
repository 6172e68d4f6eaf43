namespace GaldaRex.MidariaPos
{
	using System;
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum HeightType {

		/// <remarks/>
		Single,

		/// <remarks/>
		Double,

		/// <remarks/>
		Half,
	}
}
