// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated item dispenser. It holds an
// item count per slot: AdjustItemCount sets one, DispenseItem takes items out and writes what it
// dispensed to devices/ItemDispenser.out. A change of the dispenser status raises a
// StatusUpdateEvent.
using System;

namespace Microsoft.PointOfService
{
    public class ItemDispenser : PosDevice
    {
        /// <summary>UnifiedPOS DispenserStatus and StatusUpdate values (ITEM_DS_*).</summary>
        public const int StatusOk = 1;
        public const int StatusEmpty = 2;
        public const int StatusNearEmpty = 3;

        /// <summary>Slots hold this many items or fewer when they are nearly empty.</summary>
        private const int NearEmptyCount = 2;

        private readonly object slotLock = new object();
        private readonly int[] itemCounts = new int[10];
        private int dispenserStatus = StatusEmpty;

        public bool CapEmptySensor { get { VerifyOpen(); return true; } }
        public bool CapIndividualSlotStatus { get { VerifyOpen(); return true; } }
        public bool CapJamSensor { get { VerifyOpen(); return false; } }
        public bool CapNearEmptySensor { get { VerifyOpen(); return true; } }

        public int MaxSlots { get { VerifyOpen(); return itemCounts.Length; } }

        /// <summary>The status of the slot used last.</summary>
        public int DispenserStatus { get { VerifyEnabled(); lock (slotLock) { return dispenserStatus; } } }

        public void AdjustItemCount(int itemCount, int slotNumber)
        {
            VerifyEnabled();
            VerifySlot(slotNumber);
            if (itemCount < 0)
            {
                throw new PosControlException("An item count is not negative.", ErrorCode.Illegal);
            }
            lock (slotLock)
            {
                itemCounts[slotNumber - 1] = itemCount;
            }
            UpdateStatus(slotNumber);
        }

        /// <summary>Dispenses numItem items from the slot; numItem then holds how many came out.</summary>
        public void DispenseItem(ref int numItem, int slotNumber)
        {
            VerifyEnabled();
            VerifySlot(slotNumber);
            lock (slotLock)
            {
                if (numItem < 1 || numItem > itemCounts[slotNumber - 1])
                {
                    throw new PosControlException(string.Format("Slot {0} holds {1} items, {2} asked for.", slotNumber, itemCounts[slotNumber - 1], numItem), ErrorCode.Illegal);
                }
                itemCounts[slotNumber - 1] -= numItem;
            }
            WriteOutput(string.Format("dispense {0} from slot {1}", numItem, slotNumber));
            UpdateStatus(slotNumber);
        }

        public void ReadItemCount(ref int itemCount, int slotNumber)
        {
            VerifyEnabled();
            VerifySlot(slotNumber);
            lock (slotLock)
            {
                itemCount = itemCounts[slotNumber - 1];
            }
        }

        private void VerifySlot(int slotNumber)
        {
            if (slotNumber < 1 || slotNumber > itemCounts.Length)
            {
                throw new PosControlException("No slot " + slotNumber + ".", ErrorCode.Illegal);
            }
        }

        private void UpdateStatus(int slotNumber)
        {
            int status;
            lock (slotLock)
            {
                int count = itemCounts[slotNumber - 1];
                status = count == 0 ? StatusEmpty : count <= NearEmptyCount ? StatusNearEmpty : StatusOk;
                if (status == dispenserStatus)
                {
                    return;
                }
                dispenserStatus = status;
            }
            QueueStatusUpdate(status);
        }
    }
}
