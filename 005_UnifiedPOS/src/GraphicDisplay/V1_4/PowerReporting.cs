namespace UnifiedPOS.GraphicDisplay.V1_4;

using System.Runtime.Serialization;

/// <summary>
/// An unset value defaults to PR_NONE, the zero member.
/// </summary>
[DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/GraphicDisplay/")]
public enum PowerReporting
{
    [EnumMember]
    PR_NONE = 0,
    [EnumMember]
    PR_STANDARD = 1,
    [EnumMember]
    PR_ADVANCED = 2
}
