namespace GaldaRex.MidariaPos
{
	using System.Xml.Serialization;

	/// <remarks/>
	[XmlType(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CircuitId {

		/// <remarks/>
		BANK,

		/// <remarks/>
		GIRO,

		/// <remarks/>
		MAES,

		/// <remarks/>
		VPAY,

		/// <remarks/>
		CK,

		/// <remarks/>
		VISA,

		/// <remarks/>
		ECMC,

		/// <remarks/>
		AMEX,

		/// <remarks/>
		DCC,

		/// <remarks/>
		JCB,

		/// <remarks/>
		PRLI,

		/// <remarks/>
		CMFC,

		/// <remarks/>
		UTA,

		/// <remarks/>
		KDV,

		/// <remarks/>
		RTX,
	}
}
