/*
 * Declares the WCF service contract for driving a line display over SOAP. Each interface method
 * becomes one request-reply operation, and its request and reply messages carry explicit action
 * URIs. Each action is the contract namespace plus the operation name, and the reply adds a
 * Response suffix. Every operation declares the same typed UposException fault, so a WCF client
 * can catch FaultException<UposException> for any call. All but three operations take a ConsumerID
 * string as their first parameter. The interface holds no state of its own: every value a caller
 * reads or writes travels as a separate request and reply.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.LineDisplay.V1_4
{
    /// <summary>
    /// The Namespace here sets the XML namespace of every message body and of the WSDL port type.
    /// Changing it breaks existing clients even though the explicit Action strings below would stay
    /// the same. No Name is given, so the contract is published under the interface name,
    /// LineDisplay. No SessionMode is set, so WCF's default applies: sessions are allowed but not
    /// required.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/")]
    public interface LineDisplay
    {
        /// <summary>
        /// Action and ReplyAction are spelled out rather than derived, so renaming this C# method
        /// does not change which action a request is dispatched by. The request wrapper element
        /// still takes the operation name, and parameter names such as ConsumerID and CurrentWindow
        /// become element names in the message body. Renaming a method or a parameter therefore
        /// changes the wire shape for existing clients. The same applies to every operation in this
        /// interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCurrentWindow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCurrentWindowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCurrentWindow(string ConsumerID, int CurrentWindow);

        /// <summary>
        /// Returns a bare int, so the reply has no way to mark a value as missing or invalid. Any
        /// error has to come back through the declared UposException fault rather than as a special
        /// return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorColumn", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorColumnResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCursorColumn(string ConsumerID);

        /// <summary>
        /// IsOneWay is not set, so this operation is request-reply even though it returns nothing.
        /// A synchronous caller waits for an empty reply, and a UposException fault reaches it the
        /// same way as for operations that return a value. The column travels as an xs:int: any
        /// signed 32-bit value, negatives included, passes the contract unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorColumn", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorColumnResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCursorColumn(string ConsumerID, int CursorColumn);

        /// <summary>
        /// Row and column are read by two separate operations. Reading a cursor position takes two
        /// round trips, and the two values are not read together in one message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorRow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorRowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCursorRow(string ConsumerID);

        /// <summary>
        /// Moving the cursor likewise takes two calls, SetCursorRow and SetCursorColumn, each with
        /// its own reply. If the first succeeds and the second returns a fault, nothing in this
        /// contract undoes the first change.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorRow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorRowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCursorRow(string ConsumerID, int CursorRow);

        /// <summary>
        /// CursorType is exchanged as a plain int rather than a named type. Deserialization
        /// therefore checks only that the value is an integer, and any int the caller sends is
        /// delivered.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCursorType(string ConsumerID);

        /// <summary>
        /// GetCapCursorType also returns an int, but the contract does not relate it to this
        /// setter. No check that a requested cursor type is supported happens at the contract
        /// level.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCursorType(string ConsumerID, int CursorType);

        /// <summary>
        /// The value maps to xs:boolean, so only true or false can be carried. There is no third
        /// state for unknown.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorUpdate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCursorUpdateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCursorUpdate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorUpdate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCursorUpdateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCursorUpdate(string ConsumerID, bool CursorUpdate);

        /// <summary>
        /// Returns a composite type instead of a primitive. What the client receives is whatever
        /// that type's serialization contract emits, so changing that type changes this reply for
        /// every client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCustomGlyphList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCustomGlyphListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        CustomGlyphList GetCustomGlyphList(string ConsumerID);

        /// <summary>
        /// Brightness is read here and written by the next operation. Both carry a plain int with
        /// no declared range.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceBrightness", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceBrightnessResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetDeviceBrightness(string ConsumerID);

        /// <summary>
        /// A value such as 150 or -1 is accepted by the contract and delivered as sent. No range
        /// check happens during deserialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDeviceBrightness", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDeviceBrightnessResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetDeviceBrightness(string ConsumerID, int DeviceBrightness);

        /// <summary>
        /// This value has a getter but no setter in the contract. The same is true of
        /// DeviceDescriptors, DeviceRows, DeviceWindows, GlyphHeight, GlyphWidth, MaximumX and
        /// MaximumY, so clients can only query all of these.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceColumns", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceColumnsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetDeviceColumns(string ConsumerID);

        /// <summary>
        /// Returns an int. SetDescriptor later takes a descriptor number as an int too, and the
        /// contract does not compare one with the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceDescriptors", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceDescriptorsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetDeviceDescriptors(string ConsumerID);

        /// <summary>
        /// GetDeviceRows and GetRows are distinct operations with distinct actions. Both take only
        /// ConsumerID and return int, so a client that calls the wrong one gets no compile-time or
        /// serialization error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceRows", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceRowsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetDeviceRows(string ConsumerID);

        /// <summary>
        /// Window numbers passed to SetCurrentWindow and RefreshWindow are plain ints. The contract
        /// never compares them with the value returned here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceWindows", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceWindowsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetDeviceWindows(string ConsumerID);

        /// <summary>
        /// Glyph height and width come from two separate calls. DefineGlyph sends only a byte
        /// array, so nothing in that message states the glyph's dimensions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetGlyphHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetGlyphHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetGlyphHeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetGlyphWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetGlyphWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetGlyphWidth(string ConsumerID);

        /// <summary>
        /// The wait is a signed int with no unit in the contract, so zero and negative values can
        /// be sent and returned.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetInterCharacterWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetInterCharacterWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetInterCharacterWait(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetInterCharacterWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetInterCharacterWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetInterCharacterWait(string ConsumerID, int InterCharacterWait);

        /// <summary>
        /// Character-set mapping is a boolean pair of getter and setter. Whether mapping is
        /// available at all is read separately through GetCapMapCharacterSet.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetMapCharacterSet(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet);

        /// <summary>
        /// Marquee format, type, repeat wait and unit wait are four separate settings, each with
        /// its own getter and setter. A client changing several of them sends one request per
        /// setting, and each can fail independently.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeFormat", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeFormatResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayMarqueeFormat GetMarqueeFormat(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeFormat", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeFormatResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetMarqueeFormat(string ConsumerID, DisplayMarqueeFormat MarqueeFormat);

        /// <summary>
        /// The repeat wait and the unit wait below are both ints with similar names. A caller that
        /// swaps them compiles and serializes without error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeRepeatWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeRepeatWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetMarqueeRepeatWait(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeRepeatWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeRepeatWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetMarqueeRepeatWait(string ConsumerID, int MarqueeRepeatWait);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayMarqueeType GetMarqueeType(string ConsumerID);

        /// <summary>
        /// The marquee type travels as its own named type rather than an int. Its wire form is set
        /// by that type's serialization rules, not by this interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetMarqueeType(string ConsumerID, DisplayMarqueeType MarqueeType);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeUnitWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMarqueeUnitWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetMarqueeUnitWait(string ConsumerID);

        /// <summary>
        /// Like the other waits, the unit wait has no unit or range in the contract, and a signed
        /// 32-bit value is passed through unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeUnitWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetMarqueeUnitWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetMarqueeUnitWait(string ConsumerID, int MarqueeUnitWait);

        /// <summary>
        /// MaximumX and MaximumY are separate read-only calls. A client that needs both makes two
        /// round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMaximumX", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMaximumXResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetMaximumX(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMaximumY", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetMaximumYResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetMaximumY(string ConsumerID);

        /// <summary>
        /// Rows and Columns are read-only here as well. The contract has no operation to set them
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetRows", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetRowsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetRows(string ConsumerID);

        /// <summary>
        /// The screen mode is an int, while the available modes come from GetScreenModeList as a
        /// separate type. The contract does not check a requested mode against that list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetScreenMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetScreenModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetScreenMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetScreenMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetScreenModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetScreenMode(string ConsumerID, int ScreenMode);

        /// <summary>
        /// Returns a composite list type. Clients read it in a separate call before any
        /// SetScreenMode, so the list and the setter are never exchanged in one message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetScreenModeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetScreenModeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayScreenModeList GetScreenModeList(string ConsumerID);

        /// <summary>
        /// Returns a named PowerReporting value rather than an int or bool. Like the other
        /// capability getters, it has no setter in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Both statistics capabilities are booleans read by separate calls. They have no setters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth itself returns nothing, so its text is only available through this separate
        /// call. Reading a health result takes two requests: CheckHealth, then this one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Answers for the ConsumerID passed in the request. As a separate call from Claim and
        /// Release, it reports the state at the moment of this call only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Enabling and disabling use one boolean setter. The state can be read back with
        /// GetDeviceEnabled, at the cost of a second round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is a boolean getter and setter pair. Event delivery itself happens only
        /// through PollForUPOSEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotify is set and read as a named PowerNotification value. The current power state
        /// is a different, read-only value returned by GetPowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a named ControlState value. It has no setter, so state changes only as a side
        /// effect of other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The two firmware capability getters return booleans. The operations they describe,
        /// CompareFirmwareVersion and UpdateFirmware, are separate calls further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and name getters return plain strings, and the two version getters
        /// return UposVersion. The serializer encodes a null string and an empty string
        /// differently, so clients can tell the two apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so the request carries no caller identity at all. The result is a
        /// plain string whose format the contract does not define.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address travels as a plain string. The contract neither parses nor
        /// validates it, so a malformed value is delivered as sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession take only ConsumerID. No operation here sets
        /// IsInitiating or IsTerminating, so the WCF runtime itself accepts these calls in any
        /// order, including a close before an open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes no target beyond ConsumerID. Clearing is a single request and reply with no data
        /// returned.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ClearText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ClearTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void ClearText(string ConsumerID);

        /// <summary>
        /// Data is an XML string inside the SOAP body. Characters that XML 1.0 forbids, such as
        /// most control codes below 0x20 other than tab, line feed and carriage return, cannot be
        /// carried in it. Attribute is a separate named-type argument rather than being encoded
        /// into the text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void DisplayText(string ConsumerID, string Data, DisplayTextMode Attribute);

        /// <summary>
        /// Row comes before Column, the reverse of the x-then-y order of the alignment arguments of
        /// DisplayBitmap. For example, DisplayTextAt(id, 3, 10, ...) targets row 3, column 10. Both
        /// are signed ints with no bound in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayTextAt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayTextAtResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void DisplayTextAt(string ConsumerID, int Row, int Column, string Data, DisplayTextMode Attribute);

        /// <summary>
        /// Units is a signed int, so zero and negative counts pass the contract as sent. The
        /// direction comes from a separate named-type argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ScrollText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ScrollTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void ScrollText(string ConsumerID, DisplayScrollText Direction, int Units);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ClearDescriptors", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ClearDescriptorsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void ClearDescriptors(string ConsumerID);

        /// <summary>
        /// The descriptor number is a plain int, and the attribute is a named type. The contract
        /// does not check the number against GetDeviceDescriptors.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDescriptor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetDescriptorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetDescriptor(string ConsumerID, int Descriptor, DisplaySetDescriptor Attribute);

        /// <summary>
        /// Six bare ints follow ConsumerID, so swapped arguments compile and serialize without
        /// complaint. The order is viewport row, viewport column, viewport height, viewport width,
        /// window height, window width. For example, (0, 0, 2, 20, 2, 40) gives a viewport of 2 by
        /// 20 at row 0, column 0 and a window of 2 by 40.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CreateWindow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CreateWindowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void CreateWindow(string ConsumerID, int ViewportRow, int ViewportColumn, int ViewportHeight, int ViewportWidth, int WindowHeight, int WindowWidth);

        /// <summary>
        /// DestroyWindow names no window, unlike RefreshWindow, so no window number is carried in
        /// this message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DestroyWindow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DestroyWindowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void DestroyWindow(string ConsumerID);

        /// <summary>
        /// RefreshWindow takes an explicit window number, whereas the current window is selected
        /// separately through SetCurrentWindow.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/RefreshWindow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/RefreshWindowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void RefreshWindow(string ConsumerID, int Window);

        /// <summary>
        /// The glyph bytes are sent base64-encoded inside the XML, about four characters for every
        /// three bytes: a 30-byte glyph becomes 40 characters. A null array and an empty array are
        /// encoded differently on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DefineGlyph", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DefineGlyphResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void DefineGlyph(string ConsumerID, int GlyphCode, byte[] Glyph);

        /// <summary>
        /// Returns an int rather than a char or string, so any character code up to the int range
        /// fits. Converting it to text is left to the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ReadCharacterAtCursor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ReadCharacterAtCursorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int ReadCharacterAtCursor(string ConsumerID);

        /// <summary>
        /// Only the file name string crosses the wire; no image bytes are part of this message.
        /// Width and the two alignments are plain ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DisplayBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void DisplayBitmap(string ConsumerID, string FileName, int Width, int AlignmentX, int AlignmentY);

        /// <summary>
        /// Takes the same name, width and alignment arguments as DisplayBitmap, plus a leading
        /// BitmapNumber int that the contract does not bound.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetBitmap(string ConsumerID, int BitmapNumber, string FileName, int Width, int AlignmentX, int AlignmentY);

        /// <summary>
        /// Level is a named HealthCheckLevel value. The operation returns nothing, so its outcome
        /// is read back with GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int with no unit in the contract, and it is separate from the binding's
        /// own WCF timeouts. If the reply takes longer than the client binding's send timeout, the
        /// client call fails with a TimeoutException, whatever value was passed here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is typed object, so the serializer writes its runtime type into the message. It can
        /// only do so for primitives or registered known types; any other type fails serialization
        /// on the sending side. No ref or out parameters are declared, so anything sent back must
        /// come inside the DirectIOData result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only ConsumerID and returns nothing. GetClaimed is the only way to observe
        /// the result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticsBuffer is passed by value. Changes the service makes to its copy never return
        /// to the caller, and nothing is returned here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The buffer is input only. The retrieved statistics come back only as the string result,
        /// whose format the contract does not define.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Same by-value buffer as the two operations above. Success is shown only by the absence
        /// of a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only the firmware file name is sent, not the firmware bytes. The comparison outcome is
        /// returned as a named CompareFirmwareResult value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Like CompareFirmwareVersion, this sends just the file name string. It returns nothing,
        /// so completion is signalled only by the reply arriving without a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// One of the three operations without a ConsumerID, so any caller can read this version
        /// without identifying itself in the request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The contract declares no CallbackContract, so the service has no channel for pushing
        /// events. Clients learn of events only by calling this operation again and again, and each
        /// call is a full request-reply exchange.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        LineDisplayEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply action ends in ResponseResponse because the reply suffix is appended to an
        /// operation name that already ends in Response. Clients and service must use that exact
        /// string for the reply to be matched.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, LineDisplayEventResponse Response);

        /// <summary>
        /// The blink capability is returned as a named DisplayBlink value. The related CapBlinkRate
        /// below is a separate boolean.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBlink", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBlinkResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayBlink GetCapBlink(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapBitmap(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBlinkRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBlinkRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapBlinkRate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBrightness", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapBrightnessResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapBrightness(string ConsumerID);

        /// <summary>
        /// The character-set capability is a named type, the current set is an int, and the list of
        /// sets is a third type. The contract does not tie these together.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        CharacterSetCapability GetCapCharacterSet(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCursorType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCursorTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCapCursorType(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCustomGlyph", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapCustomGlyphResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapCustomGlyph(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapDescriptors", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapDescriptorsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapDescriptors(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapHMarquee", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapHMarqueeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapHMarquee(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapICharWait", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapICharWaitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapICharWait(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapMapCharacterSet(string ConsumerID);

        /// <summary>
        /// CapReadBack and CapReverse return named types rather than booleans, unlike most
        /// capability getters in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapReadBack", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapReadBackResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayReadBack GetCapReadBack(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapReverse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapReverseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        DisplayReverse GetCapReverse(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapScreenMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapScreenModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapScreenMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapVMarquee", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCapVMarqueeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        bool GetCapVMarquee(string ConsumerID);

        /// <summary>
        /// The blink rate is a signed int with no unit or range in the contract. Whether it can be
        /// set at all is read separately through GetCapBlinkRate.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetBlinkRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetBlinkRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetBlinkRate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetBlinkRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetBlinkRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetBlinkRate(string ConsumerID, int BlinkRate);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCharacterSet(string ConsumerID);

        /// <summary>
        /// The character set is chosen by a plain int. The contract does not check it against the
        /// list returned by GetCharacterSetList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/SetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void SetCharacterSet(string ConsumerID, int CharacterSet);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCharacterSetList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCharacterSetListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        CharacterSetList GetCharacterSetList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetColumns", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetColumnsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetColumns(string ConsumerID);

        /// <summary>
        /// Returns the int last selected through SetCurrentWindow as the service reports it. The
        /// getter sits far from its setter in this interface, but the two form one pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCurrentWindow", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetCurrentWindowResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetCurrentWindow(string ConsumerID);

        /// <summary>
        /// One of three operations without a ConsumerID. It returns a string of the same type as
        /// the ConsumerID parameter used elsewhere, but nothing in the contract links the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int with no unit in the contract. Any relation to how often KeepAlive must be
        /// called is not expressed here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Carries nothing beyond ConsumerID and returns nothing. Because it is request-reply, a
        /// fault still comes back to the caller, and the caller waits for the reply before
        /// continuing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/LineDisplay/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
