namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nrf-arts.org/IXRetail/namespace")]
	public enum CurrencyCode {

		/// <remarks/>
		JPY = 392,

		/// <remarks/>
		KRW = 410,

		/// <remarks/>
		TRL = 792,

		/// <remarks/>
		AED = 784,

		/// <remarks/>
		ARS = 32,

		/// <remarks/>
		AUD = 36,

		/// <remarks/>
		BGL = 100,

		/// <remarks/>
		BGN = 975,

		/// <remarks/>
		BRL = 986,

		/// <remarks/>
		BEF = 56,

		/// <remarks/>
		CAD = 124,

		/// <remarks/>
		CHF = 756,

		/// <remarks/>
		CNY = 156,

		/// <remarks/>
		CYP = 196,

		/// <remarks/>
		CZK = 203,

		/// <remarks/>
		DKK = 208,

		/// <remarks/>
		EEK = 233,

		/// <remarks/>
		EUR = 978,

		/// <remarks/>
		GBP = 826,

		/// <remarks/>
		HKD = 344,

		/// <remarks/>
		HRK = 191,

		/// <remarks/>
		HUF = 348,

		/// <remarks/>
		IDR = 360,

		/// <remarks/>
		ILS = 376,

		/// <remarks/>
		INR = 356,

		/// <remarks/>
		ISK = 352,

		/// <remarks/>
		LTL = 440,

		/// <remarks/>
		LVL = 428,

		/// <remarks/>
		MKD = 807,

		/// <remarks/>
		MTL = 470,

		/// <remarks/>
		MXN = 484,

		/// <remarks/>
		MXV = 979,

		/// <remarks/>
		MYR = 458,

		/// <remarks/>
		NOK = 578,

		/// <remarks/>
		NZD = 554,

		/// <remarks/>
		PLN = 985,

		/// <remarks/>
		ROL = 642,

		/// <remarks/>
		RUB = 643,

		/// <remarks/>
		RUR = 810,

		/// <remarks/>
		SAR = 682,

		/// <remarks/>
		SEK = 752,

		/// <remarks/>
		SGD = 702,

		/// <remarks/>
		SIT = 705,

		/// <remarks/>
		SKK = 703,

		/// <remarks/>
		THB = 764,

		/// <remarks/>
		USD = 840,

		/// <remarks/>
		YUM = 891,

		/// <remarks/>
		ZAR = 710,

		/// <remarks/>
		KWD = 414,
	}
}
