/*
 * Serializable enum naming where an error arose: input, input data or output.
 */
using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ErrorLocus
	{
		[EnumMember]
		Input = 0,
		[EnumMember]
		InputData = 1,
		[EnumMember]
		Output = 2
	}
}
