/*
 * Three data-contract values numbered 0 to 2, each serialized by its member name.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum PowerReporting
{
    [EnumMember]
    None = 0,
    [EnumMember]
    Standard = 1,
    [EnumMember]
    Advanced = 2
}
