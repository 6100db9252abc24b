/*
 * Declares a WCF service contract for receiving Biometrics events, with one two-way operation per
 * event kind, plus the small data contracts and enums those operations use under their own
 * BiometricsEvents namespace. Every operation takes a ConsumerID before the event fields.
 * DataEvent and StatusUpdateEvent return nothing. The other three return the receiver's answer:
 * two flags for DataContainedEvent, a DirectIOData for DirectIOEvent and an ErrorResponse for
 * ErrorEvent. These types repeat same-named Biometrics types, but their XML namespaces differ, so
 * the two sets are distinct both on the wire and as CLR types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.BiometricsEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public interface BiometricsEvent
    {
        /// <summary>
        /// IsOneWay is not set, so even this void operation waits for a DataEventResponse message.
        /// The Action and ReplyAction strings must match the sender's exactly for dispatch to
        /// succeed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DataEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DataEventResponse")]
        void DataEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);

        /// <summary>
        /// Returns DataContainedEventData, whose three members match those of the Biometrics
        /// DataContainedEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DataContainedEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DataContainedEventResponse")]
        DataContainedEventData DataContainedEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status, ParameterList Parameters);

        /// <summary>
        /// Obj crosses as object in both directions, so a non-primitive value needs a known type on
        /// both ends.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// The ErrorResponse enum is both the last argument and the return type, so the caller
        /// passes one value and the receiver replies with its own choice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/ErrorEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/ErrorEventResponse")]
        ErrorResponse ErrorEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, ErrorCode ErrorCode, int ErrorCodeExtended, ErrorLocus ErrorLocus, ErrorResponse ErrorResponse);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [CollectionDataContract(ItemName = "Parameter", Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public partial class ParameterList : Dictionary<string, object>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public partial class DataContainedEventData
    {
        /// <summary>
        /// Both bools are always serialized, so a reply that never sets them sends false.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public bool SetDataEventEnabled { get; set; }
        [DataMember]
        public bool CallClearInputProperties { get; set; }
    }

    /// <summary>
    /// Names and numbers match the Biometrics ErrorCode one for one, from 0 to 14, so converting
    /// through int keeps the meaning. ErrorLocus and ErrorResponse below match their Biometrics
    /// counterparts the same way.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public enum ErrorCode
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Claimed = 1,
        [EnumMember]
        NotClaimed = 2,
        [EnumMember]
        NoService = 3,
        [EnumMember]
        Disabled = 4,
        [EnumMember]
        Illegal = 5,
        [EnumMember]
        NoHardware = 6,
        [EnumMember]
        Offline = 7,
        [EnumMember]
        NoExist = 8,
        [EnumMember]
        Exists = 9,
        [EnumMember]
        Failure = 10,
        [EnumMember]
        Timeout = 11,
        [EnumMember]
        Busy = 12,
        [EnumMember]
        Extended = 13,
        [EnumMember]
        Deprecated = 14,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public enum ErrorLocus
    {
        [EnumMember]
        Input = 0,
        [EnumMember]
        InputData = 1,
        [EnumMember]
        Output = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BiometricsEvents/")]
    public enum ErrorResponse
    {
        [EnumMember]
        Clear = 0,
        [EnumMember]
        ContinueInput = 1,
        [EnumMember]
        Retry = 2,
    }
}
