/*
 * Declares the service contract through which coin acceptor events are delivered to a consumer
 * identified by ConsumerID, plus the DirectIOData type that its DirectIO operation returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.CoinAcceptorEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/")]
    public interface CoinAcceptorEvent
    {
        /// <summary>
        /// Neither void operation is marked IsOneWay, so each one still waits for its reply
        /// message, named by ReplyAction, before returning.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/DataEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/DataEventResponse")]
        void DataEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptorEvents/")]
    public partial class DirectIOData
    {
        /// <summary>
        /// Has the same shape as the CoinAcceptor DirectIOData but lives in the CoinAcceptorEvents
        /// namespace, so the two are separate contracts and not interchangeable on the wire.
        /// </summary>
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
