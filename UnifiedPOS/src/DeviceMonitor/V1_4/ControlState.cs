/*
 * Defines the serializable states a device control can report, under the same DeviceMonitor data
 * contract namespace.
 */
namespace UnifiedPOS.DeviceMonitor.V1_4
{
    using System.Runtime.Serialization;
    
    
    [DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/")]
    public enum ControlState
    {
        
        /// <summary>
        /// Closed is zero, so it is the enum's default value.
        /// </summary>
        [EnumMemberAttribute()]
        Closed = 0,
        
        [EnumMemberAttribute()]
        Idle = 1,
        
        [EnumMemberAttribute()]
        Busy = 2,
        
        [EnumMemberAttribute()]
        Error = 3,
    }
}
