using System;
using System.Runtime.Serialization;

namespace UnifiedPOS.GestureControlEvents.V1_4
{
    // The events interface and its enums stand in UnifiedPOSGestureControlEvents_1.4.Designer.cs.
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GestureControlEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
