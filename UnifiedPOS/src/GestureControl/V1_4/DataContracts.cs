/*
 * Defines the GestureControl data contracts. Plain classes have DataMember properties that the
 * data-contract serializer writes as XML elements in this namespace. Collection types derive from
 * List and name each item element, and enums are serialized by member name. GestureControlEvent
 * and GestureControlEventResponse each hold one property per event kind, and every event class has
 * a matching response class that also carries an EventID. Every class is partial, so members can
 * be added in another file of the same namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.GestureControl.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class UposVersion
    {
        /// <summary>
        /// No DataMember sets an Order, so the serializer writes members in alphabetical order:
        /// Build, Major, Minor. Reordering these properties in source leaves the wire format
        /// unchanged, but renaming one changes it.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class UposException
    {
        /// <summary>
        /// ErrorCode is the enum below, and ErrorCodeExtended is a separate int that the contract
        /// does not interpret.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so whatever runtime type it holds must be known to the serializer,
        /// otherwise serialization throws.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class Statistic
    {
        /// <summary>
        /// Name and Value are both strings, so numeric statistics travel as text.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [CollectionDataContract(ItemName = "AutoMode", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class AutoModeList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "Motion", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class MotionList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "Pose", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class PoseList : List<string>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class GestureJoint
    {
        [DataMember]
        public string JointId { get; set; }
        /// <summary>
        /// Range is a bare int, and the contract sets no bounds on it; the same holds for Position
        /// and Speed below.
        /// </summary>
        [DataMember]
        public int Range { get; set; }
    }

    [CollectionDataContract(ItemName = "GestureJoint", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class JointList : List<GestureJoint>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class GesturePosition
    {
        /// <summary>
        /// GesturePosition and GestureSpeed share the JointId shape with GestureJoint. The contract
        /// does not enforce that the ids match across lists.
        /// </summary>
        [DataMember]
        public string JointId { get; set; }
        [DataMember]
        public int Position { get; set; }
    }

    [CollectionDataContract(ItemName = "GesturePosition", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class PositionList : List<GesturePosition>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class GestureSpeed
    {
        /// <summary>
        /// Same layout as GesturePosition, with Speed in place of Position.
        /// </summary>
        [DataMember]
        public string JointId { get; set; }
        [DataMember]
        public int Speed { get; set; }
    }

    [CollectionDataContract(ItemName = "GestureSpeed", Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class SpeedList : List<GestureSpeed>
    {
    }

    /// <summary>
    /// Because the enum carries DataContract and EnumMember, values are written by name. An int
    /// outside 0 to 2 cast to this type fails to serialize.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum CapStorage
    {
        [EnumMember]
        HostOnly = 0,
        [EnumMember]
        HardTotalsOnly = 1,
        [EnumMember]
        All = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class GestureControlEvent
    {
        /// <summary>
        /// All four properties are reference types. Unset ones are null and are still written as
        /// nil elements, because EmitDefaultValue is left at its default.
        /// </summary>
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public ErrorEvent ErrorEvent { get; set; }
        [DataMember]
        public OutputCompleteEvent OutputCompleteEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class GestureControlEventResponse
    {
        /// <summary>
        /// Mirrors GestureControlEvent, with one response property per event kind.
        /// </summary>
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember]
        public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class DirectIOEvent
    {
        /// <summary>
        /// EventNumber and Data are separate ints alongside EventID. Obj is subject to the same
        /// serializer known-type rule as in DirectIOData.
        /// </summary>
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// The reply payload nests a DirectIOData, so DirectIO replies and DirectIO event responses
        /// share one type.
        /// </summary>
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class ErrorEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// ErrorCode and ErrorCodeExtended have the same shape as in UposException, so both carry
        /// errors in the same way.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
        [DataMember]
        public ErrorLocus ErrorLocus { get; set; }
        /// <summary>
        /// ErrorResponse uses the same enum as ErrorEventResponse, so the value sent and the value
        /// returned come from one set.
        /// </summary>
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class ErrorEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class OutputCompleteEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// OutputID is a bare int.
        /// </summary>
        [DataMember]
        public int OutputID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class OutputCompleteEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class StatusUpdateEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Status is a plain int rather than an enum, so any int value serializes.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// Members run from 0 to 14. Only these names are valid on the wire, so any other int cast to
    /// ErrorCode fails serialization.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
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
    /// Output is the only member, so ErrorLocus values other than 0 cannot be serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum ErrorLocus
    {
        [EnumMember]
        Output = 0,
    }

    /// <summary>
    /// Only ClearInput and Retry are defined. They are written by name, not by number.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
    public enum ErrorResponse
    {
        [EnumMember]
        ClearInput = 0,
        [EnumMember]
        Retry = 1,
    }

    /// <summary>
    /// Four states, 0 to 3, written by name.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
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

    /// <summary>
    /// Five outcomes, 0 to 4; renaming a member changes its wire form.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControl/")]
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
}
