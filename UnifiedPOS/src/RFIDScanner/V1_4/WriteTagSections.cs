namespace UnifiedPOS.RFIDScanner.V1_4
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Contract name and namespace fix the XML identity on the wire; renaming the C# type or member
    /// leaves serialized data unchanged only while these stay the same.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="WriteTagSections", Namespace="http://www.nrf-arts.org/UnifiedPOS/RFIDScanner/")]
    public enum WriteTagSections
    {
        [EnumMemberAttribute()]
        None = 0,
        
        [EnumMemberAttribute()]
        ID = 1,
        
        [EnumMemberAttribute()]
        UserData = 2,
        
        /// <summary>
        /// The value 3 equals ID (1) plus UserData (2), but the enum has no Flags attribute, so
        /// only the four listed members serialize.
        /// </summary>
        [EnumMemberAttribute()]
        All = 3,
    }
}
