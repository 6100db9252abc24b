using System.Runtime.Serialization;

namespace UnifiedPOS.POSPower.V1_4
{
    /// <summary>
    /// These members have no explicit numbers, so the compiler numbers them by position, from 0
    /// upward. Inserting or reordering a member silently changes every later integer value, even
    /// though the serialized names stay the same.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/")]
    public enum ControlState
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_CLOSED,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_IDLE,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_BUSY,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        S_ERROR,
    }

    /// <summary>
    /// Zero is given to "older", not to "unknown". A default or unset value therefore reads as a
    /// real comparison result, so callers should not treat 0 as "no answer".
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/")]
    public enum CompareFirmwareResult
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_OLDER = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_SAME = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_NEWER = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_DIFFERENT = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFV_FIRMWARE_UNKNOWN = 4,
    }
}
