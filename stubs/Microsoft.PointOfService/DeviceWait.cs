// Stand-in for POS for .NET (Microsoft.PointOfService): the wait of the simulated devices for
// input fed through devices/<DeviceType>.in, bounded by a UnifiedPOS timeout.
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    internal static class DeviceWait
    {
        /// <summary>
        /// Waits, holding gate's monitor, until ready() is true, at most timeout milliseconds
        /// (-1: forever); the feeding side pulses gate. Throws a Timeout error when time runs out.
        /// </summary>
        public static void Until(object gate, Func<bool> ready, int timeout, string message)
        {
            lock (gate)
            {
                DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
                while (!ready())
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException(message, ErrorCode.Timeout);
                    }
                    Monitor.Wait(gate, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
            }
        }
    }
}
