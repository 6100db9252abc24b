/*
 * Declares a second WCF contract with two request-reply operations, each taking the source, event
 * ID, timestamp and payload as separate parameters. It also declares the DirectIOData reply type
 * under this namespace. Neither operation declares a fault contract, so failures arrive as untyped
 * faults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.GateEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/")]
    public interface GateEvent
    {
        /// <summary>
        /// DirectIOEvent is the only operation here whose reply has a body. That DirectIOData is
        /// this namespace's type, not the Gate or GestureControl type of the same name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GateEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
