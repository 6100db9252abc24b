// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated gate. OpenGate opens it and
// writes to devices/Gate.out; a line "close" appended to devices/Gate.in while the device is
// enabled closes it. Each change raises a StatusUpdateEvent.
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    /// <summary>UnifiedPOS GateStatus values (GATE_GS_*).</summary>
    public enum GateStatus
    {
        Closed = 1,
        Open = 2,
        Blocked = 3,
        Malfunction = 4,
    }

    public class Gate : PosDevice
    {
        /// <summary>UnifiedPOS StatusUpdate values of the gate (GATE_SUE_CLOSED, GATE_SUE_OPEN).</summary>
        public const int StatusClosed = 11;
        public const int StatusOpen = 12;

        private readonly object gateLock = new object();
        private GateStatus gateStatus = GateStatus.Closed;

        public bool CapGateStatus { get { VerifyOpen(); return true; } }

        public GateStatus GateStatus { get { VerifyEnabled(); lock (gateLock) { return gateStatus; } } }

        public void OpenGate()
        {
            VerifyEnabled();
            lock (gateLock)
            {
                if (gateStatus == GateStatus.Open)
                {
                    return;
                }
                gateStatus = GateStatus.Open;
            }
            WriteOutput("open");
            QueueStatusUpdate(StatusOpen);
        }

        /// <summary>Returns once the gate is closed; fails with Timeout after timeout milliseconds (-1: no limit).</summary>
        public void WaitForGateClose(int timeout)
        {
            VerifyEnabled();
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (gateLock)
            {
                while (gateStatus == GateStatus.Open && State != ControlState.Closed)
                {
                    if (DateTime.Now >= limit)
                    {
                        throw new PosControlException("The gate is still open.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(gateLock, 50);
                }
            }
        }

        protected override void OnInput(string line)
        {
            if (line.Trim() != "close")
            {
                return;
            }
            lock (gateLock)
            {
                if (gateStatus != GateStatus.Open)
                {
                    return;
                }
                gateStatus = GateStatus.Closed;
                Monitor.PulseAll(gateLock);
            }
            WriteOutput("closed");
            QueueStatusUpdate(StatusClosed);
        }
    }
}
