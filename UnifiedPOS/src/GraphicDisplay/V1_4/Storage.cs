/*
 * Three data-contract values, 0 to 2; with no Flags attribute, GDSP_ST_HOST_HARDTOTALS is its own
 * value, not a bitwise combination.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum Storage
{
    [EnumMember]
    GDSP_ST_HOST = 0,
    [EnumMember]
    GDSP_ST_HARDTOTALS = 1,
    [EnumMember]
    GDSP_ST_HOST_HARDTOTALS = 2
}
