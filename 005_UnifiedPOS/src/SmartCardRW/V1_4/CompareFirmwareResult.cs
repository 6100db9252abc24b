using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Sent in service messages by member name under this namespace, so renaming a member or the
    /// namespace breaks existing clients.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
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
        CFV_FIRMWARE_UNKNOWN = 4,
    }
}
