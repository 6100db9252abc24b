/*
 * Reads a point card and then prints to it. EndInsertion without a prior BeginInsertion faults
 * with Illegal. The test then feeds a card line, runs the insertion pair, and expects the card in
 * the reader and a data event with both tracks read successfully. Finally it writes text to the
 * card front and acknowledges the resulting OutputCompleteEvent.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using UnifiedPOS.PointCardRW.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class PointCardRWTests
    {
        [Fact]
        public void AFedCardIsReadOnInsertion()
        {
            PointCardRW reader = new ChannelFactory<PointCardRW>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/PointCardRW").CreateChannel();
            string id = Guid.NewGuid().ToString();
            reader.OpenSession(id, null);
            reader.OpenDevice(id);
            reader.Claim(id, 1000);
            reader.SetDeviceEnabled(id, true);
            // The device is already claimed and enabled, so the fault comes from skipping
            // BeginInsertion.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => reader.EndInsertion(id));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);

            reader.SetDataEventEnabled(id, true);
            // '|' splits the line into track 1 and track 2 data; the card is fed before
            // BeginInsertion so it is already waiting when insertion begins, within the 5 s
            // timeout.
            File.AppendAllText(HostFixture.DevicePath("PointCardRW.in"), "1234567890|POINTS=120\n");
            reader.BeginInsertion(id, 5000);
            reader.EndInsertion(id);
            Assert.Equal(PointCardState.InRW, reader.GetCardState(id));

            PointCardRWEvent polled = reader.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            Assert.Equal("1234567890", Encoding.ASCII.GetString(reader.GetTrack1Data(id)));
            Assert.Equal("POINTS=120", Encoding.ASCII.GetString(reader.GetTrack2Data(id)));
            // 10 is the length of "1234567890".
            Assert.Equal(10, reader.GetRecvLength(id).Track1);
            PointCardReadWriteStates readState = reader.GetReadState(id);
            Assert.Equal(PointCardReadWriteState.Success, readState.Track1);
            Assert.Equal(PointCardReadWriteState.Success, readState.Track2);
            reader.SetEventResponse(id, new PointCardRWEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            // PrintWrite takes Unicode ARTS binary text, built here by the shared helper instead
            // of a local escape function.
            reader.PrintWrite(id, PointCardAreas.Front, 0, 0, TorteRo.Common.BinaryConversionHelper.ConvertUnicodeStringToUnicodeARTSBinary("THANK YOU"));
            // The write completes with its own output event, which needs a separate
            // acknowledgement.
            polled = reader.PollForUPOSEvent(id);
            Assert.NotNull(polled.OutputCompleteEvent);
            reader.SetEventResponse(id, new PointCardRWEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });

            reader.CloseDevice(id);
            reader.CloseSession(id);
        }
    }
}
