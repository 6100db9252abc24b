/*
 * Tests the device monitor service. Readings are fed as name:value lines into its input file, a
 * High monitor with boundary 50 is added on Temperature, and a reading of 65 raises a status
 * update that carries the value. After Release, reading a value fails with NotClaimed.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.DeviceMonitor.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class DeviceMonitorTests
    {
        private static void Feed(string line)
        {
            // Each reading is one line appended to the input file that the service reads.
            File.AppendAllText(HostFixture.DevicePath("DeviceMonitor.in"), line + "\n");
        }

        [Fact]
        public void AValueCrossingTheBoundaryIsReported()
        {
            DeviceMonitor monitor = new ChannelFactory<DeviceMonitor>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/DeviceMonitor").CreateChannel();
            string id = Guid.NewGuid().ToString();
            monitor.OpenSession(id, null);
            monitor.OpenDevice(id);
            monitor.Claim(id, 1000);
            monitor.SetDeviceEnabled(id, true);

            Feed("Temperature:20");
            // The device shows up in GetDeviceList only after the service has read the fed line,
            // so the test checks up to 100 times at 100 ms intervals, about ten seconds, before
            // adding the monitor.
            for (int i = 0; i < 100 && monitor.GetDeviceList(id).Count == 0; i++)
            {
                Thread.Sleep(100);
            }
            // Monitoring starts on the known value 20, which is below the boundary of 50.
            monitor.AddMonitoringDevice(id, "Temperature", MonitoringModeType.High, 50, 0, 1000);
            Assert.Equal(20, monitor.GetDeviceValue(id, "Temperature"));
            Feed("Temperature:65");

            DeviceMonitorEvent polled = monitor.PollForUPOSEvent(id);
            Assert.NotNull(polled.StatusUpdateEvent);
            // The status equals the new value 65, and GetDeviceData names the device that crossed
            // the boundary.
            Assert.Equal(65, polled.StatusUpdateEvent.Status);
            Assert.Equal(65, monitor.GetDeviceValue(id, "Temperature"));
            Assert.Equal("Temperature", monitor.GetDeviceData(id).Id);
            monitor.SetEventResponse(id, new DeviceMonitorEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            monitor.Release(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => monitor.GetDeviceValue(id, "Temperature"));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);

            monitor.CloseDevice(id);
            monitor.CloseSession(id);
        }
    }
}
