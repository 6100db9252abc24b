using System;
using System.Linq;
using System.Runtime.Serialization;
namespace UnifiedPOS.MICR.V1_2
{
    ///<summary>
    /// PowerState Properties
    ///</summary>
    /// <remarks>
    ///The PowerState property is used to indicate the current power level with respect to the external power supply. 
    ///A StatusUpdateEvent MUST be enqueued if any of these conditions affecting the state of the power supply occur. 
    ///The device generates an Exception or Error Event when power is unavailable or sufficiently unstable to operate the device.
    ///This could occur when the Device Service driver and Device firmware agree that the Device receives power directly from its externally mounted supply bus. 
    ///No DeviceEnabled property exists in the device category's specification since the power is either control automatically by the device or
    /// it is under external control if the device receives its power externally.Applications need to examine properties after exceptions to 
    ///determine if the error was caused by a loss of power. POS Peripherals should auto, detect power loss and restore.
    ///</remarks>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerState
    {
        /// <summary>
        ///Constant indicating that the device is off or offline.
        /// </summary>
        [EnumMember]OffOffline = 2,
        /// <summary>
        ///Constant indicating that the device is off with no external power.
        /// </summary>
        [EnumMember]Off = 0,
        /// <summary>
        ///Constant indicating that the device is offline but off with external power available.
        /// </summary>
        [EnumMember]Offline = 1,
        /// <summary>
        /// Constant indicating that the device is on
        /// </summary>
        [EnumMember]Online = 3,
        /// <summary>
        ///Constant indicating that the power state of the device is unknown.
        /// </summary>
        [EnumMember]Unknown = 4
    }
}
