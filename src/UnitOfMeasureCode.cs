namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum UnitOfMeasureCode {

		/// <remarks/>
		EA,

		/// <remarks/>
		FOT,

		/// <remarks/>
		GLI,

		/// <remarks/>
		GLL,

		/// <remarks/>
		GRM,

		/// <remarks/>
		INH,

		/// <remarks/>
		KGM,

		/// <remarks/>
		LBR,

		/// <remarks/>
		LTR,
	}
}
