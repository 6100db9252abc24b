/*
 * Claims a motion sensor and checks that WaitForMotion faults with Disabled while disabled. It
 * then enables the sensor and feeds one motion line. The test expects the Motion property to turn
 * true and a status update event to arrive, which is acknowledged.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.MotionSensor.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class MotionSensorTests
    {
        [Fact]
        public void AFedMotionIsReportedWithAStatusUpdate()
        {
            MotionSensor sensor = new ChannelFactory<MotionSensor>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/MotionSensor").CreateChannel();
            string id = Guid.NewGuid().ToString();
            sensor.OpenSession(id, null);
            sensor.OpenDevice(id);
            sensor.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => sensor.WaitForMotion(id, 100));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            sensor.SetDeviceEnabled(id, true);
            sensor.SetTimeout(id, 60000);
            // Checked before feeding, so the later true reading can only come from the fed line.
            Assert.False(sensor.GetMotion(id));
            File.AppendAllText(HostFixture.DevicePath("MotionSensor.in"), "motion\n");
            // Given up to 10 s for the fed line to register.
            sensor.WaitForMotion(id, 10000);
            Assert.True(sensor.GetMotion(id));

            MotionSensorEvent polled = sensor.PollForUPOSEvent(id);
            Assert.NotNull(polled.StatusUpdateEvent);
            // The test expects status 1 for the fed motion.
            Assert.Equal(1, polled.StatusUpdateEvent.Status);
            sensor.SetEventResponse(id, new MotionSensorEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            sensor.CloseDevice(id);
            sensor.CloseSession(id);
        }
    }
}
