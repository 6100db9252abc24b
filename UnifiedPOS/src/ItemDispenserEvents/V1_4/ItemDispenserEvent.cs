/*
 * Declares the SOAP contract that an item dispenser event receiver exposes, along with the
 * DirectIOData reply shape. DirectIOEvent answers with Data and Obj wrapped in that reply.
 * StatusUpdateEvent returns no payload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.ItemDispenserEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/")]
    public interface ItemDispenserEvent
    {
        /// <summary>
        /// The Data and Obj arguments are sent back inside the returned DirectIOData object rather
        /// than through by-reference parameters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// This operation returns void but is not marked one-way, so the sender still waits for an
        /// empty reply message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenserEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
