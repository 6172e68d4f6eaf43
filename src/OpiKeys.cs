namespace GaldaRex.MidariaPos
{
	using System;

	/// <remarks/>
	[Flags]
	public enum OpiKeys : short {

		/// <remarks/>
		Ok	= 0,

		/// <remarks/>
		Corr = 1,

		/// <remarks/>
		Stop = 2,

		/// <remarks/>
		F3 = 3,

		/// <remarks/>
		F2 = 4,

		/// <remarks/>
		F1 = 5,
	}
}
