// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated remote order display. What it
// is asked to do is appended to devices/<DeviceType>.out; asynchronous output completes with an
// OutputCompleteEvent.
using System;

namespace Microsoft.PointOfService
{
    public class RemoteOrderDisplay : PosDevice
    {
        /// <summary>The ID of the last asynchronous output started.</summary>
        public int OutputId { get; private set; }

        /// <summary>Whether text is converted through the device's code page; kept as set.</summary>
        public bool CodePageConversion { get; set; }

        public void ClearOutput()
        {
            VerifyClaimed();
            WriteOutput("ClearOutput");
        }

        /// <summary>Starts asynchronous output and keeps its ID in OutputId.</summary>
        protected int StartOutput(Action work)
        {
            OutputId = QueueOutput(work);
            return OutputId;
        }
    }
}
