/*
 * Five data-contract values numbered 0 to 4; a default CompareFirmwareResult is Older, not
 * Unknown, because Older holds 0.
 */
namespace UnifiedPOS.HardTotals.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
public enum CompareFirmwareResult
{
    [EnumMember]
    Older = 0,
    [EnumMember]
    Same = 1,
    [EnumMember]
    Newer = 2,
    [EnumMember]
    Different = 3,
    [EnumMember]
    Unknown = 4
}
