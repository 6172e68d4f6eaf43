/*
 * Simple holder for a transaction's STAN, terminal ID and timestamp.
 */
namespace GaldaRex.MidariaPos
{
	using System;

	public class Transaction
	{
		public Transaction(string stan, string terminalId, DateTime timestamp)
		{
			_STAN = stan;
			_TerminalID = terminalId;
			_TimeStamp = timestamp;
		}

		/// <summary>
		/// Leaves both strings null and TimeStamp at DateTime.MinValue until the setters are used.
		/// </summary>
		public Transaction()
		{
		}

		private string _STAN;
		private string _TerminalID;
		private DateTime _TimeStamp;

		public string STAN
		{
			get { return _STAN; }
			set { _STAN = value; }
		}

		public string TerminalID
		{
			get { return _TerminalID; }
			set { _TerminalID = value; }
		}

		public DateTime TimeStamp
		{
			get { return _TimeStamp; }
			set { _TimeStamp = value; }
		}
	}
}
