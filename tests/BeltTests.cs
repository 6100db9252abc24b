/*
 * Exercises the Belt web service over a basic HTTP SOAP channel in one session named by a fresh
 * GUID. A move is refused while the belt is claimed but disabled. Once enabled, moving forward and
 * then stopping are each checked twice: by the motion status and by the status update event the
 * move queues. That event is acknowledged through SetEventResponse before the next step.
 */
using System;
using System.ServiceModel;
using UnifiedPOS.Belt.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    /// <summary>
    /// Places the class in the xUnit collection named host, so its tests don't run in parallel with
    /// other classes in that collection.
    /// </summary>
    [Collection("host")]
    public class BeltTests
    {
        [Fact]
        public void TheBeltMovesAndStopsAndTellsItsMotion()
        {
            Belt belt = new ChannelFactory<Belt>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/Belt").CreateChannel();
            string id = Guid.NewGuid().ToString();
            belt.OpenSession(id, null);
            belt.OpenDevice(id);
            belt.Claim(id, 1000);
            // The belt is claimed but not yet enabled, so the service must fault with Disabled
            // instead of moving.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => belt.MoveForward(id, 1));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            belt.SetDeviceEnabled(id, true);
            belt.MoveForward(id, 1);
            Assert.Equal(BeltMotionStatus.Forward, belt.GetMotionStatus(id));
            BeltEvent polled = belt.PollForUPOSEvent(id);
            Assert.Equal((int)BeltMotionStatus.Forward, polled.StatusUpdateEvent.Status);
            // The forward update is acknowledged by its EventID before the stop, so the next poll
            // is expected to yield the Stopped update.
            belt.SetEventResponse(id, new BeltEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            belt.StopBelt(id);
            Assert.Equal(BeltMotionStatus.Stopped, belt.GetMotionStatus(id));
            polled = belt.PollForUPOSEvent(id);
            Assert.Equal((int)BeltMotionStatus.Stopped, polled.StatusUpdateEvent.Status);
            belt.SetEventResponse(id, new BeltEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });

            belt.CloseDevice(id);
            belt.CloseSession(id);
        }
    }
}
