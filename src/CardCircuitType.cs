namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum CardCircuitType
	{

		/// <remarks/>
		AcceptCard,

		/// <remarks/>
		AgipCard,

		/// <remarks/>
		Amex,

		/// <remarks/>
		Aral,

		/// <remarks/>
		Aris,

		/// <remarks/>
		Aura,

		/// <remarks/>
		Aurore,

		/// <remarks/>
		BFTCRD,

		/// <remarks/>
		BP,

		/// <remarks/>
		CartaSi,

		/// <remarks/>
		Dankort,

		/// <remarks/>
		DEA,

		/// <remarks/>
		DealerCard,

		/// <remarks/>
		Diners,

		/// <remarks/>
		DKV,

		/// <remarks/>
		DKVSEL,

		/// <remarks/>
		DKVSVG,

		/// <remarks/>
		EssoCard,

		/// <remarks/>
		EuroCard,

		/// <remarks/>
		euroShell,

		/// <remarks/>
		EUTRAF,

		/// <remarks/>
		GDB,

		/// <remarks/>
		GDV,

		/// <remarks/>
		ICPINIT,

		/// <remarks/>
		ICPNAT,

		/// <remarks/>
		Ikano,

		/// <remarks/>
		JCB,

		/// <remarks/>
		Lomo,

		/// <remarks/>
		Maestro,

		/// <remarks/>
		MasterCard,

		/// <remarks/>
		Metax,

		/// <remarks/>
		Metax1,

		/// <remarks/>
		NationalDebit,

		/// <remarks/>
		PagoBancomat,

		/// <remarks/>
		Routex,

		/// <remarks/>
		SiteCard,

		/// <remarks/>
		UTA,

		/// <remarks/>
		VISA,

		/// <remarks/>
		Other,
	}
}
