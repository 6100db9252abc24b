/*
 * Declares the serializable message types for the hard-totals service: a version triple, a fault
 * payload, direct-IO data, name/value statistics, a search result, event and response types for
 * direct-IO and status updates, and enums for power and health checks. The classes are plain
 * property bags, and the data-contract attributes alone decide their XML namespace and which
 * properties go on the wire. HardTotalsEvent and HardTotalsEventResponse each hold one slot per
 * event kind. The per-kind response types repeat an EventID field. Every class is partial, so
 * other declarations can add members without touching these.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.HardTotals.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class UposVersion
    {
        /// <summary>
        /// No Order or Name is set, so the serializer writes these members under their property
        /// names in alphabetical order: Build, then Major, then Minor. Renaming a property changes
        /// the element name on the wire.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class UposException
    {
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        /// <summary>
        /// IsRequired is left false on each member here, so an incoming message that omits an
        /// element deserializes with the default value: 0 for an int, null for a string or object.
        /// </summary>
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Typed as object, so the value's runtime type must be known to the serializer. Primitive
        /// types are; any other type needs a known-type registration, or serialization fails.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class Statistic
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class FindResult
    {
        [DataMember]
        public int HTotalsFile { get; set; }
        [DataMember]
        public int Size { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class HardTotalsEvent
    {
        /// <summary>
        /// There is one slot per event kind, and nothing in the class requires exactly one of them
        /// to be set, so a reader has to null-check each slot.
        /// </summary>
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class HardTotalsEventResponse
    {
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class DirectIOEventResponse
    {
        /// <summary>
        /// EventID is the only field that the response types share with their event types, so it is
        /// the only value that can match a response to its event.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// A DataContract enum serializes by member name, not by number: Advanced goes on the wire as
    /// the text Advanced, and renaming a member breaks peers. A cast value with no member, such as
    /// (PowerReporting)3, cannot be serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotals/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        Internal = 0,
        [EnumMember]
        External = 1,
        [EnumMember]
        Interactive = 2,
    }
}
