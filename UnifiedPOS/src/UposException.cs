using System.Runtime.Serialization;

namespace UnifiedPOS
{
    /// <summary>
    /// The fault the V1_2 contracts name in the root namespace: the UnifiedPOS error code and its
    /// extended code.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/")]
    public class UposException
    {
        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }
}
