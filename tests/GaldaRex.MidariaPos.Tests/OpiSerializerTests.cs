/*
 * Checks that OpiSerializer turns message objects into IXRetail XML and turns XML back into the
 * matching message classes. Serialize writes to a MemoryStream that is read back as UTF-8, and
 * Deserialize takes UTF-8 bytes, with the root element name choosing the class. The assembly
 * attribute below switches off parallel test runs for the whole assembly, so tests that set the
 * static Session.messageDelegate or write the shared log file run one at a time. Each test
 * instance calls the static Initialize before it uses its serializer.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaldaRex.MidariaPos.Tests
{
    public class OpiSerializerTests
    {
        private OpiSerializer serializer = new OpiSerializer();

        public OpiSerializerTests()
        {
            OpiSerializer.Initialize();
        }

        private string Serialize(object message)
        {
            // ToArray returns only the bytes written, whatever the stream's capacity.
            var stream = new MemoryStream();
            this.serializer.Serialize(stream, message);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private object Deserialize(string xml)
        {
            return this.serializer.Deserialize(Encoding.UTF8.GetBytes(xml));
        }

        [Fact]
        public void RequestsSerializeToIXRetailXmlWithTheirRequestType()
        {
            var payment = new CardServiceRequest { RequestID = "7", WorkstationID = "POS1", RequestType = CardRequestType.CardPayment };
            // CurrencyCodeSpecified is set together with CurrencyCode; the expected output below
            // carries Currency="EUR".
            payment.TotalAmount = new OpiTotalAmount { CurrencyCode = CurrencyCode.EUR, CurrencyCodeSpecified = true, Value = 12.50m };
            var login = new ServiceRequest { RequestID = "8", RequestType = ServiceRequestType.Login };

            var paymentXml = this.Serialize(payment);
            var loginXml = this.Serialize(login);

            Assert.Contains("<CardServiceRequest ", paymentXml);
            Assert.Contains("xmlns=\"http://www.nrf-arts.org/IXRetail/namespace\"", paymentXml);
            Assert.Contains("RequestType=\"CardPayment\"", paymentXml);
            // The decimal 12.50m keeps a scale of two, so the text reads 12.50 rather than 12.5.
            Assert.Contains("<TotalAmount Currency=\"EUR\">12.50</TotalAmount>", paymentXml);
            Assert.Contains("<ServiceRequest ", loginXml);
            Assert.Contains("RequestType=\"Login\"", loginXml);
        }

        [Fact]
        public void ResponsesReadBackIntoTheirClasses()
        {
            var payment = (CardServiceResponse)this.Deserialize(
                "<CardServiceResponse xmlns=\"http://www.nrf-arts.org/IXRetail/namespace\" RequestType=\"CardPayment\" RequestID=\"7\" OverallResult=\"Failure\">" +
                "<Tender><TotalAmount Currency=\"EUR\">12.50</TotalAmount></Tender></CardServiceResponse>");
            var login = (ServiceResponse)this.Deserialize(
                "<ServiceResponse xmlns=\"http://www.nrf-arts.org/IXRetail/namespace\" RequestType=\"Login\" RequestID=\"8\" OverallResult=\"Success\"/>");

            Assert.Equal(CardRequestType.CardPayment, payment.RequestType);
            Assert.Equal("7", payment.RequestID);
            Assert.Equal(RequestResultType.Failure, payment.OverallResult);
            // The response side reads the currency through Tender.TotalAmount.Currency, while the
            // request side sets it through CurrencyCode.
            Assert.Equal(12.50m, payment.Tender.TotalAmount.Value);
            Assert.Equal(CurrencyCode.EUR, payment.Tender.TotalAmount.Currency);
            Assert.Equal(ServiceRequestType.Login, login.RequestType);
            Assert.Equal(RequestResultType.Success, login.OverallResult);
        }

        [Fact]
        public void DeviceRequestReadsItsOutputTextLines()
        {
            var request = (DeviceRequest)this.Deserialize(
                "<DeviceRequest xmlns=\"http://www.nrf-arts.org/IXRetail/namespace\" RequestType=\"Output\" RequestID=\"3\">" +
                "<Output OutDeviceTarget=\"Printer\"><TextLine Height=\"Double\">RECEIPT</TextLine><TextLine>EUR 12.50</TextLine></Output></DeviceRequest>");

            Assert.Equal(DeviceRequestType.Output, request.RequestType);
            // Assert.Single also checks that exactly one Output element was read.
            var output = Assert.Single(request.Output);
            Assert.Equal(DeviceType.Printer, output.OutDeviceTarget);
            Assert.Equal(2, output.TextLine.Count);
            Assert.Equal("RECEIPT", output.TextLine[0].Value);
            // The Height attribute maps onto HeightType.Double; the second line has no Height
            // attribute, and this test does not check it.
            Assert.Equal(HeightType.Double, output.TextLine[0].Height);
            Assert.Equal("EUR 12.50", output.TextLine[1].Value);
        }

        [Fact]
        public void DeviceResponseSerializes()
        {
            var xml = this.Serialize(new DeviceResponse { RequestID = "3", RequestType = DeviceRequestType.Output, OverallResult = RequestResultType.Failure });

            Assert.Contains("<DeviceResponse ", xml);
            Assert.Contains("RequestID=\"3\"", xml);
            Assert.Contains("RequestType=\"Output\"", xml);
            Assert.Contains("OverallResult=\"Failure\"", xml);
        }

        [Fact]
        public void UnknownMessagesAreRefused()
        {
            // An unknown root element and an unknown object type both raise ApplicationException,
            // and each message names the offending element or type.
            var unknownRoot = Assert.Throws<ApplicationException>(() => this.Deserialize("<Unknown xmlns=\"http://www.nrf-arts.org/IXRetail/namespace\"/>"));
            var unknownObject = Assert.Throws<ApplicationException>(() => this.Serialize(new Ticket()));

            Assert.Contains("Unknown", unknownRoot.Message);
            Assert.Contains("Ticket", unknownObject.Message);
        }
    }
}
