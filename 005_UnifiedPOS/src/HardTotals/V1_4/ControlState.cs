namespace UnifiedPOS.HardTotals.V1_4;

using System.Runtime.Serialization;

/// <summary>
/// S_CLOSED is zero, so a default-constructed state reads as closed.
/// </summary>
[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
public enum ControlState
{
    [EnumMember]
    S_CLOSED = 0,
    [EnumMember]
    S_IDLE = 1,
    [EnumMember]
    S_BUSY = 2,
    [EnumMember]
    S_ERROR = 3,
}
