/*
 * Runs a point-of-sale demo against a card terminal: the terminal's device requests arrive on a
 * listener and are printed, while a login and then a card payment go out on a separate outgoing
 * channel. Main starts the listener before sending anything, so print requests that come during
 * the payment can be answered. Each outgoing request opens its own connection through Send, waits
 * for one answer and closes it. The listener is closed after the payment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using GaldaRex.MidariaPos;

namespace MidariaPosExample
{
    // A POS's part: prints the terminal's receipts and sends it a login and a card payment.
    // Usage: MidariaPosExample.exe TERMINALHOST TERMINALPORT DEVICEPORT demo|C56:PORT|X56:PORT AMOUNT
    public static class Program
    {
        public static void Main(string[] args)
        {
            OpiSerializer.Initialize();
            Session.messageDelegate = record => Console.WriteLine(record.sessionAction + " " + record.shortText);

            var host = args[0];
            var port = int.Parse(args[1]);
            // For example, "C56:COM3" gives a HengstlerC56 on "COM3"; "demo" or any other text
            // gives the demo printer.
            var printer = CreatePrinter(args[3]);
            // The invariant culture makes "12.50" parse as 12.5 on any system locale.
            var amount = decimal.Parse(args[4], CultureInfo.InvariantCulture);

            var listener = new OpiListener();
            // The received message itself is ignored; Print reads the request from the channel's
            // DeviceRequest.
            listener.StartAccepting("0.0.0.0", int.Parse(args[2]), incoming => incoming.StartReceiving((channel, message) => Print(printer, channel)));

            var terminal = new OpiChannel(OpiChannelType.CardService, "ChannelCardService");
            Send(terminal, host, port, new ServiceRequest { RequestID = "1", WorkstationID = "POS1", RequestType = ServiceRequestType.Login });
            // The response stays null if Send timed out without an answer.
            Console.WriteLine("Login: " + (terminal.ServiceResponse == null ? "no response" : terminal.ServiceResponse.OverallResult.ToString()));

            var payment = new CardServiceRequest { RequestID = "2", WorkstationID = "POS1", RequestType = CardRequestType.CardPayment };
            payment.TotalAmount = new OpiTotalAmount { CurrencyCode = CurrencyCode.EUR, CurrencyCodeSpecified = true, Value = amount };
            Send(terminal, host, port, payment);
            var paid = terminal.CardServiceResponse;
            // A missing Tender is reported as a paid amount of 0.
            Console.WriteLine("Payment: " + (paid == null ? "no response" : paid.OverallResult + ", paid " + (paid.Tender == null ? 0m : paid.Tender.TotalAmount.Value)));

            listener.Close();
        }

        private static ICCVPosPrinter CreatePrinter(string name)
        {
            // The prefix is four characters, so Substring(4) leaves just the port name.
            if (name.StartsWith("C56:"))
                return new HengstlerC56(name.Substring(4));
            if (name.StartsWith("X56:"))
                return new HengstlerX56(name.Substring(4));
            return new MIDARIADemoPrinter();
        }

        // Each request goes on a connection of its own: the channel reads one message a connection.
        private static void Send(OpiChannel channel, string host, int port, OpiHeader request)
        {
            var answered = new ManualResetEvent(false);
            channel.Connect(host, port);
            channel.StartReceiving((c, message) => answered.Set());
            channel.SendRequest(request, false);
            // The wait's result is not checked, so a timeout simply moves on to Close.
            answered.WaitOne(TimeSpan.FromMinutes(5));
            channel.Close();
        }

        // Prints the Printer Output of a DeviceRequest and answers it with a DeviceResponse.
        private static void Print(ICCVPosPrinter printer, OpiChannel channel)
        {
            var request = channel.DeviceRequest;
            var lines = new List<TicketLine>();
            foreach (var output in request.Output)
            {
                // Only outputs aimed at the printer that have text lines are printed; all others
                // are skipped.
                if (output.OutDeviceTarget == DeviceType.Printer && output.TextLine != null)
                {
                    foreach (var line in output.TextLine)
                        lines.Add(new TicketLine(line.Width, line.Height, line.Value));
                }
            }
            var printed = printer.Print(lines, 10000);
            // The response repeats the request's ID and type, and its result follows the printer's
            // boolean.
            channel.SendResponse(new DeviceResponse { RequestID = request.RequestID, RequestType = request.RequestType, OverallResult = printed ? RequestResultType.Success : RequestResultType.Failure }, false);
        }
    }
}
