/*
 * Declares the WCF service contract for a printer device. Its operations cover sessions and device
 * opening, claiming, printing, page-mode layout, statistics, firmware, events, and a long run of
 * property getters and setters. Every operation is request-reply, with a SOAP action built from
 * its name and a reply action that appends Response, and every one lists UposException as its
 * typed fault detail. All operations except GetWSPOSVersion, GetEncryptedClaimedConsumerID and
 * GenerateConsumerID take a ConsumerID string as the first argument, and this is the only caller
 * identity the contract carries. Events move by polling: PollForUPOSEvent returns a
 * POSPrinterEvent, and SetEventResponse sends a POSPrinterEventResponse back.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.POSPrinter.V1_4
{
    /// <summary>
    /// The contract sets only its XML namespace. WCF therefore takes the contract name from the
    /// interface name POSPrinter and leaves SessionMode at its default.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/")]
    public interface POSPrinter
    {
        /// <summary>
        /// The bitmap travels inside the message as a byte array, unlike PrintBitmap, which passes
        /// only a FileName, so large images count against the binding's message size limits. The
        /// BitmapType argument names the format, and its parameter is spelled type in lower case.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintMemoryBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintMemoryBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintMemoryBitmap(string ConsumerID, PrinterStation Station, byte[] Data, BitmapType type, int Width, int Alignment);

        /// <summary>
        /// Takes only ConsumerID, so it cannot target a single station. A UposException fault is
        /// the only declared way for it to report a refusal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// This call returns nothing. GetCheckHealthText is the separate string getter in this
        /// contract that bears the matching name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, and the contract does not fix its unit. The client's own WCF
        /// send timeout still limits how long this call can block.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are ints and Obj is object, so any custom Obj type must be known to the
        /// serializer on both sides. Results come back in the returned DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// This is the counterpart of Claim. It takes no timeout, and GetClaimed is the getter that
        /// reads the claimed flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList. For reset and update, that list is
        /// the whole input and is sent as repeated Statistic elements.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This is the only statistics call that returns a result, and the result is a single
        /// string rather than a StatisticList. A list goes in, but no list comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Each Statistic carries Name and Value as strings, so a numeric update has to be
        /// formatted as text before it is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only the file name string crosses the wire, not the file contents, so the name has to be
        /// resolvable on the service side. The answer is one CompareFirmwareResult name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes the same FirmwareFileName argument as CompareFirmwareVersion and returns nothing,
        /// so success is signalled only by the absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This is one of the three operations without a ConsumerID, so the contract allows calling
        /// it without a consumer identity. It returns a UposVersion of three ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The returned POSPrinterEvent has four members, and each may be null, so the caller has
        /// to test every one. Answers go back through SetEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        POSPrinterEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The operation name already ends in Response, so appending Response gives the reply
        /// action SetEventResponseResponse. This follows the same rule as every other operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, POSPrinterEventResponse Response);

        /// <summary>
        /// Each GetCapRec getter returns one receipt-station capability as a bool or an int and
        /// takes nothing beyond ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRec2Color", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRec2ColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRec2Color(string ConsumerID);

        /// <summary>
        /// A false reply and a fault are different outcomes. On a WCF client, the fault arrives as
        /// FaultException&lt;UposException&gt; instead of a return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBarCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBarCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecBarCode(string ConsumerID);

        /// <summary>
        /// This is a bool capability for bitmaps on the receipt station. The bitmap operations
        /// themselves take the station as a PrinterStation argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecBitmap(string ConsumerID);

        /// <summary>
        /// Bold, Dhigh, Dwide, DwideDhigh, Italic and Underline form a set of style capabilities
        /// that repeats for the slip and journal stations under the same suffixes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecBoldResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecBold(string ConsumerID);

        /// <summary>
        /// Dhigh and Dwide are separate calls from DwideDhigh, so a caller that checks the combined
        /// style needs that third call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecDhigh(string ConsumerID);

        /// <summary>
        /// This is a separate request from GetCapRecDhigh, even though the reply is the same bool
        /// type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDwide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDwideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecDwide(string ConsumerID);

        /// <summary>
        /// The combined style has its own action. Its name is not built from the two single-style
        /// operations at runtime.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDwideDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecDwideDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecDwideDhigh(string ConsumerID);

        /// <summary>
        /// A capability read whose name pairs it with GetRecEmpty, the separate getter for the
        /// receipt empty flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecEmptySensor(string ConsumerID);

        /// <summary>
        /// It has the same bool shape as the other style capabilities. No operation in this
        /// contract sets a capability, so all of them are read-only over the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecItalic", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecItalicResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecItalic(string ConsumerID);

        /// <summary>
        /// Left90, Right90 and Rotate180 match the Rotation enum members of the same names. Each
        /// one is read through its own bool call rather than as a RotationList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecLeft90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecLeft90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecLeft90(string ConsumerID);

        /// <summary>
        /// Its name pairs it with GetRecNearEnd, the getter for the near-end flag. Both return
        /// bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecNearEndSensor(string ConsumerID);

        /// <summary>
        /// A bool capability that shares its name with CutPaper. CutPaper takes an int Percentage
        /// and has no station argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPapercut", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPapercutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecPapercut(string ConsumerID);

        /// <summary>
        /// Right90 is value 1 in the Rotation enum, but here it travels only as part of an
        /// operation name, and the reply is a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRight90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRight90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecRight90(string ConsumerID);

        /// <summary>
        /// Rotate180 is Rotation value 3. As with the other rotation capabilities, only a bool
        /// comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRotate180", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRotate180Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecRotate180(string ConsumerID);

        /// <summary>
        /// This capability exists for the receipt station only; the contract has no journal or slip
        /// getter with the Stamp suffix.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecStamp", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecStampResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecStamp(string ConsumerID);

        /// <summary>
        /// This is the last of the receipt style flags. The slip and journal versions use the same
        /// Underline suffix.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecUnderline", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecUnderlineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecUnderline(string ConsumerID);

        /// <summary>
        /// It returns an int rather than a bool, so it can carry more than yes or no. The contract
        /// gives no names to its values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecCartridgeSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecCartridgeSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapRecCartridgeSensor(string ConsumerID);

        /// <summary>
        /// It returns an int, like the cartridge sensor. GetCapRec2Color is the separate bool read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapRecColor(string ConsumerID);

        /// <summary>
        /// An int capability that shares its name with MarkFeed, whose Type argument is also an
        /// int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecMarkFeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecMarkFeedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapRecMarkFeed(string ConsumerID);

        /// <summary>
        /// This begins the slip capability block. GetCapRecPresent and GetCapJrnPresent are the
        /// matching reads for the other stations and appear later in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapSlpPresent(string ConsumerID);

        /// <summary>
        /// This capability exists for the slip only; there is no receipt or journal counterpart in
        /// this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpFullslip", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpFullslipResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapSlpFullslip(string ConsumerID);

        /// <summary>
        /// This bool read matches GetCapRec2Color and GetCapJrn2Color. The int read for slip colour
        /// is GetCapSlpColor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlp2Color", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlp2ColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapSlp2Color(string ConsumerID);

        /// <summary>
        /// A bool read for the slip station. Bar code data itself is sent only through
        /// PrintBarCode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBarCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBarCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapSlpBarCode(string ConsumerID);

        /// <summary>
        /// Declared with Boolean rather than bool. The two names refer to the same type, so neither
        /// the contract nor its generated metadata changes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpBitmap(string ConsumerID);

        /// <summary>
        /// A style flag for the slip station, read the same way as GetCapRecBold and GetCapJrnBold.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBoldResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpBold(string ConsumerID);

        /// <summary>
        /// A read-only style flag; no operation in the contract lets a consumer change it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpDhigh(string ConsumerID);

        /// <summary>
        /// It has the same reply shape as GetCapSlpDhigh and differs only in its action name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDwide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDwideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpDwide(string ConsumerID);

        /// <summary>
        /// The combined style is read as its own call, so a caller that needs both single flags and
        /// the combination makes three round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDwideDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpDwideDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpDwideDhigh(string ConsumerID);

        /// <summary>
        /// Its name pairs it with GetSlpEmpty, the separate getter for the slip empty flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpEmptySensor(string ConsumerID);

        /// <summary>
        /// A bool capability that takes no slip-specific argument beyond ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpItalic", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpItalicResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpItalic(string ConsumerID);

        /// <summary>
        /// The slip rotation capabilities mirror the receipt ones: Left90, Right90 and Rotate180
        /// are separate bool reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpLeft90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpLeft90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpLeft90(string ConsumerID);

        /// <summary>
        /// Its name pairs it with GetSlpNearEnd and with GetSlpLinesNearEndToEnd, which returns an
        /// int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpNearEndSensor(string ConsumerID);

        /// <summary>
        /// A bool reply. The slip bitmap and bar code rotation lists are fetched separately as
        /// RotationList values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRight90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRight90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpRight90(string ConsumerID);

        /// <summary>
        /// A bool reply with the same shape as the receipt Rotate180 read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRotate180", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRotate180Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpRotate180(string ConsumerID);

        /// <summary>
        /// This is the last slip style flag. The journal style flags use the same suffixes near the
        /// end of the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpUnderline", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpUnderlineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpUnderline(string ConsumerID);

        /// <summary>
        /// A bool read about printing on both sides of the slip. GetSlpPrintSide and
        /// ChangePrintSide use the PrinterSide enum for the side itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBothSidesPrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpBothSidesPrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCapSlpBothSidesPrint(string ConsumerID);

        /// <summary>
        /// Declared as Int32, the same type as int. The contract gives no names to its values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpCartridgeSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpCartridgeSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetCapSlpCartridgeSensor(string ConsumerID);

        /// <summary>
        /// An Int32 colour capability for the slip, the int counterpart of the bool
        /// GetCapSlp2Color.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetCapSlpColor(string ConsumerID);

        /// <summary>
        /// The get and set pairs from here on share one shape. The getter takes ConsumerID and
        /// returns the value; the setter takes ConsumerID plus a parameter named after the property
        /// and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetAsyncMode(string ConsumerID);

        /// <summary>
        /// This returns void, so a rejected value can only come back as a UposException fault.
        /// Calling GetAsyncMode afterwards is the only way in this contract to see the stored
        /// value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, Boolean AsyncMode);

        /// <summary>
        /// It returns the PrinterCartridgeNotify enum rather than a bool, so the value travels as
        /// the name Disabled or Enabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCartridgeNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCartridgeNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterCartridgeNotify GetCartridgeNotify(string ConsumerID);

        /// <summary>
        /// An int cast to PrinterCartridgeNotify outside its two members cannot be serialized, so
        /// the call fails on the client before the message is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetCartridgeNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetCartridgeNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetCartridgeNotify(string ConsumerID, PrinterCartridgeNotify CartridgeNotify);

        /// <summary>
        /// Returns an Int32, the same element type held by the CharacterSetList that
        /// GetCharacterSetList returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetCharacterSet(string ConsumerID);

        /// <summary>
        /// The contract accepts any Int32 here. Any range check happens inside the service and can
        /// surface only as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetCharacterSet(string ConsumerID, Int32 CharacterSet);

        /// <summary>
        /// The result comes back as a CharacterSetList, with each int written as a CharacterSet
        /// element. An empty list and a null reply are distinct on the wire: the first is an empty
        /// element, the second a nil one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCharacterSetList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCharacterSetListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        CharacterSetList GetCharacterSetList(string ConsumerID);

        /// <summary>
        /// A read-only Boolean. GetCapCoverSensor is the separate capability read with the matching
        /// name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCoverOpen", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCoverOpenResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Boolean GetCoverOpen(string ConsumerID);

        /// <summary>
        /// Returns a PrinterErrorLevel name. GetErrorStation and GetErrorString are separate calls,
        /// so the three values are read at different moments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorLevel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorLevelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterErrorLevel GetErrorLevel(string ConsumerID);

        /// <summary>
        /// Returns a single PrinterStation, which can also be one of the combined values such as
        /// TwoReceiptJournal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterStation GetErrorStation(string ConsumerID);

        /// <summary>
        /// Returns a plain string that can be null or empty on the wire. The contract does not
        /// assign a meaning to either case.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetErrorStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetErrorString(string ConsumerID);

        /// <summary>
        /// FontTypefaceList is a List&lt;string&gt; serialized with FontTypeface item elements. It
        /// is the only list of strings in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFontTypefaceList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFontTypefaceListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        FontTypefaceList GetFontTypefaceList(string ConsumerID);

        /// <summary>
        /// A bool pair with SetFlagWhenIdle. The setter's parameter shares the property's name, and
        /// WCF uses the parameter name as the request element name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetFlagWhenIdle(string ConsumerID);

        /// <summary>
        /// Renaming the FlagWhenIdle parameter changes the element name in the request and breaks
        /// peers built against the old name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle);

        /// <summary>
        /// A bool pair with SetMapCharacterSet. GetCapMapCharacterSet is the separate capability
        /// read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetMapCharacterSet(string ConsumerID);

        /// <summary>
        /// This is a void setter that does not return the prior value, so a caller that wants to
        /// restore it has to read GetMapCharacterSet first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet);

        /// <summary>
        /// Returns the MapMode enum. Its four names are the only values the serializer accepts in
        /// the reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        MapMode GetMapMode(string ConsumerID);

        /// <summary>
        /// The parameter MapMode has the same name as its type. C# resolves this without conflict,
        /// and the request element is named MapMode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetMapMode(string ConsumerID, MapMode MapMode);

        /// <summary>
        /// Returns a single Rotation, unlike the rotation-list getters, which return a
        /// RotationList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRotateSpecial", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRotateSpecialResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Rotation GetRotateSpecial(string ConsumerID);

        /// <summary>
        /// Takes the Rotation enum by name, whereas RotatePrint sends its rotation as a plain int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRotateSpecial", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRotateSpecialResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRotateSpecial(string ConsumerID, Rotation RotateSpecial);

        /// <summary>
        /// Each station has get and set pairs for LineChars, LineHeight, LineSpacing and
        /// LetterQuality, a LineCharsList getter, and a read-only LineWidth. The receipt and slip
        /// stations repeat the same set with Rec and Slp prefixes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetJrnLineChars(string ConsumerID);

        /// <summary>
        /// The contract accepts any int. The list of ints returned by GetJrnLineCharsList is the
        /// only related data the contract exposes for this value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetJrnLineChars(string ConsumerID, int JrnLineChars);

        /// <summary>
        /// All three stations share LineCharsList, and each int is written as a LineChars element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineCharsList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineCharsListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        LineCharsList GetJrnLineCharsList(string ConsumerID);

        /// <summary>
        /// An int with no unit stated in the contract. GetMapMode and SetMapMode are the only
        /// unit-named setting the contract exposes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetJrnLineHeight(string ConsumerID);

        /// <summary>
        /// An int setter. Zero and negative values are valid ints and reach the service unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetJrnLineHeight(string ConsumerID, int JrnLineHeight);

        /// <summary>
        /// An int getter paired with SetJrnLineSpacing. Spacing is separate from LineHeight, and
        /// the two are read independently.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetJrnLineSpacing(string ConsumerID);

        /// <summary>
        /// Returns void. A failed set arrives as a UposException fault, and the caller has to
        /// re-read the value to see what is stored.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetJrnLineSpacing(string ConsumerID, int JrnLineSpacing);

        /// <summary>
        /// Read-only in the contract: there is no SetJrnLineWidth, unlike chars, height and
        /// spacing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLineWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetJrnLineWidth(string ConsumerID);

        /// <summary>
        /// A bool pair with SetJrnLetterQuality. Each station has its own pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetJrnLetterQuality(string ConsumerID);

        /// <summary>
        /// A setter for the journal only. The receipt and slip stations expose their own
        /// LetterQuality pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetJrnLetterQuality(string ConsumerID, bool JrnLetterQuality);

        /// <summary>
        /// A read-only state flag. GetCapJrnEmptySensor is the capability read with the similar
        /// name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetJrnEmpty(string ConsumerID);

        /// <summary>
        /// A read-only bool that sits alongside GetJrnEmpty. The two are read on separate calls, so
        /// they can reflect different moments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetJrnNearEnd(string ConsumerID);

        /// <summary>
        /// Returns one PrinterCartridgeStates name, such as OK or NearEnd, rather than a set of
        /// flags, because the enum has no Flags attribute.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnCartridgeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnCartridgeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterCartridgeStates GetJrnCartridgeState(string ConsumerID);

        /// <summary>
        /// Returns an int with no enum, paired with SetJrnCurrentCartridge.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetJrnCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetJrnCurrentCartridge(string ConsumerID);

        /// <summary>
        /// An int setter for the journal cartridge. The contract names no valid values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetJrnCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetJrnCurrentCartridge(string ConsumerID, int JrnCurrentCartridge);

        /// <summary>
        /// The receipt counterpart of the journal line settings, with the same int types and
        /// pairings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecLineChars(string ConsumerID);

        /// <summary>
        /// An int setter. The value is sent as is, and the contract does not check it against
        /// GetRecLineCharsList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRecLineChars(string ConsumerID, int RecLineChars);

        /// <summary>
        /// Returns the shared LineCharsList type, so client code can handle the lists for all three
        /// stations with one method.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineCharsList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineCharsListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        LineCharsList GetRecLineCharsList(string ConsumerID);

        /// <summary>
        /// An int getter. Height and spacing are separate settings, each with its own get and set
        /// pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecLineHeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRecLineHeight(string ConsumerID, int RecLineHeight);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecLineSpacing(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRecLineSpacing(string ConsumerID, int RecLineSpacing);

        /// <summary>
        /// Read-only, like the LineWidth getters for the journal and slip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLineWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecLineWidth(string ConsumerID);

        /// <summary>
        /// A bool pair for the receipt station, independent of the journal and slip pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetRecLetterQuality(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRecLetterQuality(string ConsumerID, bool RecLetterQuality);

        /// <summary>
        /// A read-only receipt empty flag. GetCapRecEmptySensor is the related capability read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetRecEmpty(string ConsumerID);

        /// <summary>
        /// A read-only receipt near-end flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetRecNearEnd(string ConsumerID);

        /// <summary>
        /// SidewaysMaxLines and SidewaysMaxChars exist for the receipt and slip only, and both are
        /// read-only ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecSidewaysMaxLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecSidewaysMaxLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecSidewaysMaxLines(string ConsumerID);

        /// <summary>
        /// A read-only int that accompanies GetRecSidewaysMaxLines.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecSidewaysMaxChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecSidewaysMaxCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecSidewaysMaxChars(string ConsumerID);

        /// <summary>
        /// A receipt-only int with no setter. CutPaper takes a Percentage, not a line count.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLinesToPaperCut", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecLinesToPaperCutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecLinesToPaperCut(string ConsumerID);

        /// <summary>
        /// RotationList items serialize as Rotation names. If a name is missing from the client's
        /// Rotation enum, deserialization of the whole reply fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecBarCodeRotationList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecBarCodeRotationListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        RotationList GetRecBarCodeRotationList(string ConsumerID);

        /// <summary>
        /// A separate list from the bar code one, and also a RotationList. The slip station has the
        /// same pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecBitmapRotationList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecBitmapRotationListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        RotationList GetRecBitmapRotationList(string ConsumerID);

        /// <summary>
        /// Returns the same PrinterCartridgeStates type as the journal and slip state getters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecCartridgeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecCartridgeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterCartridgeStates GetRecCartridgeState(string ConsumerID);

        /// <summary>
        /// An int getter paired with SetRecCurrentCartridge.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetRecCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetRecCurrentCartridge(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetRecCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetRecCurrentCartridge(string ConsumerID, int RecCurrentCartridge);

        /// <summary>
        /// The slip line settings mirror the receipt and journal ones in names and types.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpLineChars(string ConsumerID);

        /// <summary>
        /// An int setter for the slip, with the same shape as the receipt and journal LineChars
        /// setters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetSlpLineChars(string ConsumerID, int SlpLineChars);

        /// <summary>
        /// Returns the shared LineCharsList for the slip station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineCharsList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineCharsListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        LineCharsList GetSlpLineCharsList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpLineHeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetSlpLineHeight(string ConsumerID, int SlpLineHeight);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpLineSpacing(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetSlpLineSpacing(string ConsumerID, int SlpLineSpacing);

        /// <summary>
        /// A read-only slip line width with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLineWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpLineWidth(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetSlpLetterQuality(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLetterQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpLetterQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetSlpLetterQuality(string ConsumerID, bool SlpLetterQuality);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetSlpEmpty(string ConsumerID);

        /// <summary>
        /// The slip near-end flag. GetSlpLinesNearEndToEnd is a separate int read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetSlpNearEnd(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpSidewaysMaxLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpSidewaysMaxLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpSidewaysMaxLines(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpSidewaysMaxChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpSidewaysMaxCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpSidewaysMaxChars(string ConsumerID);

        /// <summary>
        /// A slip-only read; the contract has no MaxLines getter for the receipt or journal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpMaxLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpMaxLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpMaxLines(string ConsumerID);

        /// <summary>
        /// A slip-only int; no receipt or journal operation uses this name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLinesNearEndToEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpLinesNearEndToEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetSlpLinesNearEndToEnd(string ConsumerID);

        /// <summary>
        /// A RotationList for slip bar codes, with each item written as a Rotation name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpBarCodeRotationList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpBarCodeRotationListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        RotationList GetSlpBarCodeRotationList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpBitmapRotationList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpBitmapRotationListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        RotationList GetSlpBitmapRotationList(string ConsumerID);

        /// <summary>
        /// Returns a PrinterSide, whose Unknown member is 0. ChangePrintSide takes the same enum as
        /// its Side argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpPrintSide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpPrintSideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterSide GetSlpPrintSide(string ConsumerID);

        /// <summary>
        /// Returns the slip cartridge state as a PrinterCartridgeStates name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpCartridgeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpCartridgeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterCartridgeStates GetSlpCartridgeState(string ConsumerID);

        /// <summary>
        /// Written with Int32, like the other later slip members. It is the same type as the int
        /// used for the receipt and journal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetSlpCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetSlpCurrentCartridge(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpCurrentCartridge", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetSlpCurrentCartridgeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetSlpCurrentCartridge(string ConsumerID, Int32 SlpCurrentCartridge);

        /// <summary>
        /// The page-mode capabilities are a concurrent flag plus one read each for the receipt and
        /// slip. There is no journal page-mode read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentPageMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentPageModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapConcurrentPageMode(string ConsumerID);

        /// <summary>
        /// A bool page-mode capability for the receipt station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPageMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPageModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecPageMode(string ConsumerID);

        /// <summary>
        /// A bool page-mode capability for the slip station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpPageMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpPageModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapSlpPageMode(string ConsumerID);

        /// <summary>
        /// Returns a Point, so the area comes back as X and Y only, with no origin.
        /// GetPageModePrintArea returns a full Rectangle.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Point GetPageModeArea(string ConsumerID);

        /// <summary>
        /// An Int32 with no enum, so the contract assigns no names to its values or bits.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeDescriptor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeDescriptorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetPageModeDescriptor(string ConsumerID);

        /// <summary>
        /// The horizontal and vertical positions are separate Int32 get and set pairs, so moving to
        /// a point takes two calls with a gap between them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeHorizontalPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeHorizontalPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetPageModeHorizontalPosition(string ConsumerID);

        /// <summary>
        /// An Int32 setter. The contract does not check the value against GetPageModeArea.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeHorizontalPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeHorizontalPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPageModeHorizontalPosition(string ConsumerID, Int32 PageModeHorizontalPosition);

        /// <summary>
        /// Returns a Rectangle, which is a reference type and can be null, so a check is needed
        /// before reading X or Width.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModePrintArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModePrintAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Rectangle GetPageModePrintArea(string ConsumerID);

        /// <summary>
        /// The Rectangle type does no validation, so zero or negative Width and Height reach the
        /// service exactly as sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModePrintArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModePrintAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPageModePrintArea(string ConsumerID, Rectangle PageModePrintArea);

        /// <summary>
        /// Returns one of the four PageModePrintDirection names.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModePrintDirection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModePrintDirectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PageModePrintDirection GetPageModePrintDirection(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModePrintDirection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModePrintDirectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPageModePrintDirection(string ConsumerID, PageModePrintDirection PageModePrintDirection);

        /// <summary>
        /// Returns a PrinterStation, the same enum the print calls take, so combined values such as
        /// TwoReceiptSlip can be represented here too.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PrinterStation GetPageModeStation(string ConsumerID);

        /// <summary>
        /// Takes a PrinterStation; the combined station values can also be sent here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPageModeStation(string ConsumerID, PrinterStation PageModeStation);

        /// <summary>
        /// An Int32 getter for the vertical position, paired with SetPageModeVerticalPosition.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeVerticalPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPageModeVerticalPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        Int32 GetPageModeVerticalPosition(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeVerticalPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPageModeVerticalPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPageModeVerticalPosition(string ConsumerID, Int32 PageModeVerticalPosition);

        /// <summary>
        /// Returns a PowerReporting value. GetPowerNotify, SetPowerNotify and GetPowerState are the
        /// related power operations later in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Capability reads for the statistics calls. GetCapUpdateStatistics is a separate read, so
        /// retrieve and update are checked apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// A bool read. At the contract level, UpdateStatistics and ResetStatistics accept a
        /// StatisticList whatever this returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// A plain string getter. The contract gives a null or empty value no distinct meaning.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// A bool reply with no setter. Claim and Release are the operations whose names refer to
        /// the claimed state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// A bool getter for the enabled flag, separate from GetClaimed and GetState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// A void bool setter. GetState returns a ControlState, which is a separate value from this
        /// flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// A bool pair with SetFreezeEvents. PollForUPOSEvent is the operation through which events
        /// come back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Returns PowerNotification rather than a bool. Disabled is its 0 member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes a PowerNotification. Any int cast to it outside 0 and 1 fails to serialize.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Returns a PowerState. Unknown is 0, and Off, Offline and OffOffline are distinct names,
        /// not flags to be combined.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState. Its Closed member is 0, the same number as ErrorCode.Closed, but
        /// the two enums do not convert into each other without a cast.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The capability reads for the two firmware operations are separate bools.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// A bool capability read, separate from GetCapCompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description getters return strings and the version getters return UposVersion, with
        /// separate calls for the device control and the device service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The reply is a UposVersion, three ints with no comparison defined on the type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// A string getter for the device service, the counterpart of GetDeviceControlDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion for the device service, separate from the device control version.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The physical device description and name are separate string getters, and both take only
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no arguments, so the contract passes no consumer identity with this call. The
        /// reply is a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Takes an EndpointAddress string along with ConsumerID. The address is passed as text,
        /// not as an EndpointAddress object, so interpreting it is left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenSession, OpenDevice, CloseDevice and CloseSession are separate void calls. The
        /// contract itself enforces no order among them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Returns void and takes only ConsumerID; OpenDevice is the matching open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Returns void and takes only ConsumerID. Unlike OpenSession, it takes no EndpointAddress.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and no station. GetPageModeStation is the operation that exposes a
        /// page-mode station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ClearPrintArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ClearPrintAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void ClearPrintArea(string ConsumerID);

        /// <summary>
        /// Control is a PageModePrintControl whose 0 member is PageMode, so a value omitted from
        /// the message means PageMode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PageModePrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PageModePrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PageModePrint(string ConsumerID, PageModePrintControl Control);

        /// <summary>
        /// Insertion and removal each have a Begin call that takes an int Timeout and an End call
        /// that does not.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// Has the same int Timeout shape as BeginInsertion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// Side is the PrinterSide enum, so only its four names can be sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ChangePrintSide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ChangePrintSideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void ChangePrintSide(string ConsumerID, PrinterSide Side);

        /// <summary>
        /// Percentage is a plain int that the contract does not bound, so values below 0 or above
        /// 100 reach the service as sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CutPaper", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/CutPaperResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void CutPaper(string ConsumerID, int Percentage);

        /// <summary>
        /// Takes no Timeout; only the Begin calls carry one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// Type is an int with no enum, so its values have no names in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/MarkFeed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/MarkFeedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void MarkFeed(string ConsumerID, int Type);

        /// <summary>
        /// Takes eight arguments. Symbology, Height, Width and Alignment are ints, TextPosition is
        /// the BarCodeTextPosition enum, and the data to encode is a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintBarCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintBarCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintBarCode(string ConsumerID, PrinterStation Station, string Data, int Symbology, int Height, int Width, int Alignment, BarCodeTextPosition TextPosition);

        /// <summary>
        /// Only the FileName crosses the wire. PrintMemoryBitmap is the variant that sends the
        /// image bytes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintBitmap(string ConsumerID, PrinterStation Station, string FileName, int Width, int Alignment);

        /// <summary>
        /// Has the same Station and Data shape as PrintNormal; at the contract level the two differ
        /// only in action name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintImmediate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintImmediateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintImmediate(string ConsumerID, PrinterStation Station, string Data);

        /// <summary>
        /// Data is one string per call. PrintTwoNormal is the variant that sends two strings at
        /// once.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintNormal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintNormalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintNormal(string ConsumerID, PrinterStation Station, string Data);

        /// <summary>
        /// Takes Data1 and Data2 with one Station, which can be a combined value such as
        /// TwoReceiptSlip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintTwoNormal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/PrintTwoNormalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void PrintTwoNormal(string ConsumerID, PrinterStation Station, string Data1, string Data2);

        /// <summary>
        /// Rotation here is an int, not the Rotation enum, so any integer reaches the service
        /// without passing the enum's name check.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/RotatePrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/RotatePrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void RotatePrint(string ConsumerID, PrinterStation Station, int Rotation);

        /// <summary>
        /// Adds a BitmapNumber int before the same Station, FileName, Width and Alignment arguments
        /// that PrintBitmap takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetBitmap", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetBitmapResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetBitmap(string ConsumerID, int BitmapNumber, PrinterStation Station, string FileName, int Width, int Alignment);

        /// <summary>
        /// Location is a PrinterLogoLocation, whose Top member is 0. The logo content is a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetLogo", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/SetLogoResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void SetLogo(string ConsumerID, PrinterLogoLocation Location, string Data);

        /// <summary>
        /// Control is a PrinterTransactionControl, where Transaction is 0 and Normal is 1.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/TransactionPrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/TransactionPrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void TransactionPrint(string ConsumerID, PrinterStation Station, PrinterTransactionControl Control);

        /// <summary>
        /// Takes the same Station and Data arguments as PrintNormal but returns nothing, so a
        /// rejection can only come back as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ValidateData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/ValidateDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void ValidateData(string ConsumerID, PrinterStation Station, string Data);

        /// <summary>
        /// Returns ints rather than bools, read for the receipt and slip only, and shares its name
        /// with DrawRuledLine.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRuledLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecRuledLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapRecRuledLine(string ConsumerID);

        /// <summary>
        /// An int read for the slip, with the same shape as GetCapRecRuledLine.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRuledLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapSlpRuledLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapSlpRuledLine(string ConsumerID);

        /// <summary>
        /// PositionList sends a list of Point values as Position elements. LineDirection, LineWidth
        /// and LineColor are ints, and LineStyle is the PrinterLineStyle enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/DrawRuledLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/DrawRuledLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void DrawRuledLine(string ConsumerID, PrinterStation Station, PositionList PositionList, int LineDirection, int LineWidth, PrinterLineStyle LineStyle, int LineColor);

        /// <summary>
        /// An int getter. OutputCompleteEvent carries an OutputID of the same type and is delivered
        /// through PollForUPOSEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Returns CharacterSetCapability, a fixed five-name enum, whereas the character set itself
        /// is an Int32.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        CharacterSetCapability GetCapCharacterSet(string ConsumerID);

        /// <summary>
        /// Three bool reads, one for each pair of stations: journal with receipt, journal with
        /// slip, and receipt with slip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentJrnRec", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentJrnRecResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapConcurrentJrnRec(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentJrnSlp", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentJrnSlpResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapConcurrentJrnSlp(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentRecSlp", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapConcurrentRecSlpResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapConcurrentRecSlp(string ConsumerID);

        /// <summary>
        /// A capability read that shares its name with GetCoverOpen.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCoverSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapCoverSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapCoverSensor(string ConsumerID);

        /// <summary>
        /// A bool read. At the contract level, SetMapCharacterSet accepts a bool whatever this
        /// returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapMapCharacterSet(string ConsumerID);

        /// <summary>
        /// A bool capability that shares its name with TransactionPrint.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapTransaction", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapTransactionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapTransaction(string ConsumerID);

        /// <summary>
        /// The journal capability block covers presence, style flags, sensors and two int reads. It
        /// has no rotation or bar code reads for this station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnPresent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrn2Color", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrn2ColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrn2Color(string ConsumerID);

        /// <summary>
        /// The journal style flags follow the receipt and slip ones: Bold, Dhigh, Dwide,
        /// DwideDhigh, Italic and Underline, each a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnBold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnBoldResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnBold(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnDhigh(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDwide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDwideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnDwide(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDwideDhigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnDwideDhighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnDwideDhigh(string ConsumerID);

        /// <summary>
        /// The journal empty-sensor capability, which sits next to the state read GetJrnEmpty.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnEmptySensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnItalic", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnItalicResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnItalic(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnNearEndSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnUnderline", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnUnderlineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapJrnUnderline(string ConsumerID);

        /// <summary>
        /// Returns an int, like the receipt and slip cartridge-sensor reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnCartridgeSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnCartridgeSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapJrnCartridgeSensor(string ConsumerID);

        /// <summary>
        /// An int colour read for the journal. GetCapJrn2Color is the bool variant.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapJrnColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetCapJrnColor(string ConsumerID);

        /// <summary>
        /// The receipt presence read. It is placed apart from the other receipt capabilities but
        /// has the same shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetCapRecPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        bool GetCapRecPresent(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns a string, the same type as the ConsumerID parameter that
        /// the other operations take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int whose unit the contract does not fix. KeepAlive is the operation whose
        /// name refers to keeping the session alive.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// A void call that takes only ConsumerID. Like every operation here, it still waits for a
        /// reply message and can fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSPrinter/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
