/*
 * One ticket line of width, height and text; the empty constructor lets XmlSerializer create
 * instances.
 */
namespace GaldaRex.MidariaPos
{
	[System.Serializable]
	public class TicketLine
	{
		public WidthType Width;
		public HeightType Height;
		public string Text;

		public TicketLine()
		{

		}

		public TicketLine(WidthType width, HeightType height, string text)
		{
			Width = width;
			Height = height;
			Text = text;
		}
	}
}
