/*
 * Starts a tag read on an RFID scanner, then feeds one tag. Enabling before Claim faults with
 * NotClaimed. After claiming and enabling with data events on, ReadTags asks for full ID and user
 * data with a 1500 ms timeout. The test expects one tag in the resulting data event, then reads
 * its ID and user data.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using UnifiedPOS.RFIDScanner.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class RFIDScannerTests
    {
        [Fact]
        public void AFedTagIsRead()
        {
            RFIDScanner reader = new ChannelFactory<RFIDScanner>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/RFIDScanner").CreateChannel();
            string id = Guid.NewGuid().ToString();
            reader.OpenSession(id, null);
            reader.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => reader.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);
            reader.Claim(id, 1000);
            reader.SetDeviceEnabled(id, true);
            reader.SetDataEventEnabled(id, true);

            // Issued before the tag line is written, so the read is already in progress when the
            // tag arrives.
            reader.ReadTags(id, RFIDReadOptions.IDFullUserData, new byte[0], new byte[0], 0, 0, 1500, new byte[0]);
            // The hex before ':' becomes the tag ID bytes E2 00 34 12 01, and the text after it
            // comes back as UTF-8 user data.
            File.AppendAllText(HostFixture.DevicePath("RFIDScanner.in"), "E200341201:LOYALTY=42\n");
            RFIDScannerEvent polled = reader.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            reader.SetEventResponse(id, new RFIDScannerEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            Assert.Equal(1, reader.GetTagCount(id));
            Assert.Equal(new byte[] { 0xE2, 0x00, 0x34, 0x12, 0x01 }, reader.GetCurrentTagID(id));
            Assert.Equal("LOYALTY=42", Encoding.UTF8.GetString(reader.GetCurrentTagUserData(id)));

            reader.CloseDevice(id);
            reader.CloseSession(id);
        }
    }
}
