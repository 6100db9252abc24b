// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated conveyor belt. MoveForward,
// MoveBackward, StopBelt and ResetBelt change MotionStatus, and each change of MotionStatus
// raises a StatusUpdateEvent whose Status is the new MotionStatus value. Its light barriers and
// security flaps follow lines appended to devices/Belt.in while the device is enabled:
//   forward interrupted | forward clear | backward interrupted | backward clear
//   flap forward opened | flap forward closed | flap backward opened | flap backward closed
// An item interrupting a light barrier counts one item for that side, and stops the belt when it
// moves that way with AutoStopForward / AutoStopBackward set.
using System;

namespace Microsoft.PointOfService
{
    public enum BeltDirection
    {
        Backward = 1,
        Forward = 2,
    }

    public enum BeltMotionStatus
    {
        Stopped = 0,
        Forward = 1,
        Backward = 2,
        Emergency = 3,
        MotorFault = 4,
    }

    public class Belt : PosDevice
    {
        private readonly object beltLock = new object();
        private BeltMotionStatus motionStatus = BeltMotionStatus.Stopped;
        private bool autoStopForward;
        private bool autoStopBackward;
        private int autoStopForwardItemCount;
        private int autoStopBackwardItemCount;
        private bool lightBarrierForwardInterrupted;
        private bool lightBarrierBackwardInterrupted;
        private bool securityFlapForwardOpened;
        private bool securityFlapBackwardOpened;

        /// <summary>
        /// Every capability here is a fixed value, not one read from a device: all features are
        /// reported present, and each direction has 3 speed steps.
        /// </summary>
        public bool CapAutoStopForward { get { VerifyOpen(); return true; } }
        public bool CapAutoStopForwardItemCount { get { VerifyOpen(); return true; } }
        public bool CapAutoStopBackward { get { VerifyOpen(); return true; } }
        public bool CapAutoStopBackwardItemCount { get { VerifyOpen(); return true; } }
        public bool CapLightBarrierForward { get { VerifyOpen(); return true; } }
        public bool CapLightBarrierBackward { get { VerifyOpen(); return true; } }
        public bool CapMoveBackward { get { VerifyOpen(); return true; } }
        public bool CapSecurityFlapForward { get { VerifyOpen(); return true; } }
        public bool CapSecurityFlapBackward { get { VerifyOpen(); return true; } }
        public int CapSpeedStepsForward { get { VerifyOpen(); return 3; } }
        public int CapSpeedStepsBackward { get { VerifyOpen(); return 3; } }

        public bool AutoStopForward
        {
            get { VerifyOpen(); return autoStopForward; }
            set { VerifyOpen(); autoStopForward = value; }
        }

        public bool AutoStopBackward
        {
            get { VerifyOpen(); return autoStopBackward; }
            set { VerifyOpen(); autoStopBackward = value; }
        }

        /// <summary>
        /// The delay times are only stored: the simulated auto stop halts the belt as soon as the
        /// barrier is interrupted, whereas in UnifiedPOS the belt keeps running for this delay
        /// first.
        /// </summary>
        public int AutoStopForwardDelayTime { get; set; }
        public int AutoStopBackwardDelayTime { get; set; }

        public int AutoStopForwardItemCount { get { VerifyOpen(); lock (beltLock) { return autoStopForwardItemCount; } } }
        public int AutoStopBackwardItemCount { get { VerifyOpen(); lock (beltLock) { return autoStopBackwardItemCount; } } }
        public bool LightBarrierForwardInterrupted { get { VerifyOpen(); return lightBarrierForwardInterrupted; } }
        public bool LightBarrierBackwardInterrupted { get { VerifyOpen(); return lightBarrierBackwardInterrupted; } }
        public bool SecurityFlapForwardOpened { get { VerifyOpen(); return securityFlapForwardOpened; } }
        public bool SecurityFlapBackwardOpened { get { VerifyOpen(); return securityFlapBackwardOpened; } }
        public BeltMotionStatus MotionStatus { get { VerifyOpen(); lock (beltLock) { return motionStatus; } } }

        /// <summary>
        /// The speed is only checked against the range 1 to 3 and then dropped; MotionStatus shows
        /// the direction only, so every valid speed acts the same.
        /// </summary>
        public void MoveForward(int speed)
        {
            VerifyEnabled();
            VerifySpeed(speed, CapSpeedStepsForward);
            SetMotion(BeltMotionStatus.Forward);
        }

        public void MoveBackward(int speed)
        {
            VerifyEnabled();
            VerifySpeed(speed, CapSpeedStepsBackward);
            SetMotion(BeltMotionStatus.Backward);
        }

        public void StopBelt()
        {
            VerifyEnabled();
            SetMotion(BeltMotionStatus.Stopped);
        }

        /// <summary>
        /// ResetBelt here does the same as StopBelt; nothing in this stub sets Emergency or
        /// MotorFault, the states a UnifiedPOS reset clears.
        /// </summary>
        public void ResetBelt()
        {
            VerifyEnabled();
            SetMotion(BeltMotionStatus.Stopped);
        }

        /// <summary>Takes count wrongly counted items off the item count of that side.</summary>
        public void AdjustItemCount(BeltDirection direction, int count)
        {
            VerifyEnabled();
            lock (beltLock)
            {
                int current = direction == BeltDirection.Forward ? autoStopForwardItemCount : autoStopBackwardItemCount;
                if (count <= 0 || count > current)
                {
                    throw new PosControlException("Count out of range.", ErrorCode.Illegal);
                }
                if (direction == BeltDirection.Forward)
                {
                    autoStopForwardItemCount -= count;
                }
                else
                {
                    autoStopBackwardItemCount -= count;
                }
            }
        }

        public void ResetItemCount(BeltDirection direction)
        {
            VerifyEnabled();
            lock (beltLock)
            {
                if (direction == BeltDirection.Forward)
                {
                    autoStopForwardItemCount = 0;
                }
                else
                {
                    autoStopBackwardItemCount = 0;
                }
            }
        }

        private static void VerifySpeed(int speed, int steps)
        {
            if (speed < 1 || speed > steps)
            {
                throw new PosControlException("Speed out of range.", ErrorCode.Illegal);
            }
        }

        private void SetMotion(BeltMotionStatus status)
        {
            lock (beltLock)
            {
                if (motionStatus == status)
                {
                    return;
                }
                motionStatus = status;
                QueueStatusUpdate((int)status);
            }
        }

        protected override void OnInput(string line)
        {
            string[] words = line.Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "flap")
            {
                bool opened = words[2] == "opened";
                if (words[1] == "forward") securityFlapForwardOpened = opened;
                if (words[1] == "backward") securityFlapBackwardOpened = opened;
                return;
            }
            if (words.Length != 2)
            {
                return;
            }
            bool interrupted = words[1] == "interrupted";
            if (words[0] == "forward")
            {
                lightBarrierForwardInterrupted = interrupted;
                if (interrupted)
                {
                    lock (beltLock) { autoStopForwardItemCount++; }
                    if (autoStopForward && MotionStatus == BeltMotionStatus.Forward) SetMotion(BeltMotionStatus.Stopped);
                }
            }
            else if (words[0] == "backward")
            {
                lightBarrierBackwardInterrupted = interrupted;
                if (interrupted)
                {
                    lock (beltLock) { autoStopBackwardItemCount++; }
                    if (autoStopBackward && MotionStatus == BeltMotionStatus.Backward) SetMotion(BeltMotionStatus.Stopped);
                }
            }
        }
    }
}
