namespace UnifiedPOS.HardTotals.V1_4;

using System.Runtime.Serialization;

/// <summary>
/// DIFFERENT and UNKNOWN sit above NEWER, so never compare results numerically.
/// </summary>
[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
public enum CompareFirmwareResult
{
    [EnumMember]
    CFV_FIRMWARE_OLDER = 0,
    [EnumMember]
    CFV_FIRMWARE_SAME = 1,
    [EnumMember]
    CFV_FIRMWARE_NEWER = 2,
    [EnumMember]
    CFV_FIRMWARE_DIFFERENT = 3,
    [EnumMember]
    CFV_FIRMWARE_UNKNOWN = 4
}
