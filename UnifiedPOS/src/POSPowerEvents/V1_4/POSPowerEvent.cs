/*
 * Declares a WCF service contract with two request-reply operations, one for a direct-I/O event
 * and one for a status-update event, plus the DirectIOData type that the direct-I/O operation
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.POSPowerEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/")]
    public interface POSPowerEvent
    {
        /// <summary>
        /// The reply is a DirectIOData, so the receiver can send back new Data and Obj values. No
        /// FaultContract is declared, so a service exception reaches the sender as an untyped
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// It returns void but is not marked IsOneWay, so the sender still waits for a reply
        /// message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPowerEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
