/*
 * Declares the serializable enums used by the speech-synthesis device contract: error codes, loci
 * and responses, power reporting, notification and state, control state, health-check level and
 * firmware comparison result. All are bound to one XML namespace and serialize by member name, so
 * the names, not the numbers, are what must match on both ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.SpeechSynthesis.V1_4
{
    /// <summary>
    /// Same names and numbers as the ErrorCode enums in the other namespaces, yet a distinct CLR
    /// type, so moving a value between them needs an explicit cast or mapping.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum ErrorCode
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Claimed = 1,
        [EnumMember]
        NotClaimed = 2,
        [EnumMember]
        NoService = 3,
        [EnumMember]
        Disabled = 4,
        [EnumMember]
        Illegal = 5,
        [EnumMember]
        NoHardware = 6,
        [EnumMember]
        Offline = 7,
        [EnumMember]
        NoExist = 8,
        [EnumMember]
        Exists = 9,
        [EnumMember]
        Failure = 10,
        [EnumMember]
        Timeout = 11,
        [EnumMember]
        Busy = 12,
        [EnumMember]
        Extended = 13,
        [EnumMember]
        Deprecated = 14,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum ErrorLocus
    {
        [EnumMember]
        Input = 0,
        [EnumMember]
        InputData = 1,
        [EnumMember]
        Output = 2,
    }

    /// <summary>
    /// Only two members: Retry is 1 here, while in the three-member ErrorResponse enums 1 is
    /// ContinueInput, so an int cast between them turns Retry into ContinueInput.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum ErrorResponse
    {
        [EnumMember]
        Clear = 0,
        [EnumMember]
        Retry = 1,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// Unknown is 0, so a PowerState field that is never assigned reads as Unknown; Off, Offline
    /// and OffOffline are three separate members, so a test for one misses the others.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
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

    /// <summary>
    /// Closed is 0, so a ControlState that is never assigned reads as Closed.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum ControlState
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Busy = 2,
        [EnumMember]
        Error = 3,
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        Internal = 0,
        [EnumMember]
        External = 1,
        [EnumMember]
        Interactive = 2,
    }

    /// <summary>
    /// Unknown is 4, not 0, so a CompareFirmwareResult left at its default reads as Older rather
    /// than Unknown.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SpeechSynthesis/")]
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
