/*
 * Five data-contract values numbered 0 to 4; Unknown holds 0, so a default-initialized PowerState
 * reads as Unknown.
 */
namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum PowerState
{
    [EnumMember]
    Unknown = 0,
    [EnumMember]
    Online = 1,
    [EnumMember]
    Off = 2,
    [EnumMember]
    Offline = 3,
    [EnumMember]
    OffOffline = 4,
}
