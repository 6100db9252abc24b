/*
 * Defines the MICR data contracts: event records, their matching response records, error and
 * statistic carriers, and the enums they use. The WCF DataContractSerializer writes each type
 * under the MICR XML namespace, and only members marked DataMember or EnumMember reach the wire.
 * MICREvent groups one property per event kind, and MICREventResponse mirrors it with one response
 * property per kind.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.MICR.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class UposVersion
    {
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class UposException
    {
        /// <summary>
        /// ErrorCode travels by member name, so a value cast from an int that isn't one of the
        /// enum's members cannot be serialized.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DirectIOData
    {
        /// <summary>
        /// Reply payload for a DirectIO exchange; same shape as DirectIOData in the event
        /// namespaces, but a distinct type on the wire because its XML namespace differs.
        /// </summary>
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Typed as object, so the serializer can only write a runtime type it knows: primitives
        /// and strings work, other types must be registered as known types or serialization fails.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class Statistic
    {
        /// <summary>
        /// Name and Value are both strings, so numeric statistics are carried as text.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [CollectionDataContract(ItemName = "PropertyName", Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class PropertyNameList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "Parameter", Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class ParameterList : Dictionary<string, object>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class MICREvent
    {
        /// <summary>
        /// Each property holds one kind of event; nothing in this class limits how many are set at
        /// once, and unset ones are serialized as nil.
        /// </summary>
        [DataMember]
        public DataEvent DataEvent { get; set; }
        [DataMember]
        public DataContainedEvent DataContainedEvent { get; set; }
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public ErrorEvent ErrorEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class MICREventResponse
    {
        /// <summary>
        /// Mirrors MICREvent property by property, pairing each event kind with its response
        /// record.
        /// </summary>
        [DataMember]
        public DataEventResponse DataEventResponse { get; set; }
        [DataMember]
        public DataContainedEventResponse DataContainedEventResponse { get; set; }
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DataEvent
    {
        /// <summary>
        /// Source, EventID and TimeStamp recur on every event record in this file, giving each one
        /// the same header fields.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DataEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DataContainedEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
        /// <summary>
        /// A Dictionary serialized as repeated Parameter elements, each holding a key and an object
        /// value; the object values face the same known-type limit as DirectIOData.Obj.
        /// </summary>
        [DataMember]
        public ParameterList Parameters { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DataContainedEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// Two flags returned with a data-contained event reply; both default to false when the
        /// sender omits them.
        /// </summary>
        [DataMember]
        public bool SetDataEventEnabled { get; set; }
        [DataMember]
        public bool CallClearInputProperties { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DirectIOEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Data and Obj have the same names and types as DirectIOData's members.
        /// </summary>
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// Null if the receiver sends none, since DirectIOData is a reference type and not marked
        /// required.
        /// </summary>
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class ErrorEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// ErrorLocus and ErrorResponse join the ErrorCode pair that UposException also holds.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
        [DataMember]
        public ErrorLocus ErrorLocus { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class ErrorEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class StatusUpdateEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// The explicit numbers matter for casts to and from int, but DataContractSerializer writes the
    /// member name, so renaming a member changes the wire format even if its number stays.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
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

    /// <summary>
    /// Three locations an error can be reported against; any number outside 0 to 2 cannot be
    /// serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum ErrorLocus
    {
        [EnumMember]
        Input = 0,
        [EnumMember]
        InputData = 1,
        [EnumMember]
        Output = 2,
    }

    /// <summary>
    /// Used both inside ErrorEvent and as ErrorEventResponse's reply field.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum ErrorResponse
    {
        [EnumMember]
        Clear = 0,
        [EnumMember]
        ContinueInput = 1,
        [EnumMember]
        Retry = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// Zero is Unknown, so a PowerState left at its default reads as unknown rather than online.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum PowerState
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Online = 1,
        [EnumMember]
        Off = 2,
        [EnumMember]
        Offline = 3,
        [EnumMember]
        OffOffline = 4,
    }

    /// <summary>
    /// Closed is zero, so a default ControlState reads as Closed.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum ControlState
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Busy = 2,
        [EnumMember]
        Error = 3,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        Internal = 0,
        [EnumMember]
        External = 1,
        [EnumMember]
        Interactive = 2,
    }

    /// <summary>
    /// Different and Unknown sit after the ordered Older, Same, Newer, so numeric comparisons on
    /// this enum do not express age for values 3 and 4.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum CompareFirmwareResult
    {
        [EnumMember]
        Older = 0,
        [EnumMember]
        Same = 1,
        [EnumMember]
        Newer = 2,
        [EnumMember]
        Different = 3,
        [EnumMember]
        Unknown = 4,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum CheckType
    {
        [EnumMember]
        Personal = 0,
        [EnumMember]
        Business = 1,
        [EnumMember]
        Unknown = 2,
    }

    /// <summary>
    /// Unknown is the last member here, not zero, so a default CheckCountryCode is Usa and a
    /// default CheckType is Personal.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MICR/")]
    public enum CheckCountryCode
    {
        [EnumMember]
        Usa = 0,
        [EnumMember]
        Canada = 1,
        [EnumMember]
        Mexico = 2,
        [EnumMember]
        Unknown = 3,
    }
}
