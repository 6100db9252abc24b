using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    /// <summary>
    /// Keep these numeric values fixed, since both sides of the service exchange them.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum ErrorResponse
	{
		[EnumMember]
		ER_CLEAR = 0,
		[EnumMember]
		ER_CONTINUEINPUT = 1,
		[EnumMember]
		ER_RETRY = 2
	}
}
