/*
 * Defines the contract that a receiver of bill acceptor events implements. Each operation hands
 * over one event along with a consumer ID, source, event ID and timestamp. DirectIOEvent is the
 * only operation that returns data, as a DirectIOData reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.BillAcceptorEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/")]
    public interface BillAcceptorEvent
    {
        /// <summary>
        /// None of these operations is marked IsOneWay, so even the void events are request-reply
        /// and the sender waits for an empty response message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/DataEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/DataEventResponse")]
        void DataEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);

        /// <summary>
        /// Data and Obj in the returned DirectIOData go back to the sender in the
        /// DirectIOEventResponse message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptorEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so any runtime type put here must be known to the serializer or the
        /// reply cannot be serialized.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }
}
