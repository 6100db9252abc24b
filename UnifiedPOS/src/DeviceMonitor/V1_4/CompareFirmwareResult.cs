/*
 * Defines the serializable outcomes of comparing firmware versions, exposed as a data contract in
 * the UnifiedPOS DeviceMonitor namespace.
 */
namespace UnifiedPOS.DeviceMonitor.V1_4
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The firmware version comparison result.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/")]
    public enum CompareFirmwareResult
    {
        
        /// <summary>
        /// Explicit values keep each member's integer fixed even if the members are reordered.
        /// </summary>
        [EnumMemberAttribute()]
        Older = 0,
        
        [EnumMemberAttribute()]
        Equal = 1,
        
        [EnumMemberAttribute()]
        Newer = 2,
        
        [EnumMemberAttribute()]
        Different = 3,
        
        [EnumMemberAttribute()]
        Unknown = 4,
    }
}
