namespace GaldaRex.MidariaPos
{
	/// <remarks/>
	public enum Mode {

		/// <remarks/>
		Mac,

		/// <remarks/>
		Mab,
	}
}
