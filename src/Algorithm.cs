namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum Algorithm
	{

		/// <remarks/>
		AnsiX98,

		/// <remarks/>
		DefaultDecimalisation,

		/// <remarks/>
		NonDefaultDecimalisation,

		/// <remarks/>
		EmbaDecimalisation,
	}
}
