/*
 * Translates values between two parallel enumeration families and prepares display text for legacy
 * service objects. The static Convert table pairs every listed POS for .NET enumeration value with
 * the same-named value of the UnifiedPOS LineDisplay V1_4 contract, and also holds the reverse
 * pairs. Because keys and values are typed as Enum, one dictionary serves both directions and
 * every enumeration type. Callers look a value up and cast the result back to the enumeration type
 * they expect. The text helpers are separate: AddStringBackSlash doubles backslashes, and the two
 * ReplaceTailByte overloads append a terminating zero for legacy service objects when one is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorteRo.Common;

namespace TorteRo.LineDisplay
{
    public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay, IDisposable
    {
        // Converts the enumerations of POS for .NET to those of the contract and back.
        protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
            // Convert PowerReporting
            { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.LineDisplay.V1_4.PowerReporting.None },
            { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.LineDisplay.V1_4.PowerReporting.Standard },
            { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.LineDisplay.V1_4.PowerReporting.Advanced },
            { UnifiedPOS.LineDisplay.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
            { UnifiedPOS.LineDisplay.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
            { UnifiedPOS.LineDisplay.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },

            // Convert PowerNotification
            { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.LineDisplay.V1_4.PowerNotification.Disabled },
            { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.LineDisplay.V1_4.PowerNotification.Enabled },
            { UnifiedPOS.LineDisplay.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
            { UnifiedPOS.LineDisplay.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },

            // Convert PowerState
            { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.LineDisplay.V1_4.PowerState.Unknown },
            { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.LineDisplay.V1_4.PowerState.Online },
            { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.LineDisplay.V1_4.PowerState.Off },
            { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.LineDisplay.V1_4.PowerState.Offline },
            { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.LineDisplay.V1_4.PowerState.OffOffline },
            { UnifiedPOS.LineDisplay.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },
            { UnifiedPOS.LineDisplay.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
            { UnifiedPOS.LineDisplay.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
            { UnifiedPOS.LineDisplay.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
            { UnifiedPOS.LineDisplay.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },

            // Convert ControlState
            { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.LineDisplay.V1_4.ControlState.Closed },
            { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.LineDisplay.V1_4.ControlState.Idle },
            { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.LineDisplay.V1_4.ControlState.Busy },
            { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.LineDisplay.V1_4.ControlState.Error },
            { UnifiedPOS.LineDisplay.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
            { UnifiedPOS.LineDisplay.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },
            { UnifiedPOS.LineDisplay.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
            { UnifiedPOS.LineDisplay.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },

            // Convert HealthCheckLevel
            { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.Internal },
            { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.External },
            { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.Interactive },
            { UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
            { UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
            { UnifiedPOS.LineDisplay.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },

            // Convert CompareFirmwareResult
            { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Older },
            { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Same },
            { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Newer },
            { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Different },
            { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Unknown },
            { UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
            { UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
            { UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
            { UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
            { UnifiedPOS.LineDisplay.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },

            // Convert ErrorCode
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.LineDisplay.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Timeout },
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.LineDisplay.V1_4.ErrorCode.Deprecated },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.LineDisplay.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },

            // Convert CharacterSetCapability
            { Microsoft.PointOfService.CharacterSetCapability.Numeric, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Numeric },
            { Microsoft.PointOfService.CharacterSetCapability.Alpha, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Alpha },
            { Microsoft.PointOfService.CharacterSetCapability.Ascii, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Ascii },
            { Microsoft.PointOfService.CharacterSetCapability.Kana, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Kana },
            { Microsoft.PointOfService.CharacterSetCapability.Kanji, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Kanji },
            { Microsoft.PointOfService.CharacterSetCapability.Unicode, UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Unicode },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Numeric, Microsoft.PointOfService.CharacterSetCapability.Numeric },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Alpha, Microsoft.PointOfService.CharacterSetCapability.Alpha },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Ascii, Microsoft.PointOfService.CharacterSetCapability.Ascii },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Kana, Microsoft.PointOfService.CharacterSetCapability.Kana },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Kanji, Microsoft.PointOfService.CharacterSetCapability.Kanji },
            { UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability.Unicode, Microsoft.PointOfService.CharacterSetCapability.Unicode },

            // Convert DisplayBlink
            { Microsoft.PointOfService.DisplayBlink.None, UnifiedPOS.LineDisplay.V1_4.DisplayBlink.None },
            { Microsoft.PointOfService.DisplayBlink.All, UnifiedPOS.LineDisplay.V1_4.DisplayBlink.All },
            { Microsoft.PointOfService.DisplayBlink.Each, UnifiedPOS.LineDisplay.V1_4.DisplayBlink.Each },
            { UnifiedPOS.LineDisplay.V1_4.DisplayBlink.None, Microsoft.PointOfService.DisplayBlink.None },
            { UnifiedPOS.LineDisplay.V1_4.DisplayBlink.All, Microsoft.PointOfService.DisplayBlink.All },
            { UnifiedPOS.LineDisplay.V1_4.DisplayBlink.Each, Microsoft.PointOfService.DisplayBlink.Each },

            // Convert DisplayReadBack
            { Microsoft.PointOfService.DisplayReadBack.None, UnifiedPOS.LineDisplay.V1_4.DisplayReadBack.None },
            { Microsoft.PointOfService.DisplayReadBack.Single, UnifiedPOS.LineDisplay.V1_4.DisplayReadBack.Single },
            { UnifiedPOS.LineDisplay.V1_4.DisplayReadBack.None, Microsoft.PointOfService.DisplayReadBack.None },
            { UnifiedPOS.LineDisplay.V1_4.DisplayReadBack.Single, Microsoft.PointOfService.DisplayReadBack.Single },

            // Convert DisplayReverse
            { Microsoft.PointOfService.DisplayReverse.None, UnifiedPOS.LineDisplay.V1_4.DisplayReverse.None },
            { Microsoft.PointOfService.DisplayReverse.All, UnifiedPOS.LineDisplay.V1_4.DisplayReverse.All },
            { Microsoft.PointOfService.DisplayReverse.Each, UnifiedPOS.LineDisplay.V1_4.DisplayReverse.Each },
            { UnifiedPOS.LineDisplay.V1_4.DisplayReverse.None, Microsoft.PointOfService.DisplayReverse.None },
            { UnifiedPOS.LineDisplay.V1_4.DisplayReverse.All, Microsoft.PointOfService.DisplayReverse.All },
            { UnifiedPOS.LineDisplay.V1_4.DisplayReverse.Each, Microsoft.PointOfService.DisplayReverse.Each },

            // Convert DisplayMarqueeFormat
            { Microsoft.PointOfService.DisplayMarqueeFormat.Walk, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat.Walk },
            { Microsoft.PointOfService.DisplayMarqueeFormat.Place, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat.Place },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat.Walk, Microsoft.PointOfService.DisplayMarqueeFormat.Walk },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat.Place, Microsoft.PointOfService.DisplayMarqueeFormat.Place },

            // Convert DisplayMarqueeType
            { Microsoft.PointOfService.DisplayMarqueeType.None, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.None },
            { Microsoft.PointOfService.DisplayMarqueeType.Up, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Up },
            { Microsoft.PointOfService.DisplayMarqueeType.Down, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Down },
            { Microsoft.PointOfService.DisplayMarqueeType.Left, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Left },
            { Microsoft.PointOfService.DisplayMarqueeType.Right, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Right },
            { Microsoft.PointOfService.DisplayMarqueeType.Init, UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Init },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.None, Microsoft.PointOfService.DisplayMarqueeType.None },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Up, Microsoft.PointOfService.DisplayMarqueeType.Up },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Down, Microsoft.PointOfService.DisplayMarqueeType.Down },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Left, Microsoft.PointOfService.DisplayMarqueeType.Left },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Right, Microsoft.PointOfService.DisplayMarqueeType.Right },
            { UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeType.Init, Microsoft.PointOfService.DisplayMarqueeType.Init },

            // Convert DisplayTextMode
            { Microsoft.PointOfService.DisplayTextMode.Normal, UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Normal },
            { Microsoft.PointOfService.DisplayTextMode.Blink, UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Blink },
            { Microsoft.PointOfService.DisplayTextMode.Reverse, UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Reverse },
            { Microsoft.PointOfService.DisplayTextMode.BlinkReverse, UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.BlinkReverse },
            { UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Normal, Microsoft.PointOfService.DisplayTextMode.Normal },
            { UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Blink, Microsoft.PointOfService.DisplayTextMode.Blink },
            { UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.Reverse, Microsoft.PointOfService.DisplayTextMode.Reverse },
            { UnifiedPOS.LineDisplay.V1_4.DisplayTextMode.BlinkReverse, Microsoft.PointOfService.DisplayTextMode.BlinkReverse },

            // Convert DisplayScrollText
            { Microsoft.PointOfService.DisplayScrollText.Up, UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Up },
            { Microsoft.PointOfService.DisplayScrollText.Down, UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Down },
            { Microsoft.PointOfService.DisplayScrollText.Left, UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Left },
            { Microsoft.PointOfService.DisplayScrollText.Right, UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Right },
            { UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Up, Microsoft.PointOfService.DisplayScrollText.Up },
            { UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Down, Microsoft.PointOfService.DisplayScrollText.Down },
            { UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Left, Microsoft.PointOfService.DisplayScrollText.Left },
            { UnifiedPOS.LineDisplay.V1_4.DisplayScrollText.Right, Microsoft.PointOfService.DisplayScrollText.Right },

            // Convert DisplaySetDescriptor
            { Microsoft.PointOfService.DisplaySetDescriptor.Off, UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.Off },
            { Microsoft.PointOfService.DisplaySetDescriptor.On, UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.On },
            { Microsoft.PointOfService.DisplaySetDescriptor.Blink, UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.Blink },
            { UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.Off, Microsoft.PointOfService.DisplaySetDescriptor.Off },
            { UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.On, Microsoft.PointOfService.DisplaySetDescriptor.On },
            { UnifiedPOS.LineDisplay.V1_4.DisplaySetDescriptor.Blink, Microsoft.PointOfService.DisplaySetDescriptor.Blink },
        };

        /// <summary>
        /// Doubles each backslash of the text, so that a device that reads backslash escapes shows
        /// it as one backslash.
        /// </summary>
        protected virtual string AddStringBackSlash(string data)
        {
            // Null passes through as null instead of throwing, and an empty string comes back
            // empty. String.Replace scans left to right and does not rescan the text it inserts,
            // so each backslash becomes exactly two. For example, a path with one backslash
            // between "C:" and "x" comes back with two there, and text that already has two
            // adjacent backslashes comes back with four. Applying this helper twice to the same
            // text therefore quadruples every backslash, so it must run once per string on its way
            // to the device. Other characters and the string length apart from the added
            // backslashes stay unchanged.
            return data == null ? null : data.Replace("\\", "\\\\");
        }

        /// <summary>
        /// A legacy service object needs the 0x00 at the tail that the conversion from a .NET
        /// string drops: it is added when missing. Other service objects get the bytes unchanged.
        /// </summary>
        protected virtual byte[] ReplaceTailByte(bool isLegacySO, bool codePageConversion, byte[] data)
        {
            // Three cases return the input untouched: a service object that is not legacy, a null
            // array, and an array whose last byte is already 0. The last case makes the method
            // idempotent, so calling it again on its own output adds no second zero. The Length >
            // 0 test must come before the index read; && short-circuits, so an empty array never
            // reaches data[data.Length - 1] and cannot raise IndexOutOfRangeException. An empty
            // array from a legacy service object fails the whole condition and falls through, so
            // it comes back as a one-byte array holding just 0. A zero earlier in the array does
            // not count; only the final position is inspected.
            if (!isLegacySO || data == null || (data.Length > 0 && data[data.Length - 1] == 0))
            {
                // The caller gets back the very same array instance, not a copy. Writing into the
                // returned array therefore also changes the array that was passed in. Only the
                // path below allocates a new array.
                return data;
            }
            // Concat followed by ToArray builds a new array one byte longer than the input and
            // leaves the input array unmodified. For example, the bytes 0x41, 0x42 give 0x41,
            // 0x42, 0x00 with Length 3. An empty input gives a single 0x00 with Length 1. Only one
            // zero is ever added per call.
            return data.Concat(new byte[] { 0 }).ToArray();
        }

        /// <summary>The same for a string: a legacy service object gets a tail '\0' when it is missing.</summary>
        protected virtual string ReplaceTailByte(bool isLegacySO, bool codePageConversion, string data)
        {
            // The string overload follows the same rules as the byte-array overload. A caller that
            // is not a legacy service object, or that passes null, gets the argument back
            // unchanged, and null is never turned into "\0". Text already ending in the '\0'
            // character is also left alone, so repeated calls stay idempotent and never stack
            // terminators. An empty string does not end with "\0", so for a legacy service object
            // it falls through and becomes a one-character string.
            if (!isLegacySO || data == null || data.EndsWith("\0"))
            {
                // Strings are immutable, so handing back the same reference carries none of the
                // aliasing concern the array overload has. Callers can keep using both the
                // argument and the result freely.
                return data;
            }
            // Concatenation produces a new string one character longer than the input. For
            // example, "AB" becomes "AB\0" with Length 3, and "" becomes "\0" with Length 1. A
            // '\0' appearing earlier in the text is not treated as a terminator, so "A\0B" still
            // gets one appended and becomes "A\0B\0". Only the final character position decides
            // whether anything is added.
            return data + "\0";
        }
    }
}
