using System.Linq;
using System.Runtime.Serialization;
namespace UnifiedPOS.MICR.V1_2
{
    ///<summary>
    /// PowerNotification
    ///</summary>
    /// <remarks>
    ///The value of PowerNotification should be used to check for an exception error after receiving a DeviceErrorEvent. 
    ///The value of PowerNotification is updated after receiving a StatusUpdateEvent. 
    ///When an exception error occurs, the value of PowerNotification should be checked to determine if the error is from a loss of power.
    ///If the value of PowerNotification is Enabled, then the application should retry the operation or take other appropriate actions.
    ///</remarks>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerNotification
    {        
        /// <summary>
        /// Constant indicating the disabled state of power notification.
        /// </summary>
        [EnumMember]Disabled = 0, 
        /// <summary>
        /// Constant indicating the enabled state of power notification.
        /// </summary>
        [EnumMember]Enabled = 1, 
    }
}
