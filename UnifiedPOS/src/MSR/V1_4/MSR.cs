/*
 * Declares the WCF service contract through which a magnetic stripe card reader is driven as a
 * SOAP service: device properties appear as Get and Set operations, and device methods, session
 * handling, statistics, firmware and event delivery appear as further operations. Every operation
 * is request-reply with an explicit Action and a ReplyAction formed by appending Response, and
 * each declares UposException as its single typed fault. Apart from three parameterless
 * operations, every call passes a ConsumerID string first. Within this contract a client receives
 * events by calling PollForUPOSEvent and answers them through SetEventResponse. The interface
 * holds no state and enforces no call order itself.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.MSR.V1_4
{
    /// <summary>
    /// The namespace matches the one on the data contracts, so operation messages and their data
    /// share one XML namespace. No Name is given, so the published contract name is the interface
    /// name MSR, and renaming the interface changes what peers bind to.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MSR/")]
    public interface MSR
    {
        /// <summary>
        /// Action strings are explicit, so renaming a method keeps its dispatch key, but the
        /// request wrapper element still takes the method name and each parameter name becomes an
        /// element name, so renaming either changes the wire format. The FaultContract Action and
        /// Name are the same on every operation, so one client handler for
        /// FaultException&lt;UposException&gt; covers any call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceAuthenticationProtocol", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceAuthenticationProtocolResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        DeviceAuthenticationProtocol GetDeviceAuthenticationProtocol(string ConsumerID);

        /// <summary>
        /// Returns a plain bool; a false result and a fault are different outcomes, since a failing
        /// call arrives as a UposException fault, not as false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceAuthenticated", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceAuthenticatedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetDeviceAuthenticated(string ConsumerID);

        /// <summary>
        /// The CardPropertyList result travels as a sequence of CardProperty string elements; an
        /// empty list comes back as an empty element and a null list as a nil one, so the two stay
        /// distinguishable.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardPropertyList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardPropertyListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        CardPropertyList GetCardPropertyList(string ConsumerID);

        /// <summary>
        /// Returns a single string, while the next operation returns a CardTypeList written as
        /// CardType elements.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetCardType(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardTypeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardTypeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        CardTypeList GetCardTypeList(string ConsumerID);

        /// <summary>
        /// WriteCardType is the only card-type value with both a Get and a Set operation in this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetWriteCardType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetWriteCardTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetWriteCardType(string ConsumerID);

        /// <summary>
        /// Setters return void, but they are not one-way, so the caller still waits for the empty
        /// reply message and a fault raised by the service reaches it as an exception.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetWriteCardType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetWriteCardTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetWriteCardType(string ConsumerID, string WriteCardType);

        /// <summary>
        /// Capability queries, all named GetCap, have no Set counterpart anywhere in this contract,
        /// so a client can read but not change them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapISO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapISOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapISO(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapJISOne", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapJISOneResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapJISOne(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapJISTwo", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapJISTwoResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapJISTwo(string ConsumerID);

        /// <summary>
        /// Pairs with GetTransmitSentinels and SetTransmitSentinels further down, which read and
        /// change the setting this capability refers to.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapTransmitSentinels", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapTransmitSentinelsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapTransmitSentinels(string ConsumerID);

        /// <summary>
        /// The parsed card fields that follow, such as account number, expiration date, name parts,
        /// service code, suffix and title, come back as strings, while raw track contents come back
        /// as byte arrays.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetAccountNumber(string ConsumerID);

        /// <summary>
        /// Each Get and Set pair shares the property name and type, and the Set takes the new value
        /// as its second parameter, named after the property, as in SetDecodeData(ConsumerID,
        /// DecodeData).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetDecodeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetDecodeData(string ConsumerID, bool DecodeData);

        /// <summary>
        /// The result is an MSRErrorReporting, which has only Card and Track as serializable
        /// members.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetErrorReportingType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetErrorReportingTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        MSRErrorReporting GetErrorReportingType(string ConsumerID);

        /// <summary>
        /// Passing an MSRErrorReporting value outside Card and Track fails while the request is
        /// being serialized, before the service sees it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetErrorReportingType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetErrorReportingTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetErrorReportingType(string ConsumerID, MSRErrorReporting ErrorReportingType);

        /// <summary>
        /// The expiration date is returned as a string, so no date parsing or time zone handling
        /// happens on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetExpirationDate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetExpirationDateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetExpirationDate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetFirstName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetFirstNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetFirstName(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetMiddleInitial", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetMiddleInitialResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetMiddleInitial(string ConsumerID);

        /// <summary>
        /// A bool Get and Set pair, shaped like the DecodeData pair above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetParseDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetParseDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetParseDecodeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetParseDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetParseDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetParseDecodeData(string ConsumerID, bool ParseDecodeData);

        /// <summary>
        /// The service code is a string like the other parsed fields, so leading zeros survive the
        /// round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetServiceCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetServiceCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetServiceCode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetSuffix", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetSuffixResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetSuffix(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetSurname", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetSurnameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetSurname(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTitle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTitleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetTitle(string ConsumerID);

        /// <summary>
        /// Track contents are byte[], which the DataContractSerializer writes as a base64 string; a
        /// null array is sent as nil and an empty array as an empty element, so a caller can tell
        /// them apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack1Data(string ConsumerID);

        /// <summary>
        /// Discretionary data for tracks 1 and 2 has its own operations, returning byte arrays
        /// separate from the full track data.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1DiscretionaryData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1DiscretionaryDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack1DiscretionaryData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack2Data(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2DiscretionaryData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2DiscretionaryDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack2DiscretionaryData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack3Data(string ConsumerID);

        /// <summary>
        /// Track4Data is read here and written as the fourth array of WriteTracks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack4Data(string ConsumerID);

        /// <summary>
        /// TracksToRead uses MSRTracks, so several tracks are chosen with one combined member:
        /// tracks 1 and 3 together are Track1_3, value 5.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTracksToRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTracksToReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        MSRTracks GetTracksToRead(string ConsumerID);

        /// <summary>
        /// Only declared MSRTracks members can be sent, so each combination has to be one of the
        /// sixteen named values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTracksToRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTracksToReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetTracksToRead(string ConsumerID, MSRTracks TracksToRead);

        /// <summary>
        /// Current setting for sentinels, paired with GetCapTransmitSentinels as its capability
        /// query.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTransmitSentinels", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTransmitSentinelsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetTransmitSentinels(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTransmitSentinels", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTransmitSentinelsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetTransmitSentinels(string ConsumerID, bool TransmitSentinels);

        /// <summary>
        /// Returns a bare int length with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetEncodingMaxLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetEncodingMaxLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetEncodingMaxLength(string ConsumerID);

        /// <summary>
        /// The writable-track capability uses the same MSRTracks combined values as TracksToRead
        /// and TracksToWrite.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapWritableTracks", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapWritableTracksResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        MSRTracks GetCapWritableTracks(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTracksToWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTracksToWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        MSRTracks GetTracksToWrite(string ConsumerID);

        /// <summary>
        /// Selects tracks with an MSRTracks value, while WriteTracks below takes the data itself
        /// positionally.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTracksToWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetTracksToWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetTracksToWrite(string ConsumerID, MSRTracks TracksToWrite);

        /// <summary>
        /// PowerReporting has three members, None, Standard and Advanced.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// The statistics capabilities are bools and relate to the three statistics operations
        /// further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// The text is a plain string, while CheckHealth itself returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// GetClaimed reports as a bool the state changed by Claim and Release below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The result is the MSREvent envelope, so a caller checks its five properties to see which
        /// kind of event arrived; the contract defines no separate no-event result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        MSREvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Takes no event identifier of its own, so the EventID inside the chosen response object
        /// inside MSREventResponse is what ties the reply to the polled event.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, MSREventResponse Response);

        /// <summary>
        /// Has no parameters beyond ConsumerID and no result; ClearInput, declared further down,
        /// has the same shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Key and KeyName are both strings, so any binary key material has to be encoded as text
        /// by the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateKey", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateKeyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void UpdateKey(string ConsumerID, string Key, string KeyName);

        /// <summary>
        /// Authentication and deauthentication both take a byte array named Response;
        /// RetrieveDeviceAuthenticationData returns one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/AuthenticateDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/AuthenticateDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void AuthenticateDevice(string ConsumerID, byte[] Response);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/DeauthenticateDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/DeauthenticateDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void DeauthenticateDevice(string ConsumerID, byte[] Response);

        /// <summary>
        /// Returns raw bytes, written on the wire as base64 like the track data.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveDeviceAuthenticationData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveDeviceAuthenticationDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] RetrieveDeviceAuthenticationData(string ConsumerID);

        /// <summary>
        /// Looks a card property up by a string Name and returns its value as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveCardProperty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveCardPropertyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string RetrieveCardProperty(string ConsumerID, string Name);

        /// <summary>
        /// Takes one byte array per track, four in all, and a Timeout integer; the data is
        /// positional, so Track1Data is always the first array after ConsumerID, and a null array
        /// is sent as nil, distinct from an empty one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/WriteTracks", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/WriteTracksResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void WriteTracks(string ConsumerID, byte[] Track1Data, byte[] Track2Data, byte[] Track3Data, byte[] Track4Data, int Timeout);

        /// <summary>
        /// Level is a HealthCheckLevel with three members, Internal, External and Interactive; the
        /// result text comes from GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int; the contract sets no range for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go out and a DirectIOData comes back; Obj is typed object in both
        /// directions, so any value must be of a type the serializer knows, or the call fails while
        /// the message is being built.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Every statistics operation takes a StatisticList, sent as Statistic elements each
        /// holding Name and Value strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// RetrieveStatistics is the only statistics operation with a result, a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware file is named by a string and the answer is one of the five
        /// CompareFirmwareResult members.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Returns nothing; a failure can only come back as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// One of the three operations without a ConsumerID, so it can be called before any
        /// consumer ID exists; the other two are GetEncryptedClaimedConsumerID and
        /// GenerateConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns a bare int count.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// DataContainedEventResponse has a flag named SetDataEventEnabled, after the Set operation
        /// below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// A bool Get and Set pair shaped like the other property pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The data encryption capability and algorithm are bare ints, not enums, so any integer
        /// passes serialization and range checks are left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapDataEncryption", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapDataEncryptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetCapDataEncryption(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataEncryptionAlgorithm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDataEncryptionAlgorithmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetDataEncryptionAlgorithm(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDataEncryptionAlgorithm", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDataEncryptionAlgorithmResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetDataEncryptionAlgorithm(string ConsumerID, int DataEncryptionAlgorithm);

        /// <summary>
        /// Additional security information comes back as raw bytes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetAdditionalSecurityInformation(string ConsumerID);

        /// <summary>
        /// Each encrypted track has a byte-array operation and a separate int length operation;
        /// they are independent calls, so reading both takes two round trips and nothing in the
        /// contract ties them to the same card read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1EncryptedData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1EncryptedDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack1EncryptedData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1EncryptedDataLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack1EncryptedDataLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetTrack1EncryptedDataLength(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2EncryptedData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2EncryptedDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack2EncryptedData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2EncryptedDataLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack2EncryptedDataLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetTrack2EncryptedDataLength(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3EncryptedData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3EncryptedDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack3EncryptedData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3EncryptedDataLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack3EncryptedDataLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetTrack3EncryptedDataLength(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4EncryptedData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4EncryptedDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetTrack4EncryptedData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4EncryptedDataLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetTrack4EncryptedDataLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetTrack4EncryptedDataLength(string ConsumerID);

        /// <summary>
        /// Returns a bool capability with no Set counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapTrackDataMasking", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapTrackDataMaskingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapTrackDataMasking(string ConsumerID);

        /// <summary>
        /// Unlike most capabilities, this one is a string, not a bool or enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapCardAuthentication", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapCardAuthenticationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetCapCardAuthentication(string ConsumerID);

        /// <summary>
        /// Card authentication data follows the same byte-array-plus-length pattern as the
        /// encrypted tracks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardAuthenticationData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardAuthenticationDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        byte[] GetCardAuthenticationData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardAuthenticationDataLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCardAuthenticationDataLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetCardAuthenticationDataLength(string ConsumerID);

        /// <summary>
        /// The result is a DeviceAuthenticationLevel: NotSupported, Optional or Required.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapDeviceAuthentication", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapDeviceAuthenticationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        DeviceAuthenticationLevel GetCapDeviceAuthentication(string ConsumerID);

        /// <summary>
        /// The Set half of the DeviceEnabled pair, whose Get appears earlier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// A bool Get and Set pair shaped like the other property pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// PowerNotification has two members, Disabled and Enabled, so this pair carries an enum
        /// instead of a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only here: there is no SetPowerState operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState with four members, Closed, Idle, Busy and Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The firmware capabilities are bools and relate to CompareFirmwareVersion and
        /// UpdateFirmware above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Descriptions come back as strings and versions as UposVersion, which is written as
        /// Build, Major, Minor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes a PropertyNameList, written as PropertyName elements; its parameter is named list
        /// in lower case, and that spelling is the element name on the wire, so renaming it changes
        /// the message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no arguments at all, so it does not depend on a consumer ID being supplied.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Besides ConsumerID it takes an EndpointAddress as a plain string, which the contract
        /// neither parses nor checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession each take only the ConsumerID and return
        /// nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The same parameter-only, void shape as ClearInputProperties.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns the new ID as a string, which other operations take as
        /// their ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a bare int timeout with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing, so it serves purely as a round trip; a
        /// fault is its only way to report failure.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MSR/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MSR/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
