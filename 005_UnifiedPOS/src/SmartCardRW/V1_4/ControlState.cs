using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Values cross the service boundary; renumbering or reordering members changes what peers
    /// receive.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ControlState
    {
        [EnumMember]
        S_CLOSED = 0,
        [EnumMember]
        S_IDLE = 1,
        [EnumMember]
        S_BUSY = 2,
        [EnumMember]
        S_ERROR = 3,
    }
}
