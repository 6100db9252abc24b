/*
 * Declares the contract a Keylock event receiver exposes, plus its own DirectIOData reply type.
 * After a ConsumerID, DirectIOEvent and StatusUpdateEvent take each event field as a separate
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.KeylockEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/")]
    public interface KeylockEvent
    {
        /// <summary>
        /// The parameters after ConsumerID match the fields of the DirectIOEvent data contract in
        /// the Keylock namespace. This DirectIOData is a different type from the Keylock one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        /// <summary>
        /// This operation is void but not one-way, so the sender blocks until the empty reply
        /// arrives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/KeylockEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
