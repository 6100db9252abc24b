namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

/// <summary>
/// PS_UNKNOWN is zero, so an unset state reads as unknown.
/// </summary>
[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum PowerState
{
    [EnumMember]
    PS_UNKNOWN = 0,
    [EnumMember]
    PS_ONLINE = 1,
    [EnumMember]
    PS_OFF = 2,
    [EnumMember]
    PS_OFFLINE = 3,
    [EnumMember]
    PS_OFF_OFFLINE = 4,
}
