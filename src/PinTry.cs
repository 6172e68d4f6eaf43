namespace GaldaRex.MidariaPos
{
	/// <summary>
	/// None is 0 and the default; First, Next and Last follow as 1 to 3.
	/// </summary>
	public enum PinTry
	{
		None,
		First,
		Next,
		Last
	}
}
