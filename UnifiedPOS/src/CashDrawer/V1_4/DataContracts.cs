/*
 * Defines the data contracts the CashDrawer service exchanges: version and fault payloads,
 * direct-I/O data, name-value statistics, and the polled-event and event-response wrappers. Each
 * wrapper holds one nullable property per event kind. With no Order or Name set,
 * DataContractSerializer writes members alphabetically under their property names, and an absent
 * optional member deserializes as its default, null or zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.CashDrawer.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class UposVersion
    {
        /// <summary>
        /// Wire order is alphabetical, so Build is written before Major and Minor; renaming a
        /// property changes both its element name and its position.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class UposException
    {
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        /// <summary>
        /// ErrorCodeExtended is a plain int sent alongside ErrorCode, with no tie between the two
        /// in this type.
        /// </summary>
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so its runtime type must be a primitive or a registered known type,
        /// or serialization fails.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class Statistic
    {
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Value is a string whatever the statistic holds, so callers convert it themselves.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class CashDrawerEvent
    {
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class CashDrawerEventResponse
    {
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class DirectIOEvent
    {
        /// <summary>
        /// Serialized order is Data, EventID, EventNumber, Obj, Source, TimeStamp, not the declared
        /// order.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// DateTime keeps its Kind on the wire: a UTC value is written with a Z suffix and a local
        /// one with its offset.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class DirectIOEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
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

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }
}
