/*
 * Prints one receipt line in async mode and confirms it by long polling. Printing before Claim
 * faults with NotClaimed. After claiming, enabling and setting async mode, PrintNormal returns at
 * once and GetOutputID names the job; the matching OutputCompleteEvent is polled, acknowledged and
 * checked against the output file.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.POSPrinter.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class POSPrinterTests
    {
        private static string ToARTSBinary(string text)
        {
            return string.Concat(text.Select(c => string.Format(@"\u{0:x4}", (int)c)));
        }

        [Fact]
        public void AnAsyncPrintLandsInTheOutputAndCompletesByLongPolling()
        {
            POSPrinter printer = new ChannelFactory<POSPrinter>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/POSPrinter").CreateChannel();
            string id = Guid.NewGuid().ToString();
            // The non-ASCII character checks that the escape round-trips beyond ASCII, and the
            // Guid prefix makes the line unique to this run for the Contains check.
            string text = "Total あ " + id.Substring(0, 8);
            printer.OpenSession(id, null);
            printer.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => printer.PrintNormal(id, PrinterStation.Receipt, ToARTSBinary(text + "\r\n")));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            printer.Claim(id, 1000);
            printer.SetDeviceEnabled(id, true);
            printer.SetAsyncMode(id, true);
            printer.PrintNormal(id, PrinterStation.Receipt, ToARTSBinary(text + "\r\n"));
            int outputId = printer.GetOutputID(id);

            POSPrinterEvent polled = null;
            // A poll can come back null before the job completes, so up to four polls are made.
            for (int i = 0; i < 4 && polled == null; i++)
            {
                polled = printer.PollForUPOSEvent(id);
            }
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(outputId, polled.OutputCompleteEvent.OutputID);
            printer.SetEventResponse(id, new POSPrinterEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            // The expected line is "Receipt: " plus the text, without the "\r\n" that was printed.
            Assert.Contains("Receipt: " + text, File.ReadAllLines(HostFixture.DevicePath("PosPrinter.out")));

            printer.CloseDevice(id);
            printer.CloseSession(id);
        }
    }
}
