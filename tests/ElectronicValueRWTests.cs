/*
 * Tests reading and charging a card. A line "account:balance" is fed and detection takes it.
 * Asynchronous ReadValue and SubtractValue each finish with an output-complete event that
 * Completed polls and answers before the balance is checked.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.ElectronicValueRW.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ElectronicValueRWTests
    {
        /// <summary>
        /// Polls one event, requires it to be an output-complete event, and acknowledges it with
        /// its EventID.
        /// </summary>
        private static void Completed(ElectronicValueRW reader, string id)
        {
            ElectronicValueRWEvent polled = reader.PollForUPOSEvent(id);
            Assert.NotNull(polled.OutputCompleteEvent);
            reader.SetEventResponse(id, new ElectronicValueRWEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
        }

        [Fact]
        public void AFedCardIsReadAndCharged()
        {
            ElectronicValueRW reader = new ChannelFactory<ElectronicValueRW>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/ElectronicValueRW").CreateChannel();
            string id = Guid.NewGuid().ToString();
            reader.OpenSession(id, null);
            reader.OpenDevice(id);
            reader.Claim(id, 1000);
            reader.SetDeviceEnabled(id, true);

            // The line is fed before BeginDetection, so detection can find CARD-7 with balance
            // 1500 within its 10000 timeout.
            File.AppendAllText(HostFixture.DevicePath("ElectronicValueRW.in"), "CARD-7:1500\n");
            reader.BeginDetection(id, BeginDetectionType.Any, 10000);
            reader.EndDetection(id);
            Assert.Equal("CARD-7", reader.GetAccountNumber(id));

            reader.SetAsyncMode(id, true);
            reader.ReadValue(id, 1, 1000);
            Completed(reader, id);
            Assert.Equal(1500m, reader.GetBalance(id));

            reader.SetAmount(id, 100m);
            // With the amount set to 100, the subtraction takes 1500 down to 1400. Each call uses
            // its own sequence number: 1, 2 and 3.
            reader.SubtractValue(id, 2, 1000);
            Completed(reader, id);
            Assert.Equal(1400m, reader.GetBalance(id));

            reader.SetDeviceEnabled(id, false);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => reader.SubtractValue(id, 3, 1000));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            reader.CloseDevice(id);
            reader.CloseSession(id);
        }
    }
}
