/*
 * Defines the data contracts used by the printer service: version and fault records, the event and
 * event-response envelopes, geometry and list types, and enums for the modes and states that the
 * operations take or return. All of them share one XML namespace, so the serialized element names
 * come straight from the class and property names here. The classes are plain mutable property
 * bags with no validation. Every enum value carries EnumMember, so values travel as member names
 * rather than as integers. The collection types subclass List<T> and use CollectionDataContract to
 * rename each item element.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.POSPrinter.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class UposVersion
    {
        /// <summary>
        /// No Order is set on these members, so the serializer writes them alphabetically as Build,
        /// Major, Minor rather than in declaration order. Renaming one changes both its element
        /// name and its position.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class UposException
    {
        /// <summary>
        /// This class is the typed fault detail for every printer operation. An unset ErrorCode is
        /// 0, which is Closed, so a fault built without assigning it reads as Closed rather than as
        /// missing.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        /// <summary>
        /// This is a plain int with no enum, so any value passes through unchanged. Nothing in this
        /// type ties it to the ErrorCode value.
        /// </summary>
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class DirectIOData
    {
        /// <summary>
        /// It has the same shape as DirectIOData in the power-events namespace, but it is a
        /// separate type in a separate XML namespace, so one cannot be deserialized as the other.
        /// </summary>
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is declared as object, so the serializer writes the runtime type along with the
        /// value. A type the serializer does not already know fails at serialization unless it is
        /// registered as a known type.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class Statistic
    {
        /// <summary>
        /// Name and Value are both strings, so a numeric statistic crosses the wire as text and the
        /// receiver has to parse it.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class POSPrinterEvent
    {
        /// <summary>
        /// Each of the four members is a reference that may be null. Nothing here forces exactly
        /// one of them to be set, so a reader has to test each one.
        /// </summary>
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public ErrorEvent ErrorEvent { get; set; }
        [DataMember]
        public OutputCompleteEvent OutputCompleteEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class POSPrinterEventResponse
    {
        /// <summary>
        /// Mirrors POSPrinterEvent member for member, pairing each event class with its response
        /// class under the same property name.
        /// </summary>
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember]
        public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class DirectIOEvent
    {
        /// <summary>
        /// Source, EventID and TimeStamp recur on all four event classes. There is no shared base
        /// class, so a change to one of them must be copied to the others by hand.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// DateTime is serialized together with its Kind. A Utc or Local value keeps a zone marker
        /// on the wire, while an Unspecified value does not.
        /// </summary>
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class DirectIOEventResponse
    {
        /// <summary>
        /// EventID has the same name and type as the field on DirectIOEvent. The nested
        /// DirectIOData is a reference and may be null.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class ErrorEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
        /// <summary>
        /// When these are left unset, ErrorLocus reads as Input and ErrorResponse reads as Clear,
        /// because each of those members is 0.
        /// </summary>
        [DataMember]
        public ErrorLocus ErrorLocus { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class ErrorEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
        /// <summary>
        /// If this element is absent from a message, the field keeps its zero value, which is
        /// Clear.
        /// </summary>
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class OutputCompleteEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// OutputID is the only field beyond the common three. Its type is int, the same as the
        /// value returned by GetOutputID on the service.
        /// </summary>
        [DataMember]
        public int OutputID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class OutputCompleteEventResponse
    {
        /// <summary>
        /// EventID is the only member, so this response identifies an event and carries nothing
        /// else.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class StatusUpdateEvent
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Status is a raw int, not one of the enums below, so it serializes as a number and is not
        /// checked against any list of values.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class StatusUpdateEventResponse
    {
        [DataMember]
        public int EventID { get; set; }
    }

    /// <summary>
    /// The values run from 0 to 14 without gaps. Because EnumMember keeps the default names,
    /// members travel as names: renaming one breaks peers, while changing a number affects only
    /// in-process casts. A value outside these members, such as (ErrorCode)99, throws when it is
    /// serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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

    /// <summary>
    /// There are only three members. Casting any other int to ErrorLocus compiles, but the result
    /// cannot be serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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
    /// Clear is 0, so an ErrorResponse that was never assigned reads as Clear.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum ErrorResponse
    {
        [EnumMember]
        Clear = 0,
        [EnumMember]
        ContinueInput = 1,
        [EnumMember]
        Retry = 2,
    }

    /// <summary>
    /// GetCapPowerReporting returns this enum. None is 0, so it is also the value of an unassigned
    /// field.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    /// <summary>
    /// GetPowerNotify and SetPowerNotify use this enum, so both directions send one of these two
    /// names.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// Names such as Disabled, Offline and Unknown appear in several enums here. Each is scoped to
    /// its own enum, so ErrorCode.Offline and PowerState.Offline are distinct values with different
    /// numbers, 7 and 3.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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
    /// Closed is 0, so a ControlState that was never assigned reads as Closed, the same default as
    /// ErrorCode.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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

    /// <summary>
    /// CheckHealth takes this as its Level argument. Internal is the 0 member, so it is the value
    /// when the argument is left unset.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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
    /// CompareFirmwareVersion returns this enum. Different and Unknown sit above Newer, so a
    /// numeric test such as result &gt; Same counts them together with Newer.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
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

    [CollectionDataContract(ItemName = "CharacterSet", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class CharacterSetList : List<int>
    {
    }

    [CollectionDataContract(ItemName = "FontTypeface", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class FontTypefaceList : List<string>
    {
    }

    [CollectionDataContract(ItemName = "LineChars", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class LineCharsList : List<int>
    {
    }

    [CollectionDataContract(ItemName = "Rotation", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class RotationList : List<Rotation>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class Point
    {
        /// <summary>
        /// This type is returned on its own by GetPageModeArea and is also the element type of
        /// PositionList. X and Y are unbounded ints.
        /// </summary>
        [DataMember]
        public int X { get; set; }
        [DataMember]
        public int Y { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class Rectangle
    {
        /// <summary>
        /// Width and Height are not checked, so zero or negative sizes serialize as they are.
        /// </summary>
        [DataMember]
        public int X { get; set; }
        [DataMember]
        public int Y { get; set; }
        [DataMember]
        public int Width { get; set; }
        [DataMember]
        public int Height { get; set; }
    }

    [CollectionDataContract(ItemName = "Position", Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public partial class PositionList : List<Point>
    {
    }

    /// <summary>
    /// PrintBarCode takes this as its TextPosition argument. None is 0.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum BarCodeTextPosition
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Above = 1,
        [EnumMember]
        Below = 2,
    }

    /// <summary>
    /// Names the format of the byte array passed to PrintMemoryBitmap. The enum does not inspect
    /// the bytes, so a mismatch between the named format and the data is not caught here.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum BitmapType
    {
        [EnumMember]
        Bmp = 0,
        [EnumMember]
        Jpeg = 1,
        [EnumMember]
        Gif = 2,
    }

    /// <summary>
    /// GetCapCharacterSet returns this fixed five-name enum, whereas the character set used by
    /// GetCharacterSet and SetCharacterSet is an int.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum CharacterSetCapability
    {
        [EnumMember]
        Alpha = 0,
        [EnumMember]
        Ascii = 1,
        [EnumMember]
        Kana = 2,
        [EnumMember]
        Kanji = 3,
        [EnumMember]
        Unicode = 4,
    }

    /// <summary>
    /// GetMapMode and SetMapMode read and write this enum. Dots is 0, so it is the default.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum MapMode
    {
        [EnumMember]
        Dots = 0,
        [EnumMember]
        Twips = 1,
        [EnumMember]
        English = 2,
        [EnumMember]
        Metric = 3,
    }

    /// <summary>
    /// PageModePrint takes this as its Control argument. PageMode is 0 and Normal is 2.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PageModePrintControl
    {
        [EnumMember]
        PageMode = 0,
        [EnumMember]
        PrintSave = 1,
        [EnumMember]
        Normal = 2,
        [EnumMember]
        Cancel = 3,
    }

    /// <summary>
    /// Four directions numbered 0 to 3. The page-mode print direction getter returns this enum and
    /// the setter takes it.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PageModePrintDirection
    {
        [EnumMember]
        LeftToRight = 0,
        [EnumMember]
        BottomToTop = 1,
        [EnumMember]
        RightToLeft = 2,
        [EnumMember]
        TopToBottom = 3,
    }

    /// <summary>
    /// It has the same two names and numbers as PowerNotification but is a distinct type, so one
    /// cannot be passed where the other is expected without a cast.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterCartridgeNotify
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// Unknown is 0 and OK is 5, so a cartridge state that was never assigned reads as Unknown.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterCartridgeStates
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Removed = 1,
        [EnumMember]
        Empty = 2,
        [EnumMember]
        NearEnd = 3,
        [EnumMember]
        Cleaning = 4,
        [EnumMember]
        OK = 5,
    }

    /// <summary>
    /// GetErrorLevel returns this enum. None is 0.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterErrorLevel
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Recoverable = 1,
        [EnumMember]
        Fatal = 2,
    }

    /// <summary>
    /// DrawRuledLine takes this as LineStyle, while that operation's line direction, width and
    /// colour remain ints.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterLineStyle
    {
        [EnumMember]
        SingleSolid = 0,
        [EnumMember]
        DoubleSolid = 1,
        [EnumMember]
        Broken = 2,
        [EnumMember]
        Chain = 3,
    }

    /// <summary>
    /// SetLogo takes this as its Location argument. Top is 0.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterLogoLocation
    {
        [EnumMember]
        Top = 0,
        [EnumMember]
        Bottom = 1,
    }

    /// <summary>
    /// GetSlpPrintSide returns this enum and ChangePrintSide takes it. Unknown is 0.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterSide
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Side1 = 1,
        [EnumMember]
        Side2 = 2,
        [EnumMember]
        Opposite = 3,
    }

    /// <summary>
    /// Taken by the Print operations, RotatePrint, SetBitmap, TransactionPrint, ValidateData and
    /// DrawRuledLine, and returned by GetErrorStation and GetPageModeStation. Journal is 0, so an
    /// omitted station value means Journal rather than an error.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterStation
    {
        [EnumMember]
        Journal = 0,
        [EnumMember]
        Receipt = 1,
        [EnumMember]
        Slip = 2,
        [EnumMember]
        TwoReceiptJournal = 3,
        [EnumMember]
        TwoSlipJournal = 4,
        [EnumMember]
        TwoReceiptSlip = 5,
    }

    /// <summary>
    /// TransactionPrint takes this as Control. Here Transaction is 0 and Normal is 1, whereas in
    /// PageModePrintControl Normal is 2.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum PrinterTransactionControl
    {
        [EnumMember]
        Transaction = 0,
        [EnumMember]
        Normal = 1,
    }

    /// <summary>
    /// This is the element type of RotationList and the type used by GetRotateSpecial and
    /// SetRotateSpecial. RotatePrint takes an int instead, so its value crosses the wire as a
    /// number rather than one of these names.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public enum Rotation
    {
        [EnumMember]
        Normal = 0,
        [EnumMember]
        Right90 = 1,
        [EnumMember]
        Left90 = 2,
        [EnumMember]
        Rotate180 = 3,
    }
}
