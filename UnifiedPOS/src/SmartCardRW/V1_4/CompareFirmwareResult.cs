/*
 * Defines the outcomes of a firmware comparison as a serializable enum, written by member name, so
 * renaming a member changes the serialized form.
 */
using System.Runtime.Serialization;
namespace UnifiedPOS.SmartCardRW.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SmartCardRW/")]
    public enum CompareFirmwareResult
    {
        [EnumMember]
        Older = 0,
        [EnumMember]
        Same = 1,
        [EnumMember]
        Newer = 2,
        [EnumMember]
        Different = 3,
        [EnumMember]
        Unknown = 4,
    }
}
