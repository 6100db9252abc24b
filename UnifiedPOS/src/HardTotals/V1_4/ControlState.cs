/*
 * Four data-contract values numbered 0 to 3; Closed holds 0, so a default-initialized ControlState
 * reads as Closed.
 */
namespace UnifiedPOS.HardTotals.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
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
