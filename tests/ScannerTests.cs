/*
 * Tests the host's Scanner web service at localhost:8080 over SOAP, against the one shared host
 * process, feeding labels by appending lines to the devices folder's Scanner.in. One test opens a
 * session with no event address and fetches the scan with PollForUPOSEvent. The other hosts its
 * own ScannerEvent service on port 8091 and waits for the host to push DataEvent to it, across two
 * rounds of CloseDevice and OpenDevice. Each test uses a fresh GUID as its session ID and calls in
 * order: OpenSession, OpenDevice, Claim, enable, then turn on data events; CloseDevice and
 * CloseSession end it.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Threading;
using UnifiedPOS.Scanner.V1_4;
using Xunit;
using Events = UnifiedPOS.ScannerEvents.V1_4;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ScannerTests
    {
        private static Scanner Connect()
        {
            return new ChannelFactory<Scanner>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Scanner").CreateChannel();
        }

        private static void Scan(string label)
        {
            File.AppendAllText(HostFixture.DevicePath("Scanner.in"), label + "\n");
        }

        [Fact]
        public void AScanArrivesByLongPolling()
        {
            Scanner scanner = Connect();
            string id = Guid.NewGuid().ToString();
            // With a null event address the host has nowhere to push to, so this test gets events
            // only by polling.
            scanner.OpenSession(id, null);
            Assert.Null(scanner.GetEncryptedClaimedConsumerID());
            scanner.OpenDevice(id);
            // Enabling before Claim must be refused with NotClaimed, which is why Claim comes
            // next.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => scanner.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            scanner.Claim(id, 1000);
            Assert.NotNull(scanner.GetEncryptedClaimedConsumerID());
            scanner.SetDeviceEnabled(id, true);
            scanner.SetDecodeData(id, true);
            scanner.SetDataEventEnabled(id, true);
            Scan("4901234567894");

            // The call returns once an event is ready, so no sleep is needed between the scan and
            // the poll.
            ScannerEvent polled = scanner.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            Assert.Equal("4901234567894", Encoding.UTF8.GetString(scanner.GetScanData(id)));
            Assert.Equal(104, scanner.GetScanDataType(id));
            // Delivering a data event turns DataEventEnabled off again.
            Assert.False(scanner.GetDataEventEnabled(id));
            // Answers the polled event by its EventID.
            scanner.SetEventResponse(id, new ScannerEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            scanner.CloseDevice(id);
            scanner.CloseSession(id);
        }

        /// <summary>
        /// ServiceHost built from an object instance requires a single instance, and that lets the
        /// test read DataReceived on the very object that serves the calls.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class EventReceiver : Events.ScannerEvent
        {
            public readonly ManualResetEventSlim DataReceived = new ManualResetEventSlim();

            public void DataEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status) { DataReceived.Set(); }
            public Events.DataContainedEventData DataContainedEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status, Events.ParameterList Parameters) { return null; }
            public Events.DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj) { return null; }
            /// <summary>
            /// Returning the ErrorResponse it was given leaves the host's own choice unchanged.
            /// </summary>
            public Events.ErrorResponse ErrorEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, Events.ErrorCode ErrorCode, int ErrorCodeExtended, Events.ErrorLocus ErrorLocus, Events.ErrorResponse ErrorResponse) { return ErrorResponse; }
            public void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status) { }
        }

        [Fact]
        public void AScanIsPushedToTheClientsEventService()
        {
            EventReceiver receiver = new EventReceiver();
            // This address must match the one passed to OpenSession.
            ServiceHost eventHost = new ServiceHost(receiver, new Uri("http://localhost:8091/ScannerEvent"));
            eventHost.AddServiceEndpoint(typeof(Events.ScannerEvent), new BasicHttpBinding(), "");
            eventHost.Open();
            try
            {
                Scanner scanner = Connect();
                string id = Guid.NewGuid().ToString();
                scanner.OpenSession(id, "http://localhost:8091/ScannerEvent");
                scanner.OpenDevice(id);
                scanner.Claim(id, 1000);
                scanner.SetDeviceEnabled(id, true);
                scanner.SetDataEventEnabled(id, true);
                Scan("12345670");

                Assert.True(receiver.DataReceived.Wait(20000));
                Assert.Equal("12345670", Encoding.UTF8.GetString(scanner.GetScanData(id)));
                // The host's handler is done only when the reply reaches it; a CloseDevice before
                // that closes the session's event channel, and the second round would get nothing.
                Thread.Sleep(1000);
                scanner.CloseDevice(id);

                // Cleared so the next Wait succeeds only on the second scan's event.
                receiver.DataReceived.Reset();
                scanner.OpenDevice(id);
                scanner.Claim(id, 1000);
                scanner.SetDeviceEnabled(id, true);
                scanner.SetDataEventEnabled(id, true);
                Scan("12345671");
                Assert.True(receiver.DataReceived.Wait(20000));
                Assert.Equal("12345671", Encoding.UTF8.GetString(scanner.GetScanData(id)));
                scanner.CloseDevice(id);
                scanner.CloseSession(id);
            }
            finally
            {
                // Closed in finally so the port is released even when an assertion fails.
                eventHost.Close();
            }
        }
    }
}
