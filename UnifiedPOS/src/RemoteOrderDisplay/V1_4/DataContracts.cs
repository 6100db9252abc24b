/*
 * Defines the data contracts that the remote order display service sends and receives: version and
 * fault payloads, direct I/O and statistics values, named collection types, video mode
 * descriptions, six event classes each paired with a response class, and three enumerations. Every
 * type is marked for the DataContractSerializer under the same XML namespace, so that namespace
 * together with the type and member names is the wire format. Renaming a property, a type or an
 * enum member changes the messages a peer must understand. The event wrapper has one member per
 * event class, and the response wrapper has one member per response class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.RemoteOrderDisplay.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class UposVersion
    {
        /// <summary>
        /// None of these members sets Order, so the serializer writes them alphabetically (Build,
        /// Major, Minor) rather than in declaration order, and the same rule applies to every
        /// contract below.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class UposException
    {
        /// <summary>
        /// This is the detail type of the fault that every service operation declares. It pairs the
        /// ErrorCode value with a free int, ErrorCodeExtended.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Because this is typed as object, the serializer writes the runtime type into the
        /// message. Any value other than a primitive or a registered known type makes serialization
        /// throw.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class Statistic
    {
        /// <summary>
        /// Name and Value are both strings, so numeric statistics travel as text and the receiver
        /// must parse them.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [CollectionDataContract(ItemName = "PropertyName", Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class PropertyNameList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "Parameter", Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class ParameterList : Dictionary<string, object>
    {
    }

    [CollectionDataContract(ItemName = "CharacterSet", Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class CharacterSetList : List<int>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class VideoMode
    {
        /// <summary>
        /// IsColor and Colors are separate members, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        [DataMember]
        public int ModeId { get; set; }
        [DataMember]
        public int Rows { get; set; }
        [DataMember]
        public int Columns { get; set; }
        [DataMember]
        public bool IsColor { get; set; }
        [DataMember]
        public int Colors { get; set; }
    }

    [CollectionDataContract(ItemName = "VideoMode", Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class VideoModesList : List<VideoMode>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class RemoteOrderDisplayEvent
    {
        /// <summary>
        /// Each event kind is a separate optional member, and the type does not limit how many are
        /// set. Because EmitDefaultValue stays true, unset members still appear in the message as
        /// nil elements.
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
        public OutputCompleteEvent OutputCompleteEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class RemoteOrderDisplayEventResponse
    {
        /// <summary>
        /// This mirrors the event wrapper member for member, with one response slot per event kind.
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
        public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DataEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// The serializer keeps the DateTime Kind, so a UTC value carries its marker while an
        /// Unspecified value travels with no offset.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DataEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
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
        /// Keys are strings and values are object, so each value needs a serializable known type.
        /// ParameterList's ItemName sets the element name for each key/value entry.
        /// </summary>
        [DataMember]
        public ParameterList Parameters { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DataContainedEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// Neither flag is IsRequired, so a sender that omits one leaves it false on the receiving
        /// side.
        /// </summary>
        [DataMember]
        public bool SetDataEventEnabled { get; set; }
        [DataMember]
        public bool CallClearInputProperties { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DirectIOEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// This carries the same Data and Obj shape that the DirectIO operation returns.
        /// </summary>
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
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
        /// The event and its response both carry an ErrorResponse value, so the reply can send back
        /// a different choice than the one offered.
        /// </summary>
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class ErrorEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class OutputCompleteEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// OutputID is an int, the same type the GetOutputID operation returns.
        /// </summary>
        [DataMember]
        public int OutputID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class OutputCompleteEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// As a data-contract enum, each member is written by name and only members marked EnumMember
    /// can be serialized. Sending an undefined value such as (VideoCursorType)7 therefore makes
    /// serialization throw.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum VideoCursorType
    {
        [EnumMember]
        Line = 0,
        [EnumMember]
        LineBlink = 1,
        [EnumMember]
        Block = 2,
        [EnumMember]
        BlockBlink = 3,
        [EnumMember]
        Off = 4,
    }

    /// <summary>
    /// Members go on the wire by name, not by number, so renaming Transaction breaks peers even if
    /// its value stays 0.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum RemoteOrderDisplayTransaction
    {
        [EnumMember]
        Transaction = 0,
        [EnumMember]
        Normal = 1,
    }

    /// <summary>
    /// Set stands alone, and the other six members form On/Off pairs numbered 1 through 6.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public enum VideoAttributeCommand
    {
        [EnumMember]
        Set = 0,
        [EnumMember]
        IntensityOn = 1,
        [EnumMember]
        IntensityOff = 2,
        [EnumMember]
        ReverseOn = 3,
        [EnumMember]
        ReverseOff = 4,
        [EnumMember]
        BlinkOn = 5,
        [EnumMember]
        BlinkOff = 6,
    }
}
