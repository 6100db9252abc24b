/*
 * Fifteen data-contract values numbered without gaps from 0 to 14, each serialized by its member
 * name.
 */
namespace UnifiedPOS.HardTotals.V1_4;


using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
public enum ErrorCode
{
    /// <summary>
    /// Closed holds 0, so a default ErrorCode reads as Closed; casting an int outside 0 to 14 gives
    /// an undefined value rather than an exception.
    /// </summary>
    [EnumMember]
    Closed = 0,
    [EnumMember]
    Claimed = 1,
    [EnumMember]
    NotClaimed = 2,
    [EnumMember]
    NoService = 3,
    [EnumMember]
    Disabled = 4,
    [EnumMember]
    Illegal = 5,
    [EnumMember]
    NoHardware = 6,
    [EnumMember]
    Offline = 7,
    [EnumMember]
    NoExist = 8,
    [EnumMember]
    Exists = 9,
    [EnumMember]
    Failure = 10,
    [EnumMember]
    Timeout = 11,
    [EnumMember]
    Busy = 12,
    [EnumMember]
    Extended = 13,
    [EnumMember]
    Deprecated = 14,
}
