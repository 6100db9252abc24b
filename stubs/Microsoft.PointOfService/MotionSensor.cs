// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated motion sensor. Each line
// appended to devices/MotionSensor.in while the device is enabled is one detected motion: Motion
// turns true, with a StatusUpdateEvent (MotionPresent) when it was false. When Timeout
// milliseconds pass with no further motion, Motion turns false again (MotionAbsent).
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    public class MotionSensor : PosDevice
    {
        /// <summary>UnifiedPOS StatusUpdateEvent values of the motion sensor.</summary>
        public const int StatusMotionPresent = 1, StatusMotionAbsent = 2;

        private readonly object motionLock = new object();
        private readonly Timer absence;
        private bool motion;
        private int timeout = 5000;

        public MotionSensor()
        {
            absence = new Timer(_ => EndMotion());
        }

        public bool Motion { get { VerifyOpen(); lock (motionLock) { return motion; } } }

        /// <summary>Milliseconds without motion after which Motion turns false (0: never).</summary>
        public int Timeout
        {
            get { VerifyOpen(); return timeout; }
            set
            {
                VerifyOpen();
                if (value < 0)
                {
                    throw new PosControlException("Timeout must not be negative.", ErrorCode.Illegal);
                }
                timeout = value;
            }
        }

        /// <summary>Returns when motion is present, or throws Timeout after timeout milliseconds (-1: forever).</summary>
        public void WaitForMotion(int timeout)
        {
            VerifyEnabled();
            if (timeout < -1)
            {
                throw new PosControlException("Invalid timeout.", ErrorCode.Illegal);
            }
            DateTime limit = timeout == -1 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (motionLock)
            {
                while (!motion)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("No motion in time.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(motionLock, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
            }
        }

        protected override void OnInput(string line)
        {
            bool started;
            lock (motionLock)
            {
                started = !motion;
                motion = true;
                absence.Change(timeout > 0 ? timeout : System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                Monitor.PulseAll(motionLock);
            }
            if (started)
            {
                QueueStatusUpdate(StatusMotionPresent);
            }
        }

        private void EndMotion()
        {
            lock (motionLock)
            {
                if (!motion || State == ControlState.Closed)
                {
                    return;
                }
                motion = false;
            }
            QueueStatusUpdate(StatusMotionAbsent);
        }
    }
}
