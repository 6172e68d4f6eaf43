/*
 * Runs OpiChannel and OpiListener over real loopback TCP sockets, with the test code playing the
 * terminal by reading and writing frames made of a 4-byte big-endian length and then UTF-8 XML.
 * The constructor points the static Session.messageDelegate at a list guarded by a lock, because
 * channel threads add records while the test thread searches them, and Dispose unhooks it.
 * SendPayment connects a card-service channel to a listener on a port the system picks, sends a
 * payment and runs the caller's peer code on the accepted stream. WaitForRecord polls that list
 * until a record of the wanted action turns up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace GaldaRex.MidariaPos.Tests
{
    // A plain TCP peer on loopback plays the terminal's side of each channel.
    public class ChannelTests : IDisposable
    {
        /// <summary>
        /// The peer's hand-written messages carry this namespace, the same one the serializer tests
        /// expect in its output.
        /// </summary>
        private const string Namespace = "http://www.nrf-arts.org/IXRetail/namespace";
        /// <summary>
        /// Bounds each blocking step (socket reads, event waits and record polling), so a stalled
        /// channel fails the test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        private string loopback = IPAddress.Loopback.ToString();
        /// <summary>
        /// Filled from channel threads through the delegate, so every read and write of it takes a
        /// lock on the list.
        /// </summary>
        private List<SessionRecord> records = new List<SessionRecord>();

        public ChannelTests()
        {
            OpiSerializer.Initialize();
            // The lambda takes the same lock as WaitForRecord, so a search never overlaps an Add
            // from a socket thread.
            Session.messageDelegate = record => { lock (this.records) this.records.Add(record); };
        }

        public void Dispose()
        {
            // The delegate is static, so it is cleared here to stop later tests from adding to
            // this instance's list.
            Session.messageDelegate = null;
        }

        private static byte[] ReadFrame(Stream stream)
        {
            var header = ReadExactly(stream, 4);
            // Joins the four header bytes high byte first; for example 00 00 01 2C gives 256 + 44
            // = 300 payload bytes.
            return ReadExactly(stream, (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3]);
        }

        private static byte[] ReadExactly(Stream stream, int length)
        {
            var data = new byte[length];
            // Stream.Read may return fewer bytes than asked for, so the loop keeps reading until
            // the whole length has arrived.
            for (var read = 0; read < length; )
            {
                var count = stream.Read(data, read, length - read);
                // A zero return means the peer closed the connection, and the assertion stops the
                // loop from spinning on it.
                Assert.True(count > 0, "the connection closed inside a frame");
                read += count;
            }
            return data;
        }

        private static void WriteFrame(Stream stream, string xml)
        {
            var data = Encoding.UTF8.GetBytes(xml);
            // Each shift keeps only its low 8 bits after the byte cast, so a 300-byte payload is
            // written as 0, 0, 1, 44, which matches what ReadFrame expects.
            stream.Write(new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length }, 0, 4);
            stream.Write(data, 0, data.Length);
        }

        // Connects a card-service channel to a loopback peer, sends a payment and hands the peer's side to the caller.
        private OpiChannel SendPayment(Action<NetworkStream> peer, OpiChannel.IncomingMessage handler)
        {
            // Port 0 makes the system choose a free port, which is then read back from
            // LocalEndpoint for Connect.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            var channel = new OpiChannel(OpiChannelType.CardService, "ChannelCardService");
            // The connection completes in the listen backlog, so Connect and SendRequest can run
            // before AcceptTcpClient, and the request waits in the socket buffers.
            channel.Connect(this.loopback, ((IPEndPoint)server.LocalEndpoint).Port);
            channel.StartReceiving(handler);
            var request = new CardServiceRequest { RequestID = "41", WorkstationID = "POS1", RequestType = CardRequestType.CardPayment };
            request.TotalAmount = new OpiTotalAmount { CurrencyCode = CurrencyCode.EUR, CurrencyCodeSpecified = true, Value = 9.95m };
            channel.SendRequest(request, false);
            using (var client = server.AcceptTcpClient())
            {
                // Without a timeout, a frame that never arrives would block the peer's Read
                // indefinitely; with it, the read throws.
                client.ReceiveTimeout = (int)Wait.TotalMilliseconds;
                // The peer code runs on the test thread, and disposing the client after it returns
                // closes the connection, which the channel then sees as a disconnect.
                peer(client.GetStream());
            }
            server.Stop();
            return channel;
        }

        // The first record of the action, once a socket thread has added it; null when none comes in time.
        private SessionRecord WaitForRecord(SessionAction action)
        {
            // Polls every 20 ms until the deadline, because records arrive on another thread and
            // there is no event to wait on.
            var deadline = DateTime.Now + Wait;
            while (DateTime.Now < deadline)
            {
                lock (this.records)
                {
                    var found = this.records.Find(record => record.sessionAction == action);
                    if (found != null)
                        return found;
                }
                Thread.Sleep(20);
            }
            return null;
        }

        [Fact]
        public void CardPaymentTravelsFramedAndItsResponseComesBack()
        {
            // Removes the log left by earlier runs, so the checks below only see what this test
            // wrote.
            File.Delete("ccvxmllog.txt");
            var received = new ManualResetEvent(false);
            OpiHeader message = null;
            string requestXml = null;

            var channel = this.SendPayment(stream =>
            {
                requestXml = Encoding.UTF8.GetString(ReadFrame(stream));
                WriteFrame(stream, "<CardServiceResponse xmlns=\"" + Namespace + "\" RequestType=\"CardPayment\" RequestID=\"41\" OverallResult=\"Success\">" +
                    "<Tender><TotalAmount Currency=\"EUR\">9.95</TotalAmount></Tender></CardServiceResponse>");
                // The peer waits for the handler before returning, because returning closes the
                // connection and could race the channel's handling of the response.
                Assert.True(received.WaitOne(Wait));
            }, (c, m) => { message = m; received.Set(); });

            Assert.StartsWith("<?xml", requestXml);
            Assert.Contains("<CardServiceRequest ", requestXml);
            Assert.EndsWith("</CardServiceRequest>", requestXml);
            Assert.Contains("RequestID=\"41\"", requestXml);
            Assert.Contains("<TotalAmount Currency=\"EUR\">9.95</TotalAmount>", requestXml);
            // The handler's message and the channel's CardServiceResponse property are the same
            // object.
            Assert.Same(message, channel.CardServiceResponse);
            Assert.Equal(RequestResultType.Success, channel.CardServiceResponse.OverallResult);
            Assert.Equal(9.95m, channel.CardServiceResponse.Tender.TotalAmount.Value);
            // The short text is the root element name, RequestID and RequestType, here
            // "CardServiceResponse 41 CardPayment".
            Assert.Contains(this.records, record => record.sessionAction == SessionAction.XmlResponse && record.shortText == "CardServiceResponse 41 CardPayment");
            channel.Close();

            var log = File.ReadAllText("ccvxmllog.txt");
            Assert.Contains("Info Sending message:", log);
            Assert.Contains(requestXml, log);
            Assert.Contains("Info Received message:", log);
            Assert.Contains("OverallResult=\"Success\"", log);
        }

        [Fact]
        public void ListenerHandsOnDeviceRequestsAndAnswersThem()
        {
            var port = FreePort();
            var listener = new OpiListener();
            var received = new ManualResetEvent(false);
            DeviceRequest request = null;
            // Each accepted channel starts receiving with a handler that keeps the request,
            // signals, and answers on the same channel, echoing RequestID and RequestType.
            listener.StartAccepting(this.loopback, port, channel => channel.StartReceiving((c, m) =>
            {
                request = c.DeviceRequest;
                received.Set();
                c.SendResponse(new DeviceResponse { RequestID = request.RequestID, RequestType = request.RequestType, OverallResult = RequestResultType.Success }, false);
            }));
            try
            {
                using (var first = new TcpClient(this.loopback, port))
                {
                    var stream = first.GetStream();
                    WriteFrame(stream, "<DeviceRequest xmlns=\"" + Namespace + "\" RequestType=\"Output\" RequestID=\"5\">" +
                        "<Output OutDeviceTarget=\"Printer\"><TextLine>PAID</TextLine></Output></DeviceRequest>");
                    // The handler sets the event before it sends the response, so the frame read
                    // next is that response.
                    Assert.True(received.WaitOne(Wait));
                    var response = Encoding.UTF8.GetString(ReadFrame(stream));

                    Assert.Equal("PAID", request.Output[0].TextLine[0].Value);
                    Assert.Contains("<DeviceResponse ", response);
                    Assert.Contains("RequestID=\"5\"", response);
                    Assert.Contains("OverallResult=\"Success\"", response);
                    // For a device request the short text also gains the Output target, giving
                    // "DeviceRequest 5 Output Printer".
                    Assert.Contains(this.records, record => record.sessionAction == SessionAction.XmlRequest && record.shortText == "DeviceRequest 5 Output Printer");

                    // Opening a second connection makes the listener close the first one, which
                    // shows up as Read returning 0 at end of stream; the timeout turns a
                    // connection left open into an exception.
                    using (new TcpClient(this.loopback, port))
                    {
                        first.ReceiveTimeout = (int)Wait.TotalMilliseconds;
                        Assert.Equal(0, stream.Read(new byte[1], 0, 1));
                    }
                }
            }
            finally
            {
                // Closed in finally, so the listening port is released even when an assertion
                // fails.
                listener.Close();
            }
        }

        [Fact]
        public void PeerClosingWithoutAnswerDisconnectsWithoutAResponse()
        {
            var handled = false;
            // The peer reads the request and returns without answering, so the using block closes
            // the connection.
            var channel = this.SendPayment(stream => ReadFrame(stream), (c, m) => handled = true);

            var disconnect = this.WaitForRecord(SessionAction.SocketDisconnect);
            Assert.NotNull(disconnect);
            // A plain close leaves the disconnect record's text empty, unlike the parse failure in
            // the next test.
            Assert.Equal("", disconnect.text);
            Assert.False(handled);
            Assert.Null(channel.responseMessage);
        }

        [Fact]
        public void BrokenXmlDisconnectsWithItsError()
        {
            var handled = false;
            SessionRecord disconnect = null;
            var channel = this.SendPayment(stream =>
            {
                ReadFrame(stream);
                // The root element is never closed, so the channel's XML parse fails.
                WriteFrame(stream, "<CardServiceResponse RequestID=\"41\">");
                // Waiting inside the peer keeps the connection open, so the disconnect recorded
                // here comes from the parse error and not from the peer closing.
                disconnect = this.WaitForRecord(SessionAction.SocketDisconnect);
            }, (c, m) => handled = true);

            Assert.NotNull(disconnect);
            // Here the text is not empty; it carries the parse error.
            Assert.NotEqual("", disconnect.text);
            Assert.False(handled);
            Assert.Null(channel.responseMessage);
        }

        [Fact]
        public void ConnectingToAPortNobodyListensOnFails()
        {
            var channel = new OpiChannel(OpiChannelType.CardService, "ChannelCardService");

            // FreePort's listener has already stopped, so nothing accepts on that port and the
            // connect is refused.
            var error = Assert.Throws<SocketException>(() => channel.Connect(this.loopback, FreePort()));
            Assert.Equal(SocketError.ConnectionRefused, error.SocketErrorCode);
        }

        /// <summary>
        /// Binds to port 0, reads the port it was given, then stops the listener and returns that
        /// port number.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
