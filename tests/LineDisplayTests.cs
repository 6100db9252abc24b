/*
 * Writes text to a two-row, 20-column line display and checks the rendered screen, taken as the
 * last line of the output file with each row framed by '|'. Output before Claim faults with
 * NotClaimed. After claiming and enabling, text is placed at the cursor, then at a given row and
 * column, and then cleared.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using UnifiedPOS.LineDisplay.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class LineDisplayTests
    {
        private static string ToARTSBinary(string text)
        {
            return string.Concat(text.Select(c => string.Format(@"\u{0:x4}", (int)c)));
        }

        private static string Screen()
        {
            return File.ReadAllLines(HostFixture.DevicePath("LineDisplay.out")).Last();
        }

        [Fact]
        public void TextIsShownAndCleared()
        {
            LineDisplay display = new ChannelFactory<LineDisplay>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/LineDisplay").CreateChannel();
            string id = Guid.NewGuid().ToString();
            display.OpenSession(id, null);
            display.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => display.DisplayText(id, ToARTSBinary("HELLO"), DisplayTextMode.Normal));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            display.Claim(id, 1000);
            display.SetDeviceEnabled(id, true);
            display.DisplayText(id, ToARTSBinary("HELLO"), DisplayTextMode.Normal);
            Assert.Equal("|HELLO" + new string(' ', 15) + "|" + new string(' ', 20) + "|", Screen());
            // After five characters written from column 0, the cursor rests at column 5.
            Assert.Equal(5, display.GetCursorColumn(id));
            // Row 1, column 18: "OK" fills the last two of the 20 columns.
            display.DisplayTextAt(id, 1, 18, ToARTSBinary("OK"), DisplayTextMode.Normal);
            Assert.EndsWith(new string(' ', 18) + "OK|", Screen());

            // GetColumns is one past the last valid column index, so this faults with Illegal.
            fault = Assert.Throws<FaultException<UposException>>(() => display.DisplayTextAt(id, 0, display.GetColumns(id), ToARTSBinary("X"), DisplayTextMode.Normal));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);
            display.ClearText(id);
            Assert.Equal("|" + new string(' ', 20) + "|" + new string(' ', 20) + "|", Screen());

            display.CloseDevice(id);
            display.CloseSession(id);
        }
    }
}
