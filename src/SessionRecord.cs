using System;

namespace GaldaRex.MidariaPos
{
	/// <summary>
	/// One log entry; eventTime is stamped when the record is constructed.
	/// </summary>
	public class SessionRecord
	{
		public SessionAction sessionAction;
		public DateTime eventTime = DateTime.Now;
		public string shortText = "";
		public string text = "";
	}
}
