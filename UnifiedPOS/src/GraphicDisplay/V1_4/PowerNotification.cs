/*
 * Two data-contract values, 0 and 1, each serialized by its member name.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum PowerNotification
{
    [EnumMember]
    Disabled = 0,
    [EnumMember]
    Enabled = 1
}
