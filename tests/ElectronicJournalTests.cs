/*
 * Tests the electronic journal service. After a marker is added, lines appended to its input file
 * are stored and the tail marker advances to count them. An asynchronous QueryContent then writes
 * the lines between the marker and the tail to a file URI and announces this with a data event.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.ElectronicJournal.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ElectronicJournalTests
    {
        [Fact]
        public void StoredLinesAreQueriedBackBetweenMarkers()
        {
            ElectronicJournal journal = new ChannelFactory<ElectronicJournal>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/ElectronicJournal").CreateChannel();
            string id = Guid.NewGuid().ToString();
            journal.OpenSession(id, null);
            journal.OpenDevice(id);
            journal.Claim(id, 1000);
            journal.SetDeviceEnabled(id, true);
            journal.SetStorageEnabled(id, true);

            journal.AddMarker(id, "receipt-1");
            File.AppendAllText(HostFixture.DevicePath("ElectronicJournal.in"), "ITEM A 1.00\nTOTAL 1.00\n");
            string tail = journal.RetrieveCurrentMarker(id, MarkerType.Tail);
            // Lines are stored in the background and the tail stays "Tail:0" until then, so the
            // test polls for up to about ten seconds. The two fed lines give "Tail:2".
            for (int i = 0; i < 100 && tail == "Tail:0"; i++)
            {
                Thread.Sleep(100);
                tail = journal.RetrieveCurrentMarker(id, MarkerType.Tail);
            }
            Assert.Equal("Tail:2", tail);

            string query = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            journal.SetAsyncMode(id, true);
            journal.SetDataEventEnabled(id, true);
            // The target is passed as a file URI. In async mode completion arrives as a data
            // event, so the file is read only after that event is polled and answered.
            journal.QueryContent(id, new Uri(query).AbsoluteUri, "receipt-1", tail);
            ElectronicJournalEvent polled = journal.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            journal.SetEventResponse(id, new ElectronicJournalEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            Assert.Equal(new[] { "ITEM A 1.00", "TOTAL 1.00" }, File.ReadAllLines(query));
            File.Delete(query);

            // Once the device is disabled, AddMarker fails with Disabled.
            journal.SetDeviceEnabled(id, false);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => journal.AddMarker(id, "receipt-2"));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            journal.CloseDevice(id);
            journal.CloseSession(id);
        }
    }
}
