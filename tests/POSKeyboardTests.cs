/*
 * Checks that one fed key, with event types set to KeyDownUp, yields two data events in order: key
 * down, then key up. Enabling before Claim faults with NotClaimed. After each event, the key data
 * are read through getters.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.POSKeyboard.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class POSKeyboardTests
    {
        /// <summary>
        /// Polls one event, requires it to be a data event and acknowledges it by EventID, so every
        /// key event the test takes is answered before the next poll.
        /// </summary>
        private static POSKeyboardEvent PollKey(POSKeyboard keyboard, string id)
        {
            POSKeyboardEvent polled = keyboard.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            keyboard.SetEventResponse(id, new POSKeyboardEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            return polled;
        }

        [Fact]
        public void AFedKeyArrivesAsDownAndUp()
        {
            POSKeyboard keyboard = new ChannelFactory<POSKeyboard>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/POSKeyboard").CreateChannel();
            string id = Guid.NewGuid().ToString();
            keyboard.OpenSession(id, null);
            keyboard.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => keyboard.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);
            keyboard.Claim(id, 1000);
            keyboard.SetDeviceEnabled(id, true);
            keyboard.SetEventTypes(id, KeyboardEventType.KeyDownUp);
            keyboard.SetDataEventEnabled(id, true);
            File.AppendAllText(HostFixture.DevicePath("PosKeyboard.in"), "A\n");

            PollKey(keyboard, id);
            // 65 is the character code of the fed 'A'.
            Assert.Equal(65, keyboard.GetPOSKeyData(id));
            Assert.Equal(KeyEvent.Down, keyboard.GetPOSKeyEventType(id));
            // UPOS turns DataEventEnabled off after delivering a data event, so it must be set
            // again before the key up event can be delivered.
            keyboard.SetDataEventEnabled(id, true);
            PollKey(keyboard, id);
            Assert.Equal(KeyEvent.Up, keyboard.GetPOSKeyEventType(id));

            keyboard.CloseDevice(id);
            keyboard.CloseSession(id);
        }
    }
}
