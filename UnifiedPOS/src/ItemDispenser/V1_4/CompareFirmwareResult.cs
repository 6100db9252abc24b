/*
 * Declares five integer-backed, serializable result values, Older through Unknown, under the
 * ItemDispenser data-contract namespace.
 */
namespace UnifiedPOS.ItemDispenser.V1_4
{
    [System.Runtime.Serialization.DataContract(Namespace="http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/")]
    public enum CompareFirmwareResult : int
    {
        /// <summary>
        /// EnumMember exposes each value to data-contract serialization by its name, so renaming a
        /// member changes its serialized form.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Older = 0,
    
        [System.Runtime.Serialization.EnumMember]
        Same = 1,
    
        [System.Runtime.Serialization.EnumMember]
        Newer = 2,
    
        [System.Runtime.Serialization.EnumMember]
        Different = 3,
    
        [System.Runtime.Serialization.EnumMember]
        Unknown = 4,
    }
}
