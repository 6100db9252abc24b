using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Only three loci exist, and the numbering has no gap; append new values instead of inserting
    /// them.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ErrorLocus
	{
		[EnumMember]
		EL_INPUT = 0,
		[EnumMember]
		EL_INPUT_DATA = 1,
		[EnumMember]
		EL_OUTPUT = 2
	}
}
