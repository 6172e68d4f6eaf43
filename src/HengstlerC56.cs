/*
 * Drives a serial receipt printer through the caller's thread and one background worker. The two
 * threads share a ticket queue, a busy flag, a result flag, a reset event and the last status
 * reply, all guarded by one lock. Print queues lines and blocks on the event. The worker drains
 * the queue, and DoPrint sends the job tagged with an ID from 1 to 127, then polls for a 4-byte
 * reply that echoes that ID before setting the result and the event. While idle the worker asks
 * for status about every 2.2 s. Status, ErrorCode and ErrorMessage all read that last reply, so
 * nothing prints until one valid reply has arrived.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace GaldaRex.MidariaPos
{
    public class HengstlerC56 : ICCVPosPrinter
    {
        /// <summary>
        /// Only a reply of exactly this many bytes counts as valid. ErrorCode, RunThread and
        /// DoPrint all test for equality, so a shorter or longer reply is treated as no status.
        /// </summary>
        private const uint STATUSLENGTH = 4;
        private const ushort NUMBEROFCOLUMNS = 24;

        /// <summary>
        /// Used by the worker for both printing and status requests. It is opened in the
        /// constructor if possible, and DoPrint and CheckPrinterStatus reopen it on demand.
        /// </summary>
        private SerialPort _SerialPort;

        /// <summary>
        /// Print resets it before queueing a job, and DoPrint sets it only when a status reply
        /// carries that job's ID; Print waits on it.
        /// </summary>
        private ManualResetEvent _ResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Print clears it when queueing, and it turns true only together with the event, so a
        /// timed-out wait reads false.
        /// </summary>
        private bool _PrintResult = false;
        /// <summary>
        /// True while a Print call is waiting. DoPrint's polling loop stops as soon as it turns
        /// false, so a timeout in Print also frees the worker.
        /// </summary>
        private bool _PrintingBusy = false;

        /// <summary>
        /// Guards _TicketLines, _PrinterStatus and both flags between the caller thread and the
        /// worker.
        /// </summary>
        private object _LockObject = new object();
        private List<TicketLine> _TicketLines = new List<TicketLine>();
        /// <summary>
        /// Starts empty, which makes ErrorCode report 0x80000000 and Status report Unavailable
        /// until the first 4-byte reply is stored.
        /// </summary>
        private byte[] _PrinterStatus = new byte[] { };

        //constructor, initializes serial port and starts print queue handling
        public HengstlerC56(string ComPort)
        {
            // Every failure here is swallowed. If the port cannot be opened the worker still
            // starts, and later calls retry Open.
            try
            {
                _SerialPort = new SerialPort(ComPort);
                _SerialPort.BaudRate = 115200;
                _SerialPort.Handshake = Handshake.RequestToSend;
                _SerialPort.Encoding = Encoding.Default;

                try
                {
                    _SerialPort.Open();
                }
                catch
                {
                }

                // A background thread, so the endless worker loop never keeps the process alive.
                Thread thread = new Thread(RunThread);
                thread.Priority = ThreadPriority.BelowNormal;
                thread.IsBackground = true;
                thread.Start();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Blocks the caller for at most TimeOut ms and returns true only if the printer echoed
        /// this job's ID in time. It returns false at once unless the status is Available or
        /// PaperLow.
        /// </summary>
        public bool Print(List<TicketLine> ticketLines, int TimeOut)
        {
            bool result = false;
            if (Status == PrinterStatus.Available || Status == PrinterStatus.PaperLow)
            {
                // Zero or a negative value means 10000 ms.
                if (TimeOut <= 0)
                    TimeOut = 10000;
                // Reset before queueing so a signal left over from an earlier job cannot end this
                // wait.
                _ResetEvent.Reset();
                lock (_LockObject)
                {
                    _PrintingBusy = true;
                    // The lines are copied into the queue, so the worker's padding never changes
                    // the caller's list.
                    _TicketLines.AddRange(ticketLines.ToArray());
                    _PrintResult = false;
                }
                // Returns on the signal or after the timeout; either way the result flag decides
                // the outcome.
                _ResetEvent.WaitOne(TimeOut, false);

                // Clearing the queue drops lines the worker has not yet taken, and clearing busy
                // ends DoPrint's polling for a job that timed out.
                lock (_LockObject)
                {
                    result = _PrintResult;
                    _TicketLines.Clear();
                    _PrintingBusy = false;
                }
            }
            return result;
        }
        #region ICCVPosPrinter implementation
        /// <summary>
        /// Example: ErrorCode 0x0020 gives PaperLow, and 0x0040 gives PaperEmpty whatever else is
        /// set. 0x80000000 (no valid reply) fails the middle test and stays Unavailable, as does
        /// any code with bit 2 set.
        /// </summary>
        public PrinterStatus Status
        {
            get
            {
                var result = PrinterStatus.Unavailable;
                // ErrorCode takes this same lock again, which is allowed because C# monitors are
                // reentrant.
                lock (_LockObject)
                {
                    //printer connection not established
                    try
                    {
                        if ((ErrorCode & 0x0040) == 0x0040)
                            result = PrinterStatus.PaperEmpty;
                        else if ((ErrorCode & 0x80000004) == 0)
                        {
                            if ((ErrorCode & 0x00020) == 0x00020)
                                result = PrinterStatus.PaperLow;
                            else
                                result = PrinterStatus.Available;
                        }
                    }
                    catch
                    {
                    }
                }
                return result;
            }
            // The setter ignores its value; the status comes only from the printer.
            set
            { }
        }

        /// <summary>
        /// Only the first two reply bytes count, read little-endian. Example: a reply {0x20, 0x00,
        /// x, y} gives 0x0020, and any other reply length gives 0x80000000.
        /// </summary>
        public uint ErrorCode
        {
            get
            {
                uint result = 0;
                lock (_LockObject)
                {
                    try
                    {
                        if (_PrinterStatus.Length == STATUSLENGTH)
                        {
                            result = (uint)_PrinterStatus[0] + ((uint)_PrinterStatus[1] << 8);
                        }
                        else
                            result = 0x80000000;
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        public string ErrorMessage
        {
            get
            {
                var result = string.Empty;
                // Adds one newline-terminated text for each set bit among 1 to 6 and 31. Bit 0 and
                // all other bits add nothing, so a code of zero gives an empty string.
                for (int i = 0; i < 32; i++)
                {
                    if ((ErrorCode & (1 << i)) != 0)
                    {
                        switch (i)
                        {
                            case 0:
                                break;
                            case 1:
                                result += "Paper in chute\n";
                                break;
                            case 2:
                                result += "Temperature alert\n";
                                break;
                            case 3:
                                result += "Last printout lost\n";
                                break;
                            case 4:
                                result += "Paper jammed\n";
                                break;
                            case 5:
                                result += "Paper low detected\n";
                                break;
                            case 6:
                                result += "Paper out detected\n";
                                break;
                            case 31:
                                result += "Printer not available\n";
                                break;
                            default:
                                break;
                        }
                    }
                }

                return result;
            }
        }

        public ushort NumberOfColumns
        {
            get
            {
                // Fixed at 24, whatever the printer reports.
                return NUMBEROFCOLUMNS;
            }
        }

        #endregion

        //Execute print/status query in thread
        private void RunThread()
        {
            // Runs for the life of the process. Each 200 ms pass either prints the whole queued
            // batch or, when the queue is empty, counts toward the next status poll.
            var lines = new List<TicketLine>();
            int statusQuery = 0;
            // Kept across jobs. It is 0 only before the first job, when it is seeded from the
            // printer's last reported ID.
            byte printID = 0;
            while (true)
            {
                lines.Clear();
                lock (_LockObject)
                {
                    // Taking every queued line under the lock and clearing the queue means each
                    // Print call's lines are sent once.
                    lines.AddRange(_TicketLines.ToArray());
                    _TicketLines.Clear();
                }
                if (lines.Count > 0)
                {
                    // Seeding from the low 7 bits of status byte 3 makes the first new ID differ
                    // from the one the printer last reported.
                    if (printID == 0 && _PrinterStatus.Length == STATUSLENGTH)
                        printID = (byte)(_PrinterStatus[3] & 0x7F);
                    // Wraps within 1 to 127: 0x7E becomes 0x7F and 0x7F becomes 0x01, so 0 is
                    // never sent.
                    if (printID >= 0x7F)
                        printID = 0x01;
                    else
                        printID = (byte)(printID + 1);
                    //send bytes to the printer for printing
                    DoPrint(lines, printID);
                }
                else
                {
                    //request status of the printer at prevent idle on rs232 port
                    if (statusQuery > 2 * 1000)
                    {
                        // The counter starts at 0 and rises by 200, so the test first passes at
                        // 2200. The first poll therefore comes on the twelfth idle pass, about 2.2
                        // s after start, and the counter then restarts.
                        CheckPrinterStatus(true);
                        statusQuery = 0;
                    }
                }
                // Counts only loop sleeps, not time spent inside DoPrint or CheckPrinterStatus.
                statusQuery += 200;
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// print a list of ticketlines
        /// </summary>
        /// <param name="ticketLines">Ticketlines to be printed.</param>
        /// <param name="PrintID">1- 127 identifying the command at the printer. Incremented every send</param>
        private void DoPrint(List<TicketLine> ticketLines, byte PrintID)
        {
            // Any exception ends the job silently; Print then times out and returns false.
            try
            {
                if (!_SerialPort.IsOpen)
                    _SerialPort.Open();
                // The whole job is assembled first and then sent in one Write.
                var bytesToPrint = new List<byte>();
                //initialize printer
                // printer reset
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x40 });
                ////font A
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x21, 0x22 });
                ////line spacing is 6mm
                bytesToPrint.AddRange(new byte[] { 0x1D, 0x4C, 0x06, 0x00 });
                ////central text size is 8mm
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x33, 0x20 });
                ////central alignment
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x41, 0x00 });
                ////left margin is 10mm
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x20, 0x02 });
                ////standard font 5X7
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x45, 0x00 });
                ////600 dpi, 1mm = 1 command
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x25, 0x01 });

                // Tracks the size selected last, so a size command is sent only when a line
                // differs from the one before. It starts false to match the standard size chosen
                // during setup.
                var doubleHeight = false;
                int FeedLines = 0;
                // Pads short tickets to 24 lines. The first six blanks go at the end; after that a
                // blank goes at the front when the count is odd and at the end when it is even.
                // Example: 3 lines grow to 9 by appending, then alternate prepend and append until
                // 24. Tickets of 24 or more lines are left as they are.
                while (ticketLines.Count < 24)
                {
                    if (ticketLines.Count % 2 == 0 || FeedLines < 6)
                        ticketLines.Insert(ticketLines.Count, new TicketLine(WidthType.Single, HeightType.Single, string.Empty)); // append a line
                    else
                        ticketLines.Insert(0, new TicketLine(WidthType.Single, HeightType.Single, string.Empty)); // prepend a line
                    FeedLines++;
                }
                //first prepare to print send a LF to the printer
                bytesToPrint.AddRange(Encoding.Default.GetBytes("\n"));
                foreach (var line in ticketLines)
                {
                    // A line counts as large when either its height or its width is Double.
                    if (doubleHeight != (line.Height == HeightType.Double || line.Width == WidthType.Double))
                    {
                        doubleHeight = (line.Height == HeightType.Double || line.Width == WidthType.Double);
                        if (doubleHeight)
                            bytesToPrint.AddRange(new byte[] { 0x1B, 0x45, 0x01 }); // 5mm font height
                        else
                            bytesToPrint.AddRange(new byte[] { 0x1B, 0x45, 0x00 }); // 3.5mm font height
                    }
                    // Text is encoded with Encoding.Default, the system code page, and each line
                    // ends with a line feed.
                    bytesToPrint.AddRange(Encoding.Default.GetBytes(line.Text + "\n"));
                }
                bytesToPrint.AddRange(Encoding.Default.GetBytes("\n\n\n\n\n\n"));
                //Print string
                bytesToPrint.AddRange(new byte[] { 0x1C, 0x72, PrintID });
                // The final command carries PrintID, which the printer's status reply echoes so
                // the job can be matched.
                _SerialPort.Write(bytesToPrint.ToArray(), 0, bytesToPrint.Count);

                // Polls every 50 ms until the matching reply arrives or Print clears _PrintingBusy
                // on timeout.
                bool printing = true;
                while (printing)
                {
                    lock (_LockObject)
                    {
                        try
                        {
                            printing = _PrintingBusy;
                            // Reads only when exactly 4 bytes are waiting; any other count stays
                            // in the buffer for the next pass.
                            if (printing && _SerialPort.BytesToRead == STATUSLENGTH)
                            {
                                // Replaces the shared status, so Status and ErrorCode see this
                                // reply even when its ID does not match.
                                _PrinterStatus = new byte[STATUSLENGTH];
                                _SerialPort.Read(_PrinterStatus, 0, _PrinterStatus.Length);
                                // Only the low 7 bits hold the ID, matching the 1 to 127 range
                                // RunThread uses. A match sets the result before signalling Print.
                                if ((_PrinterStatus[3] & 0x7F) == PrintID)
                                {
                                    printing = false;
                                    _PrintResult = true;
                                    _ResetEvent.Set();
                                }
                            }
                        }
                        catch { }
                    }
                    Thread.Sleep(50);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Request last status using 0x1D,
        /// </summary>
        private void CheckPrinterStatus(bool RequestSendingNeeded)
        {
            // Clears pending input and asks for status if the printer allows sending. It then
            // waits up to 500 ms (ten 50 ms steps) for exactly 4 bytes and stores whatever has
            // arrived.
            try
            {
                if (!_SerialPort.IsOpen)
                    _SerialPort.Open();

                // Discards stale bytes so the reply is not mixed with earlier input.
                _SerialPort.ReadExisting();
                // When CTS is not asserted no request is sent, but the wait and the read still
                // run.
                if (_SerialPort.CtsHolding)
                    _SerialPort.Write(Encoding.Default.GetString(new byte[] { 0x1D, 0x61, 0x00 }));

                int waitTime = 0;
                while (_SerialPort.BytesToRead != STATUSLENGTH && waitTime < 500)
                {
                    Thread.Sleep(50);
                    waitTime = waitTime + 50;
                }
                // Reads whatever is pending, which can be zero or some other count once the wait
                // expires. Such a reply makes ErrorCode 0x80000000 and Status Unavailable until
                // the next good poll.
                byte[] statusResponse = new byte[_SerialPort.BytesToRead];
                _SerialPort.Read(statusResponse, 0, statusResponse.Length);

                lock (_LockObject)
                {
                    _PrinterStatus = statusResponse;
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
