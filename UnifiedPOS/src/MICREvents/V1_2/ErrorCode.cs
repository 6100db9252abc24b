using System.Runtime.Serialization;
namespace UnifiedPOS.MICREvents.V1_2
{
    ///<summary>
    ///Error Codes
    ///</summary>
    /// <remarks>
    /// The ErrorCodes describe possible Error conditions that may be reported in an ErrorEvent 
    /// when all possible steps for error recovery have been exhausted. 
    /// An application can use the indicated ErrorCode and its completion code value if the constant 
    /// is Extended to determine an appropriate means of dispatching an I/O request to a device.
    ///</remarks>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICREvents/")]
    public enum ErrorCode
    {
        /// <summary>
        /// Constant indicating device service exception could not complete a synchronous method call, because an asynchronous method call is in progress.
        /// </summary>
        [EnumMember]Busy = 0,
        /// <summary>
        /// Constant indicating attempt to claim a device in exclusive mode failed, because another instance has already claimed the device with exclusive access.
        /// </summary>
        [EnumMember]Claimed = 1,
        /// <summary>
        /// Constant indicating attempt to access a method, which requires an open device, failed, because the device is not open.
        /// </summary>
        [EnumMember]Closed = 2,
        /// <summary>
        /// Constant indicating attempt to retrieve or specify a property or method, which has been deprecated by this standard or a complementary standard.
        /// </summary>
        [EnumMember]Deprecated = 3,
        /// <summary>
        /// Constant indicating attempt to access method failed because the device is not enabled.
        /// </summary>
        [EnumMember]Disabled = 4,
        /// <summary>
        /// Constant indicating that the requested item already exists.
        /// </summary>
        [EnumMember]Exists = 5,
        /// <summary>
        /// Constant indicating a device category specific error; the extended error code gives the details.
        /// </summary>
        [EnumMember]Extended = 6,
        /// <summary>
        /// Constant indicating that a severe, non, recoverable error has occurred.
        /// </summary>
        [EnumMember]Failure = 7,
        /// <summary>
        /// Constant indicating that device service detected an illegal parameter for property or method.
        /// </summary>
        [EnumMember]Illegal = 8,
        /// <summary>
        /// Constant indicating that the requested item does not exist.
        /// </summary>
        [EnumMember]NoExist = 9,
        /// <summary>
        /// Constant indicating that the device hardware could not be located.
        /// </summary>
        [EnumMember]NoHardware = 10,
        /// <summary>
        /// Constant indicating no device service can be located for the indicated logical device name.
        /// </summary>
        [EnumMember]NoService = 11,
        /// <summary>
        /// Constant indicating attempt to access a device service method failed, because the device has not been claimed.
        /// </summary>
        [EnumMember]NotClaimed = 12,
        /// <summary>
        /// Constant indicating the device is offline.
        /// </summary>
        [EnumMember]Offline = 13,
        /// <summary>
        /// Constant indicating that the operation completed successfully.
        /// </summary>
        [EnumMember]Success = 14,
        /// <summary>
        /// Constant indicating that a device service method timed out, without completing the request.
        /// </summary>
        [EnumMember]Timeout = 15
    }
}
