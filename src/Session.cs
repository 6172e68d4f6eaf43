/*
 * Keeps an in-memory log of session events as SessionRecord entries, built from plain text, hex
 * dumps of bytes, or re-indented XML. Each Add method fills a record and passes it to the optional
 * messageDelegate before appending it to Records, so the callback runs before the list holds the
 * record. AddXml also appends the RequestType attribute value to the short text, plus every
 * OutDeviceTarget value for Output requests. If XML formatting fails, an XmlError record holding
 * the raw bytes is logged first, then an ApplicationException is thrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GaldaRex.MidariaPos
{
	public delegate void newMessageDelegate(SessionRecord record);

	public class Session
	{
		/// <summary>
		/// The synchronized wrapper guards single calls; enumerating it still needs a lock on
		/// SyncRoot.
		/// </summary>
		public static ArrayList Records = ArrayList.Synchronized(new ArrayList());

		/// <summary>
		/// Runs on the calling thread for every record; null means no listener.
		/// </summary>
		public static newMessageDelegate messageDelegate = null;

		public static void AddHex(SessionAction sessionAction, String shortText, byte[] messageData, int offset, int length)
		{
			SessionRecord record = new SessionRecord();

			record.sessionAction = sessionAction;
			record.shortText = shortText;
			record.text = FormatHex(messageData, offset, length);

			if (messageDelegate != null)
				messageDelegate(record);

			Records.Add(record);
		}

		public static void AddText(SessionAction sessionAction, String shortText, String text)
		{
			SessionRecord record = new SessionRecord();

			record.sessionAction = sessionAction;
			record.shortText = shortText;
			record.text = text;

			if (messageDelegate != null)
				messageDelegate(record);

			Records.Add(record);
		}

		public static void AddXml(SessionAction sessionAction, String shortText, byte[] messageData)
		{
			SessionRecord record = new SessionRecord();

			record.sessionAction = sessionAction;
			record.shortText = shortText;
			record.text = FormatXml(new MemoryStream(messageData));

			// Add Additonal info to shortText
			string[] s = record.text.Split('\"');
			// Splitting on quotes puts each attribute value right after its name, e.g.
			// "RequestType=" then "Output".
			string nextString = null;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i].EndsWith(" RequestType="))
				{
					nextString = s[i + 1];

					if (nextString == "Output")
					{
						// Scans from i to the end, so several targets accumulate, e.g. "Output
						// CashierDisplay Printer".
						for (int j = i; j < s.Length; j++)
						{
							if (s[j].EndsWith(" OutDeviceTarget="))
							{
								nextString += " " + s[j + 1];
							}
						}
					}

					break;
				}
			}

			// If no RequestType was found, nextString is null and concatenates as empty, leaving a
			// trailing space.
			record.shortText = record.shortText + " " + nextString;

			if (messageDelegate != null)
				messageDelegate(record);

			Records.Add(record);
		}

		private static string FormatHex(byte[] data, int offset, int length)
		{
			StringBuilder sb = new StringBuilder(100);

			sb.AppendFormat("Data length: {0}\r\n", length);

			// Each row covers 16 bytes: a six-digit hex offset counted from offset, hex pairs,
			// padding, then printable ASCII with other bytes shown as dots.
			for (int pos = 0; pos < length; pos += 16)
			{
				sb.AppendFormat("{0:x6}: ", pos);

				// max is an absolute index; with offset 4 and length 20, the row at pos 16 reads
				// indexes 20 to 23.
				int max = Math.Min(pos + 16, length) + offset;

				int count = 0;
				for (int j = pos + offset; j < max; j++)
				{
					sb.Append(data[j].ToString("x2"));

					count += 2;

					// Parity is taken relative to offset, so a space follows every second byte
					// regardless of offset.
					if ((j - offset) % 2 == 1)
					{
						sb.Append(' ');
						count++;
					}
				}

				// A full row is 32 hex digits plus 8 spaces, 40 characters, so at least one space
				// precedes the ASCII column.
				sb.Append("".PadRight(41 - count));

				for (int j = pos + offset; j < max; j++)
					sb.Append(data[j] < 32 || data[j] > 126 ? '.' : (char)data[j]);

				sb.Append("\r\n");
			}

			return sb.ToString();
		}

		private static string FormatXml(MemoryStream stream)
		{
			StringBuilder stringBuilder = new StringBuilder();

			try
			{
				// Rewinding lets this work even if the stream was already read.
				stream.Position = 0;

				XmlTextReader xmlReader = new XmlTextReader(stream);
				xmlReader.XmlResolver = null;

				XmlTextWriter xmlWriter = new XmlTextWriter(new StringWriter(stringBuilder))
				{
					Formatting = Formatting.Indented,
					Indentation = 4
				};

				xmlWriter.WriteNode(xmlReader, false);
				xmlWriter.Flush();
			}
			catch (Exception ex)
			{
				// Logs the raw bytes as ASCII before rethrowing, so malformed messages still reach
				// Records; only the message text is kept.
				AddText(SessionAction.XmlError, "XmlError", ex.Message + "\r\n\r\n" + Encoding.ASCII.GetString(stream.ToArray()));
				throw new ApplicationException(ex.Message);
			}

			return stringBuilder.ToString();
		}
	}
}
