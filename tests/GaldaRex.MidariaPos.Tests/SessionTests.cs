/*
 * Checks how Session formats the records it adds: hex dumps of byte ranges and indented XML with a
 * summary short text. The constructor sends every new record into a local list through the static
 * messageDelegate, which is how each test sees exactly the records its call produced, and Dispose
 * unhooks it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace GaldaRex.MidariaPos.Tests
{
    public class SessionTests : IDisposable
    {
        private List<SessionRecord> records = new List<SessionRecord>();

        public SessionTests()
        {
            Session.messageDelegate = this.records.Add;
        }

        public void Dispose()
        {
            Session.messageDelegate = null;
        }

        [Fact]
        public void AddHexGivesLengthHexAndPrintableColumns()
        {
            // Starting at offset 2 with length 18 skips "xx" and takes "AB", the 0x01 byte and
            // "CDEFGHIJKLMNOPQ", which leaves "RS" out.
            var data = Encoding.ASCII.GetBytes("xxAB\u0001CDEFGHIJKLMNOPQRS");

            Session.AddHex(SessionAction.SocketSend, "SocketSend", data, 2, 18);

            var record = Assert.Single(this.records);
            // The same record is also kept in Session.Records.
            Assert.Contains(record, Session.Records.ToArray());
            Assert.Equal(SessionAction.SocketSend, record.sessionAction);
            var lines = record.text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Data length: 18", lines[0]);
            // Sixteen bytes go on each line, in pairs of hex digits; the offset counts from the
            // start of the range, not from the array index, and the 0x01 byte shows as '.'.
            Assert.Equal("000000: 4142 0143 4445 4647 4849 4a4b 4c4d 4e4f  AB.CDEFGHIJKLMNO", lines[1]);
            // The last line holds 2 bytes, so 36 spaces pad it to the full hex width ("5051 " plus
            // 36 makes 41 characters), keeping "PQ" under the printable column above.
            Assert.Equal("000010: 5051 " + "".PadRight(36) + "PQ", lines[2]);
        }

        [Fact]
        public void AddXmlIndentsAndNamesTheRequestTypeAndOutputTarget()
        {
            var xml = "<DeviceRequest RequestType=\"Output\" RequestID=\"3\"><Output OutDeviceTarget=\"Printer\"><TextLine>A</TextLine></Output></DeviceRequest>";

            Session.AddXml(SessionAction.XmlRequest, "DeviceRequest 3", Encoding.UTF8.GetBytes(xml));

            var record = Assert.Single(this.records);
            Assert.Equal(SessionAction.XmlRequest, record.sessionAction);
            // The given text gets the RequestType and the Output element's OutDeviceTarget
            // appended.
            Assert.Equal("DeviceRequest 3 Output Printer", record.shortText);
            // Each nesting level is indented by four spaces.
            Assert.Contains("\n    <Output OutDeviceTarget=\"Printer\">", record.text);
            Assert.Contains("\n        <TextLine>A</TextLine>", record.text);
        }

        [Fact]
        public void MalformedXmlAddsAnXmlErrorAndThrows()
        {
            // The root element is never closed, so parsing fails.
            Assert.Throws<ApplicationException>(() => Session.AddXml(SessionAction.XmlResponse, "broken", Encoding.UTF8.GetBytes("<ServiceResponse RequestType=\"Login\">")));

            var record = Assert.Single(this.records);
            Assert.Equal(SessionAction.XmlError, record.sessionAction);
            // Before throwing, the raw input is kept in an XmlError record.
            Assert.Contains("<ServiceResponse RequestType=\"Login\">", record.text);
        }
    }
}
