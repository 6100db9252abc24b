/*
 * Exercises the SmartCardRW service end to end. It checks that insertion is refused until the
 * device is enabled, then feeds a card line to the device input. It waits for insertion, writes
 * data, reads part of it back, and answers each polled event with SetEventResponse carrying that
 * event's EventID.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.SmartCardRW.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class SmartCardRWTests
    {
        /// <summary>
        /// Each call builds a new channel over a basic HTTP binding to the fixed local endpoint.
        /// </summary>
        private static SmartCardRW Connect()
        {
            return new ChannelFactory<SmartCardRW>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/SmartCardRW").CreateChannel();
        }

        [Fact]
        public void DataWrittenToAFedCardIsReadBack()
        {
            SmartCardRW reader = Connect();
            string id = Guid.NewGuid().ToString();
            reader.OpenSession(id, null);
            reader.OpenDevice(id);
            reader.Claim(id, 1000);
            // Claimed but not yet enabled, so BeginInsertion must fault with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => reader.BeginInsertion(id, 0));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            reader.SetDeviceEnabled(id, true);
            reader.SetDataEventEnabled(id, true);
            // The card line is appended before BeginInsertion, so the card is already present when
            // the 10000 ms insertion wait starts.
            File.AppendAllText(HostFixture.DevicePath("SmartCardRW.in"), "card 0001\n");
            reader.BeginInsertion(id, 10000);
            reader.EndInsertion(id);
            SmartCardRWEvent polled = reader.PollForUPOSEvent(id);
            Assert.Equal(2, polled.StatusUpdateEvent.Status);
            reader.SetEventResponse(id, new SmartCardRWEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            // The string has 11 characters and the count argument is 5, so the later read expects
            // only the first five characters, "hello".
            reader.WriteData(id, 21, 5, "hello, card");
            polled = reader.PollForUPOSEvent(id);
            // The completed output must carry the ID that GetOutputID reports for this write.
            Assert.Equal(reader.GetOutputID(id), polled.OutputCompleteEvent.OutputID);
            reader.SetEventResponse(id, new SmartCardRWEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            SmartCardData read = reader.ReadData(id, 11);
            Assert.Equal("hello", read.Data);
            Assert.Equal(5, read.Count);
            polled = reader.PollForUPOSEvent(id);
            // The data event's status is expected to equal the five characters just read.
            Assert.Equal(5, polled.DataEvent.Status);
            reader.SetEventResponse(id, new SmartCardRWEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            reader.CloseDevice(id);
            reader.CloseSession(id);
        }
    }
}
