/*
 * Declares the WCF contract through which bill dispenser events are delivered, plus the data
 * contract for DirectIO results. Neither operation sets IsOneWay, so both are request-reply and
 * each caller waits for a reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.BillDispenserEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/")]
    public interface BillDispenserEvent
    {
        /// <summary>
        /// Returns DirectIOData, so the receiver can send Data and Obj values back; the event's
        /// incoming values arrive as separate parameters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillDispenserEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so DataContractSerializer can only send runtime types it knows
        /// about.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }
}
