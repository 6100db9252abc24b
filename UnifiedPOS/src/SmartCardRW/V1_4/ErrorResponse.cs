/*
 * Serializable enum listing the responses to an error: clear, continue input or retry.
 */
using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ErrorResponse
	{
		[EnumMember]
		Clear = 0,
		[EnumMember]
		ContinueInput = 1,
		[EnumMember]
		Retry = 2
	}
}
