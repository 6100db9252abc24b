/*
 * Weighs on a scale, first synchronously and then asynchronously. ReadWeight faults with Disabled
 * while disabled. After enabling, a fed weight of 1.250 is read back and priced. With async mode,
 * data events and a tare set, ReadWeight then returns 0 and the weight arrives in a data event
 * instead.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.Scale.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ScaleTests
    {
        [Fact]
        public void AFedWeightIsWeighed()
        {
            Scale scale = new ChannelFactory<Scale>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Scale").CreateChannel();
            string id = Guid.NewGuid().ToString();
            scale.OpenSession(id, null);
            scale.OpenDevice(id);
            scale.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => scale.ReadWeight(id, 1000));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);
            scale.SetDeviceEnabled(id, true);

            scale.SetUnitPrice(id, 4.00m);
            File.AppendAllText(HostFixture.DevicePath("Scale.in"), "1.250\n");
            Assert.Equal(1.250m, scale.ReadWeight(id, 5000));
            // 1.250 times the 4.00 unit price gives 5.00.
            Assert.Equal(5.00m, scale.GetSalesPrice(id));

            scale.SetAsyncMode(id, true);
            scale.SetDataEventEnabled(id, true);
            scale.SetTareWeight(id, 0.050m);
            // In async mode, ReadWeight returns 0 at once instead of a weight.
            Assert.Equal(0m, scale.ReadWeight(id, 5000));
            ScaleEvent polled = scale.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            // 1200 matches 1.250 less the 0.050 tare, counted in thousandths; no new weight is fed
            // before this read.
            Assert.Equal(1200, polled.DataEvent.Status);
            scale.SetEventResponse(id, new ScaleEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });

            scale.CloseDevice(id);
            scale.CloseSession(id);
        }
    }
}
