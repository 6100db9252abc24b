/*
 * Declares the request-reply operations a CashChanger event receiver implements, plus the
 * DirectIOData type returned by its direct-I/O event. None of the operations declares a fault
 * contract. DirectIOData here is a separate type from the classes of the same name in the
 * CashDrawer and CashDrawerEvents namespaces, so a value from one is not accepted as the other
 * without copying.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.CashChangerEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/")]
    public interface CashChangerEvent
    {
        /// <summary>
        /// OperationContract leaves IsOneWay false, so even this void event keeps the sender's call
        /// open until the receiver replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/DataEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/DataEventResponse")]
        void DataEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);

        /// <summary>
        /// Data and Obj are passed by value, so any values the receiver changes come back only in
        /// the returned DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChangerEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
