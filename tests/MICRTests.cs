/*
 * Reads a check on the MICR. BeginInsertion faults with Disabled while disabled; once enabled it
 * waits for a check, so it runs on a worker task while the test feeds the MICR line. After
 * EndInsertion the test expects a data event and the parsed numbers, then runs the removal pair
 * and closes.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using UnifiedPOS.MICR.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class MICRTests
    {
        [Fact]
        public async Task AFedCheckIsReadBetweenInsertionAndItsEnd()
        {
            MICR micr = new ChannelFactory<MICR>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/MICR").CreateChannel();
            string id = Guid.NewGuid().ToString();
            micr.OpenSession(id, null);
            micr.OpenDevice(id);
            micr.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => micr.BeginInsertion(id, 1000));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            micr.SetDeviceEnabled(id, true);
            micr.SetDataEventEnabled(id, true);
            Task insertion = Task.Run(() => micr.BeginInsertion(id, 20000));
            // The delay lets BeginInsertion start waiting before the line is fed; its own 20 s
            // timeout bounds that wait.
            await Task.Delay(500);
            // The test expects the digits between the two 't' symbols as the transit number, those
            // before 'o' as the account number and the last group as the serial number.
            File.AppendAllText(HostFixture.DevicePath("Micr.in"), "t021000021t 123456789o 1234\n");
            // Awaiting the task here rethrows any fault from BeginInsertion.
            await insertion;
            micr.EndInsertion(id);

            MICREvent polled = micr.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            Assert.Equal("t021000021t 123456789o 1234", micr.GetRawData(id));
            Assert.Equal("123456789", micr.GetAccountNumber(id));
            Assert.Equal("021000021", micr.GetTransitNumber(id));
            Assert.Equal("1234", micr.GetSerialNumber(id));
            Assert.Equal(CheckType.Personal, micr.GetCheckType(id));
            micr.SetEventResponse(id, new MICREventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            micr.BeginRemoval(id, 1000);
            micr.EndRemoval(id);
            micr.CloseDevice(id);
            micr.CloseSession(id);
        }
    }
}
