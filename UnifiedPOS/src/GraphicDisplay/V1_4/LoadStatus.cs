/*
 * Three data-contract values, 0 to 2; EnumMember makes serializers write each member name as
 * written.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum LoadStatus
{
    [EnumMember]
    GDSP_LSTATUS_START = 0,
    [EnumMember]
    GDSP_LSTATUS_FINISH = 1,
    [EnumMember]
    GDSP_LSTATUS_CANCEL = 2
}
