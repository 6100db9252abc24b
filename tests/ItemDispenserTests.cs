/*
 * Checks slot counting on the item dispenser. Adjusting a count while claimed but disabled faults
 * with Disabled. With the device enabled, slot 1 is set to 5, the resulting status update is
 * acknowledged, and dispenses are checked against the remaining count.
 */
using System;
using System.ServiceModel;
using UnifiedPOS.ItemDispenser.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class ItemDispenserTests
    {
        private static ItemDispenser Connect()
        {
            return new ChannelFactory<ItemDispenser>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/ItemDispenser").CreateChannel();
        }

        [Fact]
        public void ItemsAreDispensedFromACountedSlot()
        {
            ItemDispenser dispenser = Connect();
            string id = Guid.NewGuid().ToString();
            dispenser.OpenSession(id, null);
            dispenser.OpenDevice(id);
            dispenser.Claim(id, 1000);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => dispenser.AdjustItemCount(id, 5, 1));
            Assert.Equal(ErrorCode.Disabled, fault.Detail.ErrorCode);

            dispenser.SetDeviceEnabled(id, true);
            dispenser.AdjustItemCount(id, 5, 1);
            ItemDispenserEvent polled = dispenser.PollForUPOSEvent(id);
            Assert.Equal(1, polled.StatusUpdateEvent.Status);
            dispenser.SetEventResponse(id, new ItemDispenserEventResponse { StatusUpdateEventResponse = new StatusUpdateEventResponse { EventID = polled.StatusUpdateEvent.EventID } });
            // Dispensing 2 of the 5 is expected to return 2 and leave 5 - 2 = 3 in slot 1.
            Assert.Equal(2, dispenser.DispenseItem(id, 2, 1));
            Assert.Equal(3, dispenser.ReadItemCount(id, 1));
            // Asking for 4 when only 3 remain faults with Illegal, and the next check shows the
            // count stays at 3 rather than being partly dispensed.
            fault = Assert.Throws<FaultException<UposException>>(() => dispenser.DispenseItem(id, 4, 1));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);
            Assert.Equal(3, dispenser.ReadItemCount(id, 1));

            dispenser.CloseDevice(id);
            dispenser.CloseSession(id);
        }
    }
}
