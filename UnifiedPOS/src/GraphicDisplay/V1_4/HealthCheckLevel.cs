/*
 * Three data-contract values, 0 to 2, each serialized by its member name.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum HealthCheckLevel
{
    [EnumMember]
    Internal = 0,
    [EnumMember]
    External = 1,
    [EnumMember]
    Interactive = 2
}
