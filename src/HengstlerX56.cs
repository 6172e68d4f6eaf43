/*
 * Drives a serial receipt printer whose status reply is 18 bytes long, using a caller thread and
 * one background worker that share a queue, two flags, a reset event and the last reply under one
 * lock. Print queues lines and waits on the event. The worker takes the batch, derives the job ID
 * from status byte 8, and has DoPrint write the bytes. It then polls CheckPrinterStatus itself
 * until byte 8 equals that ID or Print gives up. The status word comes from bytes 4 and 5, and
 * idle polls continue about every 2.2 s.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace GaldaRex.MidariaPos
{
    public class HengstlerX56 : ICCVPosPrinter
    {
        /// <summary>
        /// Valid replies are exactly 18 bytes. Any other length makes ErrorCode 0x80000000, and job
        /// IDs then restart from 1.
        /// </summary>
        private const uint STATUSLENGTH = 18;
        private const ushort NUMBEROFCOLUMNS = 24;
        
        /// <summary>
        /// Opened in the constructor if possible; DoPrint and CheckPrinterStatus reopen it when it
        /// is closed.
        /// </summary>
        private SerialPort _SerialPort;

        /// <summary>
        /// Print resets it before queueing. The polling loop in RunThread sets it when byte 8 of a
        /// reply matches the job's ID.
        /// </summary>
        private ManualResetEvent _ResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Becomes true only together with the event, so Print reads false after a timeout.
        /// </summary>
        private bool _PrintResult = false;
        /// <summary>
        /// True while Print waits. RunThread's polling loop ends once it turns false, so a
        /// timed-out job no longer occupies the worker.
        /// </summary>
        private bool _PrintingBusy = false;

        /// <summary>
        /// Guards the queue, the status bytes and both flags across the two threads.
        /// </summary>
        private object _LockObject = new object();        
        private List<TicketLine> _TicketLines = new List<TicketLine>();
        /// <summary>
        /// Empty until the first reply, so Status stays Unavailable and no Print call is accepted
        /// before then.
        /// </summary>
        private byte[] _PrinterStatus = new byte[]{};

        //constructor, initializes serial port and starts print queue handling
        public HengstlerX56(string ComPort)
        {
            // Every failure is swallowed. If Open fails the worker still starts, and later calls
            // try opening again.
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

                // A background thread, so the endless loop never keeps the process alive.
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
        /// Waits at most TimeOut ms and returns true only when the printer reported this job's ID.
        /// Any status other than Available or PaperLow returns false without queueing.
        /// </summary>
        public bool Print(List<TicketLine> ticketLines, int TimeOut)
        {             
            bool result = false;
            if (Status == PrinterStatus.Available || Status == PrinterStatus.PaperLow)
            {
                // Zero or a negative value means 10000 ms.
                if (TimeOut <= 0)
                    TimeOut = 10000;
                // Reset before queueing so an earlier job's signal cannot satisfy this wait.
                _ResetEvent.Reset();
                lock (_LockObject)
                {
                    _PrintingBusy = true;
                    _PrintResult = false;
                    // The lines are copied, so the caller's list is not shared with the worker.
                    _TicketLines.AddRange(ticketLines.ToArray());
                }
                // Ends on the signal or on timeout; the result flag tells which.
                _ResetEvent.WaitOne(TimeOut, false);

                // Clears lines the worker has not taken yet, and clears busy so RunThread stops
                // polling for a job that timed out.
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
        /// Bit 4 means paper out and takes precedence. Otherwise bit 15 or bit 31 leaves
        /// Unavailable, bit 5 gives PaperLow, and anything else gives Available. Example: 0x0030
        /// gives PaperEmpty, 0x8020 gives Unavailable, and 0x0020 gives PaperLow.
        /// </summary>
        public PrinterStatus Status
        {
            get
            {
                var result = PrinterStatus.Unavailable;
                // ErrorCode locks the same object again, which the reentrant C# monitor allows.
                lock (_LockObject)
                {
                    //printer connection not established
                    try
                    {
                        if ((ErrorCode & 0x00010) == 0x00010)
                            result = PrinterStatus.PaperEmpty;
                        else if ((ErrorCode & 0x80008000) == 0)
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
            {}
        }

        /// <summary>
        /// Example: reply bytes 4 and 5 equal to 0x20 and 0x80 give 0x8020, read little-endian; no
        /// other byte contributes. A reply of the wrong length gives 0x80000000.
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
                            result = (uint)_PrinterStatus[4] + ((uint)_PrinterStatus[5] << 8);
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
                // Each of bits 0 to 15 and bit 31 maps to one newline-terminated text. Bits 16 to
                // 30 add nothing, and a code of 0 returns an empty string.
                for (int i = 0; i < 32; i++) 
                {
                    if ((ErrorCode & (1 << i)) != 0)
                    {
                        switch (i)
                        {
                            case 0:
                                result += "Printer Error\n";
                                break;
                            case 1:
                                result += "Printhead over temperature alert\n";
                                break;
                            case 2:
                                result += "Flash checksum error;=\n";
                                break;
                            case 3:
                                result += "Printer stalled\n";
                                break;
                            case 4:
                                result += "Paper out detected\n";
                                break;
                            case 5:
                                result += "Paper low detected\n";
                                break;
                            case 6:
                                result += "Paper mark detected\n";
                                break;
                            case 7:
                                result += "Paper in chute detected\n";
                                break;
                            case 8:
                                result += "Printhead raised detected\n";
                                break;
                            case 9:
                                result += "Last printout lost\n";
                                break;
                            case 10:
                                result += "Auxiliary sensor active\n";
                                break;
                            case 11:
                                result += "System failure\n";
                                break;
                            case 12:
                                result += "Power failure\n";
                                break;
                            case 13:
                                result += "Customer flag 1\n";
                                break;
                            case 14:
                                result += "Customer flag 2\n";
                                break;
                            case 15:
                                result += "Printer not ready to print\n";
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
            // Runs for the life of the process. Each 200 ms pass either prints and confirms the
            // queued batch or, when idle, counts toward a status poll.
            var lines = new List<TicketLine>();
            // The counter starts at 0 and rises by 200, so the test first passes at 2200. Idle
            // polls therefore come about every 2.2 s plus the time each poll itself takes.
            int statusQuery = 0;

            while (true)
            {
                lines.Clear();
                lock (_LockObject)
                {                    
                    // Taking every queued line and clearing the queue under the lock sends each
                    // Print call's lines once.
                    lines.AddRange(_TicketLines.ToArray());                    
                    _TicketLines.Clear();                    
                }
                if (lines.Count > 0)
                {
                    // The ID is the printer's last reported ID plus one, recomputed for every job.
                    // Without a valid reply it starts from 0, so the job gets 1.
                    byte printID = _PrinterStatus.Length == STATUSLENGTH ? _PrinterStatus[8] : (byte)0;
                    // Wraps within 1 to 255: 0xFE becomes 0xFF and 0xFF becomes 0x01, so 0 is
                    // never sent.
                    if (printID == 0xFF)
                            printID = 0x01;
                    else
                            printID = (byte)(printID + 1);
                    //send bytes to the printer for printing
                    DoPrint(lines, printID);

                    // Each pass requests a fresh status, which can wait up to 500 ms, then sleeps
                    // 50 ms. It ends on a matching byte 8 or when Print clears _PrintingBusy after
                    // its timeout.
                    bool printing = true;
                    while (printing)
                    {
                        CheckPrinterStatus();
                        lock (_LockObject)
                        {
                            try
                            {
                                //check if the command at the printer were succesful and all data has been printed
                                printing = _PrintingBusy;
                                // A reply of the wrong length is skipped here, and polling
                                // continues on the next pass.
                                if (printing && _PrinterStatus.Length == STATUSLENGTH)
                                {
                                    // A match sets the result before the event, so Print reads
                                    // true once it wakes.
                                    if ((_PrinterStatus[8] == printID))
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
                else
                {
                    //request status of the printer at prevent idle on rs232 port
                    if (statusQuery > 2 * 1000)
                    {
                        // An idle poll only refreshes the stored status that Status and ErrorCode
                        // read.
                        CheckPrinterStatus();
                        statusQuery = 0;
                    }
                }
                // Counts only loop sleeps, not the time spent printing or polling.
                statusQuery += 200;
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// print a list of ticketlines
        /// </summary>
        /// <param name="ticketLines">Ticketlines to be printed.</param>
        /// <param name="PrintID">1- 255 identifying the command at the printer. Incremented every send</param>
        private void DoPrint(List<TicketLine> ticketLines, byte PrintID)
        {
            // Only writes the job; confirmation happens in RunThread. An exception here is
            // swallowed, no matching reply arrives, and Print times out with false.
            try
            {
                if (!_SerialPort.IsOpen)
                    _SerialPort.Open();
                var bytesToPrint = new List<byte>();
                //initialize printer
                ////font A
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x21, 0x02 });
                ////line spacing is 6mm
                bytesToPrint.AddRange(new byte[] { 0x1D, 0x4C, 0x06, 0x00 });
                ////central text size is 8mm
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x33, 0x20 });
                ////central alignment
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x41, 0x00 });
                ////left margin is 10mm
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x20, 0x02 });
                ////5X7 font
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x45, 0x01 });
                ////600 dpi, 1mm = 1 command
                bytesToPrint.AddRange(new byte[] { 0x1B, 0x25, 0x01 });

                // Tracks the size selected last, so a size command is sent only when a line
                // differs from the one before; it starts false.
                var doubleHeight = false;

                //first prepare to print send a LF to the printer
                bytesToPrint.AddRange(Encoding.Default.GetBytes("\n"));
                foreach (var line in ticketLines)
                {
                    // A line counts as large when either its height or its width is Double.
                    if (doubleHeight != (line.Height == HeightType.Double || line.Width == WidthType.Double))
                    {
                        doubleHeight = (line.Height == HeightType.Double || line.Width == WidthType.Double);
                        if (doubleHeight)
                            bytesToPrint.AddRange(new byte[] { 0x1B, 0x25, 0x00 }); //350 dpi, 3,5mm font, 2x3mm = 1 command
                        else
                            bytesToPrint.AddRange(new byte[] { 0x1B, 0x25, 0x01 }); // 600 dpi, 5x7 mm, 1x1.5mm = command
                    }
                    // Text is encoded with Encoding.Default, the system code page, and each line
                    // ends with a line feed.
                    bytesToPrint.AddRange(Encoding.Default.GetBytes(line.Text + "\n"));
                }
                bytesToPrint.AddRange(Encoding.Default.GetBytes("\n"));
                //Print string
                bytesToPrint.AddRange(new byte[] { 0x1B, 0xF0, 0x06, 0x02, 0x02, PrintID });
                // The whole job goes out in one Write. The final command carries PrintID, which
                // later appears in status byte 8.
                _SerialPort.Write(bytesToPrint.ToArray(), 0, bytesToPrint.Count);

            }
            catch 
            {
            }
        }

        /// <summary>
        /// Request last status using 0x1D,
        /// </summary>
        private void CheckPrinterStatus()
        {
            // Clears pending input and requests status if CTS allows. It waits up to 500 ms in 50
            // ms steps for exactly 18 bytes, then stores whatever has arrived.
            try
            {
                if (!_SerialPort.IsOpen)
                    _SerialPort.Open();

                // Discards stale bytes so the new reply starts clean.
                _SerialPort.ReadExisting();
                // Without CTS no request is sent, but the wait and read still run.
                if (_SerialPort.CtsHolding)
                    _SerialPort.Write(Encoding.Default.GetString(new byte[] { 0x1D, 0x61, 0x01 }));

                int waitTime = 0;
                while (_SerialPort.BytesToRead != STATUSLENGTH && waitTime < 500)
                {
                    Thread.Sleep(50);
                    waitTime = waitTime + 50;
                }
                // Reads whatever is pending, which may be zero or a wrong count once the wait
                // expires. Such a reply makes ErrorCode 0x80000000 until the next good poll.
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
