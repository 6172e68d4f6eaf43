/*
 * Checks that both Hengstler printer classes, given a serial port path that does not exist, report
 * Unavailable with a "Printer not available" message and refuse to print.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Xunit;

namespace GaldaRex.MidariaPos.Tests
{
    public class PrinterTests
    {
        [Fact]
        public void HengstlerPrintersWithoutASerialPortAreUnavailable()
        {
            var printers = new ICCVPosPrinter[] { new HengstlerC56("/dev/ttyMissingPrinter"), new HengstlerX56("/dev/ttyMissingPrinter") };
            var lines = new List<TicketLine> { new TicketLine(WidthType.Single, HeightType.Single, "RECEIPT") };

            foreach (var printer in printers)
            {
                var watch = Stopwatch.StartNew();
                Assert.Equal(PrinterStatus.Unavailable, printer.Status);
                Assert.Contains("Printer not available", printer.ErrorMessage);
                Assert.False(printer.Print(lines, 5000));
                // The check has to finish within one second even though Print is given 5000, so a
                // missing port fails at once instead of waiting that value out.
                Assert.True(watch.ElapsedMilliseconds < 1000);
            }
        }
    }
}
