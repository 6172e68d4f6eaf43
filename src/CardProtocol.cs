namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum CardProtocol
	{

		/// <remarks/>
		T0,

		/// <remarks/>
		T1,
	}
}
