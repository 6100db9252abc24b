// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated bank of lights. SwitchOn and
// SwitchOff record each light's state and append it, as one line, to devices/Lights.out.
using System;
using System.Collections.Generic;

namespace Microsoft.PointOfService
{
    [Flags]
    public enum LightColors
    {
        Primary = 1,
        Custom1 = 2,
        Custom2 = 4,
        Custom3 = 8,
        Custom4 = 16,
        Custom5 = 32,
    }

    [Flags]
    public enum LightAlarms
    {
        None = 1,
        Slow = 16,
        Medium = 32,
        Fast = 64,
        Custom1 = 65536,
        Custom2 = 131072,
    }

    public class Lights : PosDevice
    {
        private readonly Dictionary<int, string> states = new Dictionary<int, string>();

        /// <summary>Sharable: the service enables the lights as it opens them, before any claim.</summary>
        protected override bool Exclusive { get { return false; } }

        public LightAlarms CapAlarm { get { VerifyOpen(); return LightAlarms.None | LightAlarms.Slow | LightAlarms.Medium | LightAlarms.Fast; } }

        public bool CapBlink { get { VerifyOpen(); return true; } }

        public LightColors CapColor { get { VerifyOpen(); return LightColors.Primary | LightColors.Custom1 | LightColors.Custom2; } }

        public int MaxLights { get { VerifyOpen(); return 4; } }

        /// <summary>
        /// Switching only writes this state line to devices/Lights.out; nothing times the blink
        /// cycles, whereas a UnifiedPOS Lights service makes the light blink at these on and off
        /// times.
        /// </summary>
        public void SwitchOn(int lightNumber, int blinkOnCycle, int blinkOffCycle, LightColors color, LightAlarms alarm)
        {
            VerifyLight(lightNumber);
            bool oneColor = color != 0 && (color & (color - 1)) == 0;
            bool oneAlarm = alarm != 0 && (alarm & (alarm - 1)) == 0;
            if (blinkOnCycle < 0 || blinkOffCycle < 0 || !oneColor || (color & ~CapColor) != 0 || !oneAlarm || (alarm & ~CapAlarm) != 0)
            {
                throw new PosControlException("Invalid blink cycle, color or alarm.", ErrorCode.Illegal);
            }
            SetState(lightNumber, blinkOnCycle == 0 || blinkOffCycle == 0
                ? string.Format("on, steady, color {0}, alarm {1}", color, alarm)
                : string.Format("on, blink {0}/{1} ms, color {2}, alarm {3}", blinkOnCycle, blinkOffCycle, color, alarm));
        }

        public void SwitchOff(int lightNumber)
        {
            VerifyLight(lightNumber);
            SetState(lightNumber, "off");
        }

        private void VerifyLight(int lightNumber)
        {
            VerifyEnabled();
            if (lightNumber < 1 || lightNumber > MaxLights)
            {
                throw new PosControlException("No light " + lightNumber + ".", ErrorCode.Illegal);
            }
        }

        private void SetState(int lightNumber, string state)
        {
            states[lightNumber] = state;
            WriteOutput("Light " + lightNumber + " " + state);
        }
    }
}
