namespace UnifiedPOS.HardTotals.V1_4;


using System.Runtime.Serialization;

/// <summary>
/// Zero is E_CLOSED, not success, so an unset code reads as closed. Members serialize by name, so
/// renumbering alone leaves the wire unchanged.
/// </summary>
[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
public enum ErrorCode
{
    [EnumMember]
    E_CLOSED = 0,
    [EnumMember]
    E_CLAIMED = 1,
    [EnumMember]
    E_NOTCLAIMED = 2,
    [EnumMember]
    E_NOSERVICE = 3,
    [EnumMember]
    E_DISABLED = 4,
    [EnumMember]
    E_ILLEGAL = 5,
    [EnumMember]
    E_NOHARDWARE = 6,
    [EnumMember]
    E_OFFLINE = 7,
    [EnumMember]
    E_NOEXIST = 8,
    [EnumMember]
    E_EXISTS = 9,
    [EnumMember]
    E_FAILURE = 10,
    [EnumMember]
    E_TIMEOUT = 11,
    [EnumMember]
    E_BUSY = 12,
    [EnumMember]
    E_EXTENDED = 13,
    [EnumMember]
    E_DEPRECATED = 14,
}
