/*
 * Declares the service contract for delivering hard-totals events. DirectIOEvent returns a
 * DirectIOData reply. StatusUpdateEvent returns nothing, but it is still request-reply, because
 * neither operation is marked one-way. This file's DirectIOData has its own XML namespace, so it
 * is a separate contract from the same-named class in the HardTotals namespace, and values must be
 * copied between the two.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.HardTotalsEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/")]
    public interface HardTotalsEvent
    {
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/HardTotalsEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
