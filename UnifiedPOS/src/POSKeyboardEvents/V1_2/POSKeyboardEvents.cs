using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace UnifiedPOS.POSKeyboardEvents.V1_2
{
    #region Data Contracts
    #region Enumerations
    #region POSKeyboardEvents  Enumerations
    #region ErrorCode Enumeration
    /// <summary>The ErrorCode specifies the basic error type which has occurred.</summary>
    /// <remarks>
    /// <para>The ErrorCode specifies the basic error type which has occurred. In some cases further informational data will be available in ErrorCodeExtended.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/")]
    public enum ErrorCode
    {
        /// <summary>
        /// Busy is 0 only because the codes are listed alphabetically. An ErrorCode left at its
        /// default reads as Busy, not Success, so code cannot treat a zeroed value as "no error".
        /// </summary>
        [EnumMember]Busy = 0,
        /// <summary>
        /// These names travel by name under the POSKeyboardEvents namespace. They are a separate
        /// type from any ErrorCode in other namespaces, even one with the same names.
        /// </summary>
        [EnumMember]Claimed = 1,
        /// <summary>
        /// Renaming any member changes the ErrorEvent message and breaks receivers that still use
        /// the old name.
        /// </summary>
        [EnumMember]Closed = 2,
        /// <summary>
        /// The numeric values carry no meaning across the service boundary. Only the names are
        /// compared.
        /// </summary>
        [EnumMember]Deprecated = 3,
        /// <summary>
        /// Keep the [EnumMember] on each value. Without it that value cannot be sent.
        /// </summary>
        [EnumMember]Disabled = 4,
        /// <summary>
        /// Inserting a new member in alphabetical order renumbers every member after it. That
        /// breaks only code that stores or casts the int values, not the wire format.
        /// </summary>
        [EnumMember]Exists = 5,
        /// <summary>
        /// Extended is the code whose detail is meant to be read from the separate
        /// ErrorCodeExtended argument of ErrorEvent.
        /// </summary>
        [EnumMember]Extended = 6,
        /// <summary>
        /// Failure is 7 in this enum. Code that maps between this type and another error enum must
        /// map by name, not by number.
        /// </summary>
        [EnumMember]Failure = 7,
        /// <summary>
        /// Illegal keeps its alphabetical slot at 8.
        /// </summary>
        [EnumMember]Illegal = 8,
        /// <summary>
        /// NoExist and NoHardware are separate codes and must not be merged.
        /// </summary>
        [EnumMember]NoExist = 9,
        /// <summary>
        /// NoHardware is 10.
        /// </summary>
        [EnumMember]NoHardware = 10,
        /// <summary>
        /// NoService is 11.
        /// </summary>
        [EnumMember]NoService = 11,
        /// <summary>
        /// NotClaimed is 12.
        /// </summary>
        [EnumMember]NotClaimed = 12,
        /// <summary>
        /// Offline here is an error code. It is a different type from PowerState.Offline, so the
        /// two cannot be assigned to each other without a conversion.
        /// </summary>
        [EnumMember]Offline = 13,
        /// <summary>
        /// Success sits at 14, not 0. Checks like code == 0 or !code do not test for success.
        /// </summary>
        [EnumMember]Success = 14,
        /// <summary>
        /// Timeout is the highest value, at 15. Range checks on incoming ints must allow 0 to 15.
        /// </summary>
        [EnumMember]Timeout = 15,
    }
    #endregion ErrorCode Enumeration

    #region ErrorLocus Enumeration
    /// <summary>The ErrorLocus specifies the part of the device in which the error exists.</summary>
    /// <remarks>
    /// <para>The ErrorLocus specifies the part of the device in which the error exists.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/")]
    public enum ErrorLocus
    {
        /// <summary>
        /// Input is 0 and so is the default ErrorLocus. An unset locus reads as Input.
        /// </summary>
        [EnumMember]Input = 0,
        /// <summary>
        /// InputData differs from Input in name only as far as this code shows. Both are sent by
        /// name.
        /// </summary>
        [EnumMember]InputData = 1,
        /// <summary>
        /// Output is part of the contract even though this service's events deal with keyboard
        /// input. Receivers must still accept it when deserializing.
        /// </summary>
        [EnumMember]Output = 2,
    }
    #endregion ErrorLocus Enumeration

    #region ErrorResponse Enumeration
    /// <summary>The ErrorResponse specifies how the service is to react to the error condition.</summary>
    /// <remarks>
    /// <para>The ErrorResponse specifies how the service is to react to the error condition.</para>
    /// </remarks>
    [DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/")]
    public enum ErrorResponse
    {
        /// <summary>
        /// Clear is 0, so an ErrorEvent reply built from a default value asks for Clear, not Retry.
        /// </summary>
        [EnumMember]Clear = 0,
        /// <summary>
        /// ErrorEvent takes a suggested ErrorResponse and returns one. This enum is used in both
        /// directions, so renaming a member breaks both the request and the reply.
        /// </summary>
        [EnumMember]ContinueInput = 1,
        /// <summary>
        /// Retry is 2. New responses must get [EnumMember] and be known to both sides before any
        /// side sends them.
        /// </summary>
        [EnumMember]Retry = 2,
    }
    #endregion ErrorResponse Enumeration
    #endregion POSKeyboardEvents Enumerations
    #endregion Enumerations
    #endregion Data Contracts

    #region Service Contracts
    #region Device service events trigger messages being sent from the device service to the Message Device POSKeyboard ActorObject Service.
    /// <summary>The OPOSKeyboardEvents web service provides programmatic access to the POSKeyboard service events base functionality. </summary>
    /// <remarks>
    /// <para> This web service contains the common methods to all device services events. They provide the common messages to send acknowledgment to the device event classes defined in the POSKeyboard WSDL contract. </para>
    /// </remarks>
    [ServiceContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/")]
    public interface POSKeyboardEvent
    {
        #region DataEvent Event
        /// <summary>The DataEvent is an event that notifies the application that input data from the device is available.</summary>
		/// <remarks>The Status parameter carries the data reported with the event.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/DataEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/DataEventResponse")]
		void DataEvent (string ConsumerID,string Source, int EventID,DateTime TimeStamp, int Status );
        #endregion DataEvent Event
        #region DirectIOEvent Event
        /// <summary>The DirectIOEvent event is used to notify the application of an event that occurred within the device or service but is not supported or defined by the UnifiedPOS specification.</summary>
		/// <remarks>For example, a printer with a cutter might fire a DirectIO event to indicate that the paper has been cut.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/DirectIOEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/DirectIOEventResponse")]
		DirectIOData DirectIOEvent (string ConsumerID,string Source, int EventID,DateTime TimeStamp, int EventNumber, Int32 Data, object Obj );
        #endregion DirectIOEvent Event
        #region ErrorEvent Event
        /// <summary>The ErrorEvent is an event that is fired when an error is detected while an asynchronous input or output operation is in process.</summary>
		/// <remarks>An ErrorEvent event is fired when an error is detected while an asynchronous input or output operation is in process. The current activity is terminated and any predefined queues are flushed, unless otherwise specified. An ErrorEvent event must be handled by the application in order for processing to continue. After the event is delivered, an INPUT_PROMPT will be in progress; the application must allow this input to be completed normally to ensure a clear data stream. Alternatively, the DataEvent event may be called in response to an event with ResultCode&lt; happens. Refer to POS Keyboard Error Events. If none of its arguments are used, the method has no real impact at all to POS Keyboard I/O Service Error Events.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/ErrorEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/ErrorEventResponse")]
		UnifiedPOS.POSKeyboardEvents.V1_2.ErrorResponse ErrorEvent (string ConsumerID,string Source, int EventID,DateTime TimeStamp, UnifiedPOS.POSKeyboardEvents.V1_2.ErrorCode ErrorCode, Int32 ErrorCodeExtended, UnifiedPOS.POSKeyboardEvents.V1_2.ErrorLocus ErrorLocus,
			UnifiedPOS.POSKeyboardEvents.V1_2.ErrorResponse ErrorResponse );
        #endregion ErrorEvent Event
        #region StatusUpdateEvent Event
        /// <summary>The StatusUpdateEvent is an event that reports when the power state of the device has changed.</summary>
		/// <remarks>Reports when the power state of the device has changed. The StatusUpdateEvent event is fired when power state of the device is changed.</remarks>
		[OperationContract(Action="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/StatusUpdateEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/StatusUpdateEventResponse")]
		void StatusUpdateEvent (string ConsumerID,string Source, int EventID,DateTime TimeStamp, Int32 Status );
        #endregion StatusUpdateEvent Event
    }
    #endregion Device service events trigger messages being sent from the device service to the Message Device POSKeyboard ActorObject Service.
    #endregion  Service Contracts
}
