// Stand-in for POS for .NET (Microsoft.PointOfService): the asynchronous output of the simulated
// output devices, done one at a time in the order it was asked for. Output not yet done can be
// dropped (ClearOutput, StopSound, ...); its OutputCompleteEvent still follows.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.PointOfService
{
    internal class OrderedOutput
    {
        private readonly object sync = new object();
        private readonly List<int> pending = new List<int>();
        private int nextTicket;
        private int turn;

        /// <summary>Queues work through the device's QueueOutput and returns its output ID.</summary>
        public int Queue(Func<Action, int> queueOutput, Action work)
        {
            lock (sync)
            {
                int ticket = nextTicket++;
                int id = 0;
                id = queueOutput(() =>
                {
                    lock (sync)
                    {
                        while (turn != ticket) Monitor.Wait(sync);
                        try
                        {
                            if (pending.Remove(id)) work();
                        }
                        finally
                        {
                            turn++;
                            Monitor.PulseAll(sync);
                        }
                    }
                });
                pending.Add(id);
                return id;
            }
        }

        /// <summary>The IDs of the output asked for and not yet done, oldest first.</summary>
        public int[] Pending { get { lock (sync) { return pending.ToArray(); } } }

        /// <summary>Drops one output not yet done; false when there is none of that ID.</summary>
        public bool Drop(int id) { lock (sync) { return pending.Remove(id); } }

        public void DropAll() { lock (sync) { pending.Clear(); } }
    }
}
