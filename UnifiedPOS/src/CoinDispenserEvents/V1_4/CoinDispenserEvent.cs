/*
 * Declares the callback contract a coin dispenser service uses to push direct-I/O and
 * status-update events to a consumer named by ConsumerID. It also declares a DirectIOData reply
 * shape in this contract's own XML namespace, which is a separate type from the DirectIOData in
 * CoinDispenser.V1_4.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.CoinDispenserEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/")]
    public interface CoinDispenserEvent
    {
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// Even though it returns void, without IsOneWay this operation is still request-reply: the
        /// sender waits for an empty response message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenserEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
