/*
 * Checks the BumpBar web service. A key fed as unit:scan-code through the device's input file must
 * arrive as a data event carrying the translated code and the unit it came from. An asynchronous
 * sound must then complete with an output complete event and leave a line in the output file.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.BumpBar.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class BumpBarTests
    {
        private static BumpBar Connect()
        {
            return new ChannelFactory<BumpBar>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/BumpBar").CreateChannel();
        }

        [Fact]
        public void AFedKeyArrivesTranslatedAndTheUnitsSound()
        {
            BumpBar bumpBar = Connect();
            string id = Guid.NewGuid().ToString();
            bumpBar.OpenSession(id, null);
            bumpBar.OpenDevice(id);
            bumpBar.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => bumpBar.BumpBarSound(id, 3, 1000, 200, 1, 0));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            bumpBar.SetDeviceEnabled(id, true);
            bumpBar.SetDataEventEnabled(id, true);
            bumpBar.SetKeyTranslation(id, 2, 7, 42);
            File.AppendAllText(HostFixture.DevicePath("BumpBar.in"), "2:7\n");
            BumpBarEvent polled = bumpBar.PollForUPOSEvent(id);
            Assert.Equal(42, polled.DataEvent.Status);
            Assert.Equal(2, bumpBar.GetEventUnitID(id));
            bumpBar.SetEventResponse(id, new BumpBarEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            bumpBar.SetAsyncMode(id, true);
            // Unit mask 3 covers units 1 and 2, bits 0 and 1, as the logged text shows; in async
            // mode the output complete event must carry the OutputID the service reports.
            bumpBar.BumpBarSound(id, 3, 1000, 200, 2, 100);
            polled = bumpBar.PollForUPOSEvent(id);
            Assert.Equal(bumpBar.GetOutputID(id), polled.OutputCompleteEvent.OutputID);
            bumpBar.SetEventResponse(id, new BumpBarEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            // TrimEnd drops the trailing line break so EndsWith can match the last logged line.
            Assert.EndsWith("BumpBarSound: units 1,2, 1000 Hz 200 ms, 2 cycles, 100 ms between cycles", File.ReadAllText(HostFixture.DevicePath("BumpBar.out")).TrimEnd());

            bumpBar.CloseDevice(id);
            bumpBar.CloseSession(id);
        }
    }
}
