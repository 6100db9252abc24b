// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated standard keylock. Each line
// appended to devices/Keylock.in while the device is enabled is one turn of the key, to the
// position it names: a number from 1 to PositionCount, or Locked, Normal or Supervisor.
using System;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum KeylockTypes
    {
        Standard = 1,
        Electronic = 2,
    }

    public enum KeylockPosition
    {
        Any = 0,
        Locked = 1,
        Normal = 2,
        Supervisor = 3,
    }

    public class Keylock : PosDevice
    {
        private readonly object positionLock = new object();
        private KeylockPosition keyPosition = KeylockPosition.Locked;
        private long turns;

        /// <summary>A keylock is sharable: it is enabled without a claim.</summary>
        protected override bool Exclusive { get { return false; } }

        public KeylockTypes CapKeylockType { get { VerifyOpen(); return KeylockTypes.Standard; } }

        /// <summary>A standard keylock has no electronic key: the value is empty.</summary>
        public byte[] ElectronicKeyValue { get { VerifyOpen(); return new byte[0]; } }

        public KeylockPosition KeyPosition { get { VerifyOpen(); lock (positionLock) { return keyPosition; } } }

        public int PositionCount { get { VerifyOpen(); return (int)KeylockPosition.Supervisor; } }

        /// <summary>
        /// Returns when the key is at position (at once if it is there already), or, for Any, at
        /// the next turn; throws Timeout when timeout milliseconds pass first (-1 waits forever).
        /// </summary>
        public void WaitForKeylockChange(KeylockPosition position, int timeout)
        {
            VerifyEnabled();
            if (position < KeylockPosition.Any || (int)position > PositionCount || timeout < -1)
            {
                throw new PosControlException("Invalid key position or timeout.", ErrorCode.Illegal);
            }
            DateTime limit = timeout == -1 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (positionLock)
            {
                long start = turns;
                while (position == KeylockPosition.Any ? turns == start : keyPosition != position)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("The key did not turn in time.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(positionLock, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
            }
        }

        protected override void OnInput(string line)
        {
            int number;
            KeylockPosition position;
            if (int.TryParse(line.Trim(), out number))
            {
                position = (KeylockPosition)number;
            }
            else if (!Enum.TryParse(line.Trim(), true, out position))
            {
                return;
            }
            if (position <= KeylockPosition.Any || (int)position > PositionCount)
            {
                return;
            }
            lock (positionLock)
            {
                keyPosition = position;
                turns++;
                Monitor.PulseAll(positionLock);
            }
            QueueStatusUpdate((int)position);
        }
    }
}
