namespace GaldaRex.MidariaPos
{
	using System;

	/// <remarks/>
	[Flags]
	public enum TextType {

		/// <remarks/>
		Normal		= 0x0000,

		/// <remarks/>
		Wide		= 0x0001,

		/// <remarks/>
		High		= 0x0002,

		/// <remarks/>
		Large		= Wide | High,

		/// <remarks/>
		Right		= 0x0010,

		/// <remarks/>
		Center		= 0x0020,

		/// <remarks/>
		Bold		= 0x0100,

		/// <remarks/>
		Italic		= 0x0200,

		/// <remarks/>
		Underlined	= 0x0400,
	}
}
