using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Zero is the default value, so an unset field reads as disabled.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum PowerNotification
    {
        [EnumMember]
        PN_DISABLED = 0,
        [EnumMember]
        PN_ENABLED = 1,
    }
}
