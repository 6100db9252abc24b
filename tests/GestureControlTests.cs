/*
 * Builds and runs a motion. Joints are moved, and each pose records every joint's current position
 * together with a time. A motion lists poses in order, and StartMotion writes each pose to the
 * output file. It ends with an output-complete event whose OutputID matches GetOutputID.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.GestureControl.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class GestureControlTests
    {
        private static GestureControl Connect()
        {
            return new ChannelFactory<GestureControl>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/GestureControl").CreateChannel();
        }

        /// <summary>
        /// Sets a single joint's position, with the remaining arguments the same for every move.
        /// </summary>
        private static void MoveTo(GestureControl gesture, string id, string joint, int position)
        {
            gesture.SetPosition(id, new PositionList { new GesturePosition { JointId = joint, Position = position } }, 100, true);
        }

        [Fact]
        public void AMotionRunsAndCompletes()
        {
            GestureControl gesture = Connect();
            string id = Guid.NewGuid().ToString();
            string motion = "wave-" + id;
            gesture.OpenSession(id, null);
            gesture.OpenDevice(id);
            gesture.Claim(id, 1000);
            gesture.SetDeviceEnabled(id, true);

            MoveTo(gesture, id, "LeftArm", 90);
            // "raise" records LeftArm at 90 with 500 ms, and "lower" records LeftArm at 30 with
            // 300 ms.
            gesture.CreatePose(id, "raise", 500);
            MoveTo(gesture, id, "LeftArm", 30);
            gesture.CreatePose(id, "lower", 300);
            // Head is moved only after both poses exist, so both poses print Head=0 and joints
            // never moved read 0.
            MoveTo(gesture, id, "Head", 45);
            gesture.CreateMotion(id, motion, new PoseList { "raise", "lower" });
            Assert.Contains(motion, gesture.GetMotionList(id));
            gesture.StartMotion(id, motion);

            GestureControlEvent polled = gesture.PollForUPOSEvent(id);
            Assert.NotNull(polled.OutputCompleteEvent);
            Assert.Equal(gesture.GetOutputID(id), polled.OutputCompleteEvent.OutputID);
            gesture.SetEventResponse(id, new GestureControlEventResponse { OutputCompleteEventResponse = new OutputCompleteEventResponse { EventID = polled.OutputCompleteEvent.EventID } });
            string output = File.ReadAllText(HostFixture.DevicePath("GestureControl.out"));
            Assert.Contains("Motion " + motion + ": Pose raise: Head=0 LeftArm=90 RightArm=0 in 500 ms", output);
            Assert.Contains("Motion " + motion + ": Pose lower: Head=0 LeftArm=30 RightArm=0 in 300 ms", output);
            // Running the motion leaves the joints at its last pose, so Head reads 0 again even
            // though it was set to 45.
            Assert.Equal(0, gesture.GetPosition(id, "Head"));

            gesture.SetDeviceEnabled(id, false);
            // After disabling, StartMotion fails with Disabled.
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => gesture.StartMotion(id, motion));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            gesture.CloseDevice(id);
            gesture.CloseSession(id);
        }
    }
}
