/*
 * Declares a WCF contract for delivering line display DirectIO and status-update events, and the
 * DirectIOData reply that DirectIOEvent sends back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.LineDisplayEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/")]
    public interface LineDisplayEvent
    {
        /// <summary>
        /// Action and ReplyAction fix the SOAP action headers on the wire, so renaming the method
        /// is harmless but editing these strings breaks existing peers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// Not marked one-way, so despite returning void a reply message is still exchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LineDisplayEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
