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
        RFID_CWT_NONE = 0,
        
        [EnumMemberAttribute()]
        RFID_CWT_ID = 1,
        
        [EnumMemberAttribute()]
        RFID_CWT_USERDATA = 2,
        
        /// <summary>
        /// The value 3 equals ID (1) plus USERDATA (2), but the enum has no Flags attribute, so
        /// only the four listed members serialize.
        /// </summary>
        [EnumMemberAttribute()]
        RFID_CWT_ALL = 3,
    }
}
