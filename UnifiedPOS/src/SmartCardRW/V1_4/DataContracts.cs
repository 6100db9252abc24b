/*
 * Declares the data contracts that a smart card reader/writer service and its clients exchange:
 * version and exception details, statistics, card data, and five event kinds, each with a matching
 * response. Events travel inside SmartCardRWEvent and replies inside SmartCardRWEventResponse.
 * Each of these wrappers has one property per event kind, and nothing here limits how many of them
 * are set. Every event carries Source, EventID and TimeStamp. Every response carries an EventID
 * that pairs it with its event. DirectIOEventResponse reuses DirectIOData, and ErrorEventResponse
 * reuses ErrorResponse.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class UposVersion
    {
        /// <summary>
        /// The three parts are separate integers, so versions compare part by part in order. For
        /// example, 1.14.1 is newer than 1.4.20 because Minor 14 is greater than 4, even though
        /// Build 1 is less than 20.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class UposException
    {
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        /// <summary>
        /// ErrorCodeExtended is a plain int with no range imposed, carried alongside ErrorCode.
        /// </summary>
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class DirectIOData
    {
        /// <summary>
        /// This has the same shape as the events namespace's DirectIOData but is a distinct type
        /// here. Obj must be a runtime type the serializer knows.
        /// </summary>
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class Statistic
    {
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Value is a string, so a numeric statistic travels as text and the reader has to parse
        /// it.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class SmartCardData
    {
        /// <summary>
        /// Count is sent as its own field, and nothing here ties it to the length of Data.
        /// </summary>
        [DataMember]
        public int Count { get; set; }
        [DataMember]
        public string Data { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class SmartCardRWEvent
    {
        /// <summary>
        /// A receiver tells the event kind apart by which property is non-null, because members
        /// absent from the message deserialize as null.
        /// </summary>
        [DataMember]
        public DataEvent DataEvent { get; set; }
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public ErrorEvent ErrorEvent { get; set; }
        [DataMember]
        public OutputCompleteEvent OutputCompleteEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class SmartCardRWEventResponse
    {
        /// <summary>
        /// Mirrors SmartCardRWEvent, with one property per response kind, read the same way by
        /// checking for non-null.
        /// </summary>
        [DataMember]
        public DataEventResponse DataEventResponse { get; set; }
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember]
        public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class DataEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Status is a plain int with no range enforced by this contract.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class DataEventResponse
    {
        /// <summary>
        /// Only the event id comes back, so a DataEvent reply returns no data to the sender.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class DirectIOEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// EventNumber is separate from EventID, and only EventID is echoed in
        /// DirectIOEventResponse.
        /// </summary>
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// Data and Obj return to the sender here, but EventNumber is not repeated, so the sender
        /// must match the reply to its event through EventID.
        /// </summary>
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class ErrorEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
        [DataMember]
        public ErrorLocus ErrorLocus { get; set; }
        /// <summary>
        /// This is the response offered with the error, and ErrorEventResponse.ErrorResponse
        /// carries the receiver's chosen value back.
        /// </summary>
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class ErrorEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class OutputCompleteEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// OutputID is not echoed in OutputCompleteEventResponse, so only EventID links the reply
        /// to this event.
        /// </summary>
        [DataMember]
        public int OutputID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class OutputCompleteEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class StatusUpdateEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// The fields match DataEvent exactly, so only the SmartCardRWEvent property that holds the
        /// object tells a status update from a data event.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public partial class StatusUpdateEventResponse
    {
        /// <summary>
        /// Like the DataEvent and OutputComplete replies, this carries only EventID and returns
        /// nothing else.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
    }
}
