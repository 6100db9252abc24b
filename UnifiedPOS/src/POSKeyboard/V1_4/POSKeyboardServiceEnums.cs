/*
 * Defines the power-related enums that the keyboard contract's power operations exchange. They are
 * data contracts in the keyboard namespace, so the default serializer sends each value by member
 * name.
 */
using System.Runtime.Serialization;

namespace UnifiedPOS.POSKeyboard.V1_4
{
    /// <summary>
    /// default(PowerState) is Unknown (0), so an unset field or member reads as Unknown.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerState {
        
        /// <summary>
        /// EnumMember without a Value puts the member name on the wire. Renaming a member breaks
        /// peers, while renumbering it does not change the serialized form.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffOffline = 4,
    }
    
    /// <summary>
    /// None is 0, so an unset PowerReporting means no power reporting.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerReporting {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 2,
    }
    
    /// <summary>
    /// Disabled is 0, so a PowerNotification left at its default is Disabled.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public enum PowerNotification {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
    }
}
