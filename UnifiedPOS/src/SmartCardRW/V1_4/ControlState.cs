/*
 * Defines the serializable control states from Closed through Error, with fixed numbers that keep
 * casts from int stable.
 */
using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ControlState
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Busy = 2,
        [EnumMember]
        Error = 3,
    }
}
