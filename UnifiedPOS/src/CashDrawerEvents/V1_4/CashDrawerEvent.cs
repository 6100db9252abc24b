/*
 * Declares the request-reply operations a CashDrawer event receiver implements: a direct-I/O event
 * whose DirectIOData reply carries values back, and a status update with an empty reply. Unlike
 * the CashChanger event contract, it has no DataEvent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.CashDrawerEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/")]
    public interface CashDrawerEvent
    {
        /// <summary>
        /// The int and object arguments go out as given; the receiver's changed values come back
        /// only through the returned DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawerEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
