/*
 * Declares the data contracts for the keyboard service's V1_2 contract: a version record,
 * statistics, direct I/O data, event records with their responses, and several enums.
 * POSKeyboardEvent and POSKeyboardEventResponse each hold one slot per event kind. On the response
 * side, data and status events share plain EventResponse, while the direct I/O and error replies
 * use subclasses that add their payload. ErrorEvent takes its enum types from the events namespace
 * through the Events alias. A second namespace at the end declares its own DirectIOData under the
 * events contract namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Events = UnifiedPOS.POSKeyboardEvents.V1_2;

namespace UnifiedPOS.POSKeyboard.V1_2
{
    // The V1_2 types the POSKeyboard V1_2 contract names; enums numbered alphabetically, as the
    // other V1_2 enums are.
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class UposVersion
    {
        [DataMember] public int Major { get; set; }
        [DataMember] public int Minor { get; set; }
        [DataMember] public int Build { get; set; }
    }

    /// <summary>
    /// This has the same shape as the DirectIOData at the end of this file, but it is a separate
    /// type with a different contract namespace, so neither can be assigned to the other.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class DirectIOData
    {
        [DataMember] public int Data { get; set; }
        [DataMember] public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class Statistic
    {
        /// <summary>
        /// Name and Value are both strings, so numeric statistics travel as text and the reader has
        /// to parse them.
        /// </summary>
        [DataMember] public string Name { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class StatisticList : List<Statistic>
    {
    }

    /// <summary>
    /// Each event kind has its own property. Any property left null is still written, as a nil
    /// element, because EmitDefaultValue is not turned off.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class POSKeyboardEvent
    {
        [DataMember] public DataEvent DataEvent { get; set; }
        [DataMember] public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember] public ErrorEvent ErrorEvent { get; set; }
        [DataMember] public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class POSKeyboardEventResponse
    {
        /// <summary>
        /// DataEventResponse and StatusUpdateEventResponse are both plain EventResponse, which
        /// carries only EventID.
        /// </summary>
        [DataMember] public EventResponse DataEventResponse { get; set; }
        [DataMember] public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember] public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember] public EventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class DataEvent
    {
        [DataMember] public string Source { get; set; }
        [DataMember] public int EventID { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public int Status { get; set; }
    }

    /// <summary>
    /// StatusUpdateEvent declares no members of its own. It inherits Source, EventID, TimeStamp and
    /// Status from DataEvent.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class StatusUpdateEvent : DataEvent
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class DirectIOEvent
    {
        [DataMember] public string Source { get; set; }
        [DataMember] public int EventID { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public int EventNumber { get; set; }
        [DataMember] public int Data { get; set; }
        [DataMember] public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class ErrorEvent
    {
        [DataMember] public string Source { get; set; }
        [DataMember] public int EventID { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        /// <summary>
        /// ErrorCode, ErrorLocus and ErrorResponse resolve through the Events alias to the events
        /// namespace, not to types declared in this namespace.
        /// </summary>
        [DataMember] public Events.ErrorCode ErrorCode { get; set; }
        [DataMember] public int ErrorCodeExtended { get; set; }
        [DataMember] public Events.ErrorLocus ErrorLocus { get; set; }
        [DataMember] public Events.ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class EventResponse
    {
        [DataMember] public int EventID { get; set; }
    }

    /// <summary>
    /// The serializer writes the base class's EventID first and then DirectIOData, because members
    /// of a data contract base class come before those of the derived class.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class DirectIOEventResponse : EventResponse
    {
        [DataMember] public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public class ErrorEventResponse : EventResponse
    {
        /// <summary>
        /// The error reply adds only the chosen ErrorResponse to the inherited EventID.
        /// </summary>
        [DataMember] public Events.ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum KeyEvent
    {
        [EnumMember] Down = 0,
        [EnumMember] Up = 1,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum KeyboardEventType
    {
        [EnumMember] KeyDown = 0,
        [EnumMember] KeyDownUp = 1,
    }

    /// <summary>
    /// Different is 0 here but 3 in the V1_4 CompareFirmwareResult. Values go over the wire by
    /// name, so the differing numbers only matter to code that casts between the two enums.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum CompareFirmwareResult
    {
        [EnumMember] Different = 0,
        [EnumMember] Newer = 1,
        [EnumMember] Older = 2,
        [EnumMember] Same = 3,
        [EnumMember] Unknown = 4,
    }

    /// <summary>
    /// Idle is 3 here but 1 in the V1_4 ControlState, so converting between the versions has to go
    /// by member name, not by casting the number.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum ControlState
    {
        [EnumMember] Busy = 0,
        [EnumMember] Closed = 1,
        [EnumMember] Error = 2,
        [EnumMember] Idle = 3,
    }

    /// <summary>
    /// External is 0, so a HealthCheckLevel field that is never set reads External.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum HealthCheckLevel
    {
        [EnumMember] External = 0,
        [EnumMember] Interactive = 1,
        [EnumMember] Internal = 2,
    }
}

namespace UnifiedPOS.POSKeyboardEvents.V1_2
{
    /// <summary>
    /// DirectIOData is declared again under the events contract namespace, so XML written for the
    /// other DirectIOData does not deserialize as this one.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboardEvents/")]
    public class DirectIOData
    {
        [DataMember] public int Data { get; set; }
        [DataMember] public object Obj { get; set; }
    }
}
