using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Levels are ordered 0 to 2, and peers may compare them by number.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        CH_INTERNAL = 0,
        [EnumMember]
        CH_EXTERNAL = 1,
        [EnumMember]
        CH_INTERACTIVE = 2,
    }
}
