/*
 * Walks through one fiscal receipt. Enabling before Claim is refused, and an item printed outside
 * a receipt is refused with Extended. A receipt with two items and a cash total is then printed,
 * and its lines are checked in the output file.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.FiscalPrinter.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class FiscalPrinterTests
    {
        [Fact]
        public void AReceiptIsPrintedAndTotalled()
        {
            FiscalPrinter printer = new ChannelFactory<FiscalPrinter>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/FiscalPrinter").CreateChannel();
            string id = Guid.NewGuid().ToString();
            printer.OpenSession(id, null);
            printer.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => printer.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);
            printer.Claim(id, 1000);
            printer.SetDeviceEnabled(id, true);

            fault = Assert.Throws<FaultException<UposException>>(() => printer.PrintRecItem(id, "Bread", 1.50m, 1000, 0, 0m, "pc"));
            Assert.Equal(ErrorCode.Extended, fault.Detail.ErrorCode);

            // A random suffix makes the item line unique, because the output file is read as a
            // whole and keeps lines from earlier receipts.
            string item = "Bread " + Guid.NewGuid().ToString("N").Substring(0, 8);
            printer.BeginFiscalReceipt(id, false);
            printer.PrintRecItem(id, item, 1.50m, 1000, 0, 0m, "pc");
            // The quantity is given in thousandths: 1000 prints as 1, and 2000 at unit price 0.80
            // prints as 2 and 1.60.
            printer.PrintRecItem(id, "Milk", 0m, 2000, 0, 0.80m, "l");
            // 1.50 + 1.60 = 3.10 and 5.00 is paid, so the change is 1.90. After the total, the
            // state is FiscalReceiptEnding and CurrentTotal reads "3.10".
            printer.PrintRecTotal(id, 3.10m, 5.00m, "CASH");
            Assert.Equal(FiscalPrinterState.FiscalReceiptEnding, printer.GetPrinterState(id));
            Assert.Equal("3.10", printer.GetData(id, FiscalData.CurrentTotal, 0).Data);
            printer.EndFiscalReceipt(id, false);

            string printed = File.ReadAllText(HostFixture.DevicePath("FiscalPrinter.out"));
            Assert.Contains(item + " 1 pc 1.50", printed);
            Assert.Contains("Milk 2 l 1.60", printed);
            Assert.Contains("CHANGE 1.90", printed);

            printer.CloseDevice(id);
            printer.CloseSession(id);
        }
    }
}
