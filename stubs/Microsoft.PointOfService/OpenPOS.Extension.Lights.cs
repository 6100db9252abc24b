// Stand-in for OpenPOS.Extension, outside code that adds UnifiedPOS 1.16 members to POS for .NET
// devices: the Lights members that TorteRo.Lights calls. A device that does not implement ILights116
// has no light patterns.
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace OpenPOS.Extension
{
    public enum LightPatterns
    {
        None = 0,
    }

    public interface ILights116
    {
        LightPatterns CapPattern { get; }
        void SwitchOffPattern();
        void SwitchOnMultiple(IEnumerable<int> lightNumbers, int blinkOnCycle, int blinkOffCycle, LightColors color, LightAlarms alarm);
        void SwitchOnPattern(LightPatterns pattern, LightAlarms alarm);
    }
}
