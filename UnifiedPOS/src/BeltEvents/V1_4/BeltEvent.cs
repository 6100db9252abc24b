/*
 * Declares the callback contract for belt events: two request-reply operations that deliver a
 * direct-IO event and a status update, each tagged with a ConsumerID, plus the DirectIOData the
 * first one returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.BeltEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/")]
    public interface BeltEvent
    {
        /// <summary>
        /// This returns the DirectIOData declared in this namespace. It is a distinct CLR type and
        /// XML type from the Belt namespace's DirectIOData, even though both carry Data and Obj.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// The operation is void but not marked one-way, so the sender still waits for an empty
        /// reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BeltEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
