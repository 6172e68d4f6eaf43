/*
 * Printer contract: print ticket lines within a timeout, then report status, error code and
 * message.
 */
namespace GaldaRex.MidariaPos
{
	using System.Collections.Generic;

	public interface ICCVPosPrinter
	{
		bool Print(List<TicketLine> ticketLines, int timeOut);
		PrinterStatus Status { get; set; }
		uint ErrorCode { get; }
		string ErrorMessage { get; }
		ushort NumberOfColumns { get; }
	}
}
