/*
 * Declares the contract a Lights event receiver implements. DirectIOEvent returns a DirectIOData
 * whose Data and Obj go back to the caller, and StatusUpdateEvent passes a Status int. Both carry
 * ConsumerID, Source, EventID and TimeStamp.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.LightsEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/")]
    public interface LightsEvent
    {
        /// <summary>
        /// Neither callback declares a fault contract, and both are request-reply: DirectIOEvent
        /// waits for the receiver's DirectIOData reply, and StatusUpdateEvent waits for an empty
        /// one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LightsEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
