using System.Runtime.Serialization;
namespace UnifiedPOS.MICR.V1_2
{
    ///<summary>
    /// PowerReporting
    ///</summary>
    /// <remarks>
    ///The PowerReporting property indicates if the FD is able to report loss of external power. 
    ///The property contains none, standard, or advanced if all forms of reporting external power transitions for this category of device are supported.
    ///Standard reporting causes the StatusUpdateEvent to be enqueued only after the device has stopped working as a result of detecting an external power loss. 
    ///Advanced reporting causes the StatusUpdateEvent to be enqueued anytime an external power event polled by the device driver is detected 
    ///but before they are detected by normal electronics in the printer.
    ///If the device does not detect external power events, None MUST be used.
    ///In conditions where integrity between drivers and devices may differ depending on the transport mechanism or device's firmware, 
    ///the PowerReporting property MUST reflect the reporting possibilities of the device.
    ///For example, if during production, the firmware's integrity could not have been fully guaranteed to a UnifiedPOS specification for a particular device, 
    ///the device with that firmware MUST be assigned None.
    ///</remarks>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerReporting
    {
        /// <summary>
        ///Constant indicating reporting of power state transitions is neither standard or advanced
        /// </summary>
        [EnumMember]None = 1,
        /// <summary>
        ///Constant indicating standard reporting of power state transitions: the StatusUpdateEvent is enqueued only after the device has stopped working as a result of detecting an external power loss. 
        /// </summary>
        [EnumMember]Standard = 2,
        /// <summary>
        ///Constant indicating advanced reporting of power state transitions: the StatusUpdateEvent is enqueued anytime an external power event polled by the device driver is detected 
        ///but before they are detected by normal electronics in the printer
        /// </summary>
        [EnumMember]Advanced = 0
    }
}
