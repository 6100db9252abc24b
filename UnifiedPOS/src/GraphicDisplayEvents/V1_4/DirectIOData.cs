using System;
using System.Runtime.Serialization;

namespace UnifiedPOS.GraphicDisplayEvents.V1_4
{
    // The events interface and its enums stand in GraphicDisplayEvent.cs.
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplayEvents/")]
    public partial class DirectIOData
    {
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }
}
