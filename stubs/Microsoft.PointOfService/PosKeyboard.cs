// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated POS keyboard. Each line
// appended to devices/PosKeyboard.in while the device is enabled is one key pressed: a decimal
// key code, or a single character whose character code is the key code. With EventTypes
// KeyDownUp the key's release follows as a second input.
using System;

namespace Microsoft.PointOfService
{
    public enum KeyboardEventType
    {
        KeyDown = 1,
        KeyDownUp = 2,
    }

    public enum KeyEvent
    {
        KeyDown = 1,
        KeyUp = 2,
    }

    public class PosKeyboard : PosDevice
    {
        private int posKeyData;
        private KeyEvent posKeyEventType = KeyEvent.KeyDown;

        public PosKeyboard()
        {
            EventTypes = KeyboardEventType.KeyDown;
        }

        public bool CapKeyUp { get { return true; } }

        public KeyboardEventType EventTypes { get; set; }

        public int PosKeyData { get { VerifyOpen(); return posKeyData; } }

        public KeyEvent PosKeyEventType { get { VerifyOpen(); return posKeyEventType; } }

        protected override void OnInput(string line)
        {
            int code;
            if (!int.TryParse(line.Trim(), out code))
            {
                if (line.Length != 1)
                {
                    QueueInputError(ErrorCode.Failure, 0);
                    return;
                }
                code = line[0];
            }
            QueueData(0, () => { posKeyData = code; posKeyEventType = KeyEvent.KeyDown; });
            if (EventTypes == KeyboardEventType.KeyDownUp)
            {
                QueueData(0, () => { posKeyData = code; posKeyEventType = KeyEvent.KeyUp; });
            }
        }
    }
}
