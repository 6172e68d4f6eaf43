/*
 * Three method values: AnsiX98 is 0, AdditionWithoutCarry 1, AdditionWithCarry 2.
 */
namespace GaldaRex.MidariaPos
{
	public enum Method
	{
		AnsiX98,
		AdditionWithoutCarry,
		AdditionWithCarry
	}
}
