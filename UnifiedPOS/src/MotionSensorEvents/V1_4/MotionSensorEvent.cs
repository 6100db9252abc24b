/*
 * Declares a WCF service contract through which motion sensor events are delivered as
 * request-reply calls carrying a source, an event id and a timestamp. DirectIOEvent returns a
 * DirectIOData in its reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace UnifiedPOS.MotionSensorEvents.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/")]
    public interface MotionSensorEvent
    {
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/DirectIOEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/DirectIOEventResponse")]
        DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int EventNumber, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/StatusUpdateEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/StatusUpdateEventResponse")]
        void StatusUpdateEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status);
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MotionSensorEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so it serializes only when its runtime type is a primitive or a
        /// registered known type.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }
}
