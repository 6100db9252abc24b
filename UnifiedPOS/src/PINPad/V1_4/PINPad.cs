/*
 * Declares a request-reply SOAP service contract for a PIN pad device. It has operations for
 * device property reads and writes, session and device lifecycle, EFT transaction steps, MAC and
 * key handling, statistics, firmware, event polling and consumer identifiers. Properties appear as
 * separate Get and Set operations. All but three operations take a ConsumerID string as their
 * first argument, so each request names its caller explicitly. Every operation declares the same
 * UposException fault, so any call can end in a typed fault instead of a result. The contract
 * itself imposes no call order; any sequencing rules live in the implementing service.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.PINPad.V1_4
{
    /// <summary>
    /// The Namespace set here becomes the XML namespace of every message and of the published
    /// metadata. Because no Name is given, the contract name defaults to the interface name.
    /// Changing the namespace or renaming the interface changes the wire contract and breaks
    /// clients generated from the earlier metadata, even though C# code that references the
    /// interface would still compile.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/PINPad/")]
    public interface PINPad
    {
        /// <summary>
        /// Each operation pairs an Action with a ReplyAction formed by appending "Response" to it.
        /// WCF dispatches an incoming request by its Action, so every Action here must stay unique
        /// and must match what clients send. The FaultContract line lets the service raise
        /// FaultException&lt;UposException&gt;, which clients can catch as that typed fault.
        /// Because the fault Action and Name are shared by all operations, faults look alike on the
        /// wire, and a caller knows which operation failed only from the request it made.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// With the default wrapped message style, each parameter becomes an XML element named
        /// after it. Renaming ConsumerID, here or in any other operation, therefore changes the
        /// request schema and breaks existing clients, even though every C# caller would still
        /// compile. The same holds for the method name, which becomes the operation and wrapper
        /// element name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Device properties are split into Get and Set operation pairs because
        /// OperationContractAttribute applies only to methods, not to C# properties. No operation
        /// in this contract is marked IsOneWay. Even a void setter like this one is therefore
        /// request-reply: the client blocks until the empty reply arrives, and a UposException
        /// fault raised by the service surfaces from this very call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// This capability read and the other Cap operations have no Set counterpart in the
        /// contract, so clients can only query them. The PINPadDisplay return value must be
        /// serializable by the contract's serializer, or building the reply fails and the client
        /// gets a generic fault instead of a result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapDisplay", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapDisplayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PINPadDisplay GetCapDisplay(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapKeyboard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapKeyboardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapKeyboard(string ConsumerID);

        /// <summary>
        /// Language data uses three different types across the contract. This operation returns
        /// PINPadLanguage, GetAvailableLanguagesList returns LanguageList, and the prompt language
        /// travels as a plain string. A client must convert between these forms itself; nothing in
        /// the contract links them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapLanguageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PINPadLanguage GetCapLanguage(string ConsumerID);

        /// <summary>
        /// This capability flag is a plain bool. It gates nothing in the contract: ComputeMAC and
        /// VerifyMAC further down can be called regardless of its value, so any enforcement belongs
        /// to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapMACCalculation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapMACCalculationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapMACCalculation(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapTone", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapToneResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapTone(string ConsumerID);

        /// <summary>
        /// The account number, like MerchantID and TerminalID below, travels as an unconstrained
        /// string. The contract sets no length, character set or null rule on it, so any validation
        /// has to happen in the service and reach the client as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetAccountNumber(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetAccountNumber(string ConsumerID, string AccountNumber);

        /// <summary>
        /// Only a getter is declared for this value, so clients cannot supply it through this
        /// contract. It comes back as a plain string with no declared structure.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetAdditionalSecurityInformation(string ConsumerID);

        /// <summary>
        /// The amount travels as decimal, which the default serializer maps to xs:decimal.
        /// Fractional currency keeps its exact base-10 digits: for example, 12.35 arrives as 12.35
        /// rather than the nearest binary value a double would carry.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        decimal GetAmount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetAmount(string ConsumerID, decimal Amount);

        /// <summary>
        /// Lists come back whole in a single reply: LanguageList here, and PINPadMessageList,
        /// PropertyNameList and StatisticList elsewhere. The contract has no paging, so a long list
        /// produces one large message that counts against the binding's maximum received message
        /// size.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAvailableLanguagesList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAvailableLanguagesListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        LanguageList GetAvailableLanguagesList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAvailablePromptsList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetAvailablePromptsListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PINPadMessageList GetAvailablePromptsList(string ConsumerID);

        /// <summary>
        /// The encrypted PIN is returned as a string. The contract fixes neither its encoding nor
        /// its length, so client and service must agree on the format outside this interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetEncryptedPIN", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetEncryptedPINResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetEncryptedPIN(string ConsumerID);

        /// <summary>
        /// The minimum and maximum PIN lengths are independent int operations. The contract does
        /// not relate them: a client could send a minimum of 12 and a maximum of 4 without any
        /// schema error. Whether that pair is rejected depends entirely on the service, and a
        /// rejection would arrive as a UposException fault from whichever setter the service
        /// checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMaximumPINLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMaximumPINLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        int GetMaximumPINLength(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMaximumPINLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMaximumPINLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetMaximumPINLength(string ConsumerID, int MaximumPINLength);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMerchantID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMerchantIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetMerchantID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMerchantID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMerchantIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetMerchantID(string ConsumerID, string MerchantID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMinimumPINLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetMinimumPINLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        int GetMinimumPINLength(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMinimumPINLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetMinimumPINLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetMinimumPINLength(string ConsumerID, int MinimumPINLength);

        /// <summary>
        /// PIN entry has a read-only status here. Entry is started through EnablePINEntry further
        /// down, not through a setter, so no SetPINEntryEnabled operation exists in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPINEntryEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPINEntryEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetPINEntryEnabled(string ConsumerID);

        /// <summary>
        /// The prompt is an int, while GetAvailablePromptsList returns a PINPadMessageList. The
        /// contract does not tie the int to entries in that list, so a client cannot tell from the
        /// schema alone which ints are accepted.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPrompt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPromptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        int GetPrompt(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPrompt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPromptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetPrompt(string ConsumerID, int Prompt);

        /// <summary>
        /// The prompt language travels as a free-form string, unlike the typed PINPadLanguage from
        /// GetCapLanguage. Any parsing or matching against the available-languages list is left to
        /// the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPromptLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPromptLanguageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetPromptLanguage(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPromptLanguage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPromptLanguageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetPromptLanguage(string ConsumerID, string PromptLanguage);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTerminalID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTerminalIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetTerminalID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTerminalID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTerminalIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTerminalID(string ConsumerID, string TerminalID);

        /// <summary>
        /// Track data travels as byte[], which the serializer writes as base64. Base64 grows a
        /// payload to four characters per three bytes, rounded up: for example, 30 bytes become
        /// 30/3×4 = 40 characters, and 31 bytes become ceil(31/3)×4 = 44.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        byte[] GetTrack1Data(string ConsumerID);

        /// <summary>
        /// Each of the four tracks has its own Get/Set pair, and no operation sets several at once.
        /// Loading all four tracks takes four round trips, each of which can fault on its own.
        /// Nothing in this contract groups them, so a fault on a later call does not undo an
        /// earlier one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTrack1Data(string ConsumerID, byte[] Track1Data);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        byte[] GetTrack2Data(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTrack2Data(string ConsumerID, byte[] Track2Data);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        byte[] GetTrack3Data(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTrack3Data(string ConsumerID, byte[] Track3Data);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTrack4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        byte[] GetTrack4Data(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTrack4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTrack4Data(string ConsumerID, byte[] Track4Data);

        /// <summary>
        /// EFTTransactionType travels as an enum, which the serializer writes by member name. A
        /// value cast from a number that matches no declared member cannot be serialized, so the
        /// call fails on the sending side before reaching the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTransactionType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetTransactionTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        EFTTransactionType GetTransactionType(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTransactionType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetTransactionTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetTransactionType(string ConsumerID, EFTTransactionType TransactionType);

        /// <summary>
        /// The power capability comes back as a PowerReporting value rather than a bool. It sits
        /// next to GetPowerNotify, SetPowerNotify and GetPowerState below, which use the separate
        /// PowerNotification and PowerState types.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This flag and the next are read-only bools. They sit alongside ResetStatistics,
        /// RetrieveStatistics and UpdateStatistics near the end, and the contract itself does not
        /// stop those operations from being called when the flags are false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Claim state can only be read through this operation. It changes only through the Claim
        /// and Release operations declared later, since no SetClaimed exists in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Device enablement is one of the few lifecycle settings exposed as a writable Get/Set
        /// pair rather than a dedicated operation. Like every setter here, it returns only an empty
        /// reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is a writable bool pair. Its effect on what PollForUPOSEvent returns is
        /// decided by the service, not by anything in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Unlike GetPowerState, the notification setting uses the same PowerNotification type in
        /// both directions. An enum value without a declared member fails serialization here too.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// The overall control state comes back as a ControlState value. Because the contract
        /// enforces no call order, a client that needs to know whether a later call is valid has to
        /// query this operation or handle the resulting fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This capability flag and the next pair with CompareFirmwareVersion and UpdateFirmware
        /// further down, which take a firmware file name string rather than firmware bytes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Versions come back as UposVersion objects. GetWSPOSVersion returns the same type but
        /// takes no ConsumerID, so it can be called before any identifier exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// The parameter is named lower-case "list", and that spelling becomes its element name on
        /// the wire. A client built from metadata must send exactly that name, and renaming it here
        /// breaks existing callers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// This is one of exactly three operations without a ConsumerID parameter, alongside
        /// GetWSPOSVersion and GenerateConsumerID. It returns a string and needs no input.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address travels as a plain string, not as a typed URI. The contract does
        /// not check its format, so a malformed value reaches the service unchanged and any
        /// rejection comes back as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession take only the ConsumerID. The contract enforces
        /// no pairing between them, so the required order is a rule of the service, reported
        /// through faults when broken.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Clearing input and clearing input properties are separate operations with no parameters
        /// beyond the ConsumerID. A client needing both must make two calls, and either can fault
        /// on its own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// The transaction begins with a string system identifier and an int host number. Neither
        /// is constrained by the contract, and EndEFTTransaction below closes the transaction with
        /// an EFTTransactionCompletion enum value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/BeginEFTTransaction", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/BeginEFTTransactionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void BeginEFTTransaction(string ConsumerID, string PINPadSystem, int TransactionHost);

        /// <summary>
        /// ComputeMAC takes the message as a string and returns the result as a string, so both
        /// ends must agree on how binary MAC data is encoded in text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ComputeMAC", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ComputeMACResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string ComputeMAC(string ConsumerID, string InMsg);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/EnablePINEntry", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/EnablePINEntryResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void EnablePINEntry(string ConsumerID);

        /// <summary>
        /// The completion code is an enum. As with the other enums, a number with no named member
        /// cannot be serialized, so such a call fails before it reaches the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/EndEFTTransaction", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/EndEFTTransactionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void EndEFTTransaction(string ConsumerID, EFTTransactionCompletion CompletionCode);

        /// <summary>
        /// The key number and key value travel as an int and a string, unconstrained by the
        /// contract. Like every other operation, this one has no transport security settings of its
        /// own; protection of its messages depends on the binding configured for the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateKey", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateKeyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void UpdateKey(string ConsumerID, int KeyNum, string Key);

        /// <summary>
        /// VerifyMAC returns void, so a client receives no verification result value. The call
        /// either completes with an empty reply or ends in a UposException fault, and the fault is
        /// the only channel this contract offers for reporting a failed check.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/VerifyMAC", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/VerifyMACResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void VerifyMAC(string ConsumerID, string Message);

        /// <summary>
        /// CheckHealth returns nothing. The contract's only health text operation is
        /// GetCheckHealthText, so reading a result takes a second round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// The claim timeout is a plain int with no unit declared in the contract. Clients should
        /// avoid making the service-side wait longer than the binding's send timeout, or the client
        /// call can time out while the claim is still pending.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// The object parameter can carry only types known to the serializer. Passing a runtime
        /// type that is neither primitive nor registered as a known type fails serialization on the
        /// client. The contract has no ref or out parameters anywhere, so whatever comes back
        /// arrives in the DirectIOData return object.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList. Only RetrieveStatistics returns
        /// data, as a single string, so any parsing of the statistics is left to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware is identified by a file name string rather than sent as bytes, so the name
        /// must mean something to the service side. The outcome comes back as a
        /// CompareFirmwareResult value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The contract declares no CallbackContract, so the service cannot push events to clients.
        /// A client receives device events only by calling this operation repeatedly, one
        /// PINPadEvent per reply. It answers an event with SetEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        PINPadEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// This operation shows the suffix rule is applied mechanically. Its Action already ends in
        /// "SetEventResponse", and appending "Response" yields a ReplyAction ending in
        /// "SetEventResponseResponse"; clients must match that doubled name exactly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, PINPadEventResponse Response);

        /// <summary>
        /// This operation needs no input. It is one of the three operations callable without an
        /// identifier, which is what lets a client obtain the ConsumerID string that almost every
        /// other operation requires.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The session timeout comes back as an int whose unit the contract does not state.
        /// KeepAlive below takes only the ConsumerID and returns an empty reply, so its success or
        /// a fault is the only feedback a client gets.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PINPad/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PINPad/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
