/*
 * Enumerates the serializable error codes, each tagged EnumMember so that DataContractSerializer
 * writes its name rather than its number.
 */
using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ErrorCode
    {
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
        /// <summary>
        /// Values run from 0 to 14 without gaps, so a new member needs a fresh number to keep
        /// existing int casts valid.
        /// </summary>
        [EnumMember]
        Deprecated = 14,
    }
}
