using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Only members marked EnumMember can be serialized, so a new code needs the attribute or
    /// sending it fails.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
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
        /// <summary>
        /// E_EXTENDED carries no detail of its own; any detail has to travel in a separate field.
        /// </summary>
        [EnumMember]
        E_EXTENDED = 13,
        [EnumMember]
        E_DEPRECATED = 14,
    }
}
