// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated cash drawer. OpenDrawer opens
// it and writes to devices/CashDrawer.out; a line "close" appended to devices/CashDrawer.in while
// the device is enabled closes it. Each change raises a StatusUpdateEvent.
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    public class CashDrawer : PosDevice
    {
        /// <summary>UnifiedPOS StatusUpdate values of the drawer (CASH_SUE_DRAWERCLOSED, CASH_SUE_DRAWEROPEN).</summary>
        public const int StatusDrawerClosed = 0;
        public const int StatusDrawerOpen = 1;

        private readonly object drawerLock = new object();
        private bool drawerOpened;

        public bool CapStatus { get { VerifyOpen(); return true; } }

        public bool CapStatusMultiDrawerDetect { get { VerifyOpen(); return false; } }

        public bool DrawerOpened { get { VerifyEnabled(); lock (drawerLock) { return drawerOpened; } } }

        public void OpenDrawer()
        {
            VerifyEnabled();
            lock (drawerLock)
            {
                if (drawerOpened)
                {
                    return;
                }
                drawerOpened = true;
            }
            WriteOutput("open");
            QueueStatusUpdate(StatusDrawerOpen);
        }

        /// <summary>
        /// Returns once the drawer is closed. While it stays open past beepTimeout milliseconds, the
        /// drawer beeps (a line in the output file) every beepDuration + beepDelay milliseconds.
        /// </summary>
        public void WaitForDrawerClose(int beepTimeout, int beepFrequency, int beepDuration, int beepDelay)
        {
            VerifyEnabled();
            DateTime beepAt = beepTimeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(beepTimeout);
            lock (drawerLock)
            {
                while (drawerOpened && State != ControlState.Closed)
                {
                    if (DateTime.Now >= beepAt)
                    {
                        WriteOutput(string.Format("beep {0} Hz {1} ms", beepFrequency, beepDuration));
                        beepAt = DateTime.Now.AddMilliseconds(Math.Max(1, beepDuration + beepDelay));
                    }
                    Monitor.Wait(drawerLock, 50);
                }
            }
        }

        protected override void OnInput(string line)
        {
            if (line.Trim() != "close")
            {
                return;
            }
            lock (drawerLock)
            {
                if (!drawerOpened)
                {
                    return;
                }
                drawerOpened = false;
                Monitor.PulseAll(drawerLock);
            }
            WriteOutput("closed");
            QueueStatusUpdate(StatusDrawerClosed);
        }
    }
}
