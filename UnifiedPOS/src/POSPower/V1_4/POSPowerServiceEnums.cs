/*
 * Defines the device control state and firmware comparison result as data-contract enums in the
 * power namespace; both are serialized by member name.
 */
using System.Runtime.Serialization;

namespace UnifiedPOS.POSPower.V1_4
{
    /// <summary>
    /// No explicit values, so members number in order: Closed is 0, Idle 1, Busy 2, Error 3.
    /// Reordering them changes any int conversion, and an unset value reads as Closed.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/")]
    public enum ControlState
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error,
    }

    /// <summary>
    /// Values are explicit, 0 to 4. default(CompareFirmwareResult) is Older, so an unset result
    /// reads as Older, not Unknown.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPower/")]
    public enum CompareFirmwareResult
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Older = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Same = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newer = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Different = 3,

        /// <summary>
        /// Unknown is 4 here, while PowerState.Unknown is 0, so the two Unknown members must not be
        /// compared by number.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
}
