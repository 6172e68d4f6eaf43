/*
 * Serializable receipt under a Ticket root: ticket lines, merchant reference, copy count and
 * cashier instructions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GaldaRex.MidariaPos
{
	[System.Serializable]
	[XmlRoot("Ticket")]
	public class Ticket
	{
		/// <summary>
		/// Leaves CashierInstructions null while the list and reference start empty.
		/// </summary>
		public Ticket()
		{
			TicketLines = new List<TicketLine>();
			MerchantReference = string.Empty;
			Copies = 0;
		}

		public Ticket(List<TicketLine> lines, string applicationInfo, int copies, List<string> cashierInstructions)
		{
			// Stores the caller's list references directly, so later changes to those lists show
			// in the ticket.
			TicketLines = lines;
			MerchantReference = applicationInfo;
			Copies = copies;
			CashierInstructions = cashierInstructions;
		}

		[XmlArray("TicketLines")]
		[XmlArrayItem("TicketLine")]
		public List<TicketLine> TicketLines { get; set; }

		public List<string> CashierInstructions { get; set; }
		public string MerchantReference { get; set; }
		public int Copies { get; set; }
	}
}
