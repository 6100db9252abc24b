/*
 * Opens an individual recognition session and checks that enabling before Claim faults with
 * NotClaimed. It then claims, enables, sets an "Age" filter and feeds one line. The test expects a
 * data event, with the IDs and filtered information read back through getters, and acknowledges
 * the event by its EventID.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.IndividualRecognition.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class IndividualRecognitionTests
    {
        private static IndividualRecognition Connect()
        {
            // Each call builds a new channel to the fixed local endpoint.
            return new ChannelFactory<IndividualRecognition>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/IndividualRecognition").CreateChannel();
        }

        [Fact]
        public void AFedIndividualIsRecognized()
        {
            IndividualRecognition recognition = Connect();
            string id = Guid.NewGuid().ToString();
            recognition.OpenSession(id, null);
            recognition.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => recognition.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            recognition.Claim(id, 1000);
            recognition.SetDeviceEnabled(id, true);
            recognition.SetIndividualRecognitionFilter(id, "Age");
            recognition.SetDataEventEnabled(id, true);
            // IDs come before the semicolon and attributes after it; with the "Age" filter set,
            // the test expects only "Age:30" back, so Gender is dropped.
            File.AppendAllText(HostFixture.DevicePath("IndividualRecognition.in"), "C001,C002;Age:30,Gender:Female\n");

            IndividualRecognitionEvent polled = recognition.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            // The test expects status 2 for this line of two IDs.
            Assert.Equal(2, polled.DataEvent.Status);
            Assert.Equal(new[] { "C001", "C002" }, recognition.GetIndividualIDs(id));
            Assert.Equal("Age:30", recognition.GetIndividualRecognitionInformation(id));
            recognition.SetEventResponse(id, new IndividualRecognitionEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            recognition.CloseDevice(id);
            recognition.CloseSession(id);
        }
    }
}
