using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Zero is PS_UNKNOWN, so a value that was never set shows as unknown, not online.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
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
}
