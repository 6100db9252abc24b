/*
 * Defines the request-reply service contract for a PointCardRW device. It covers session and
 * device lifecycle, claim and enable state, print and track settings, track read and write
 * buffers, print and card commands, statistics, firmware, and polling for events. Every operation
 * except GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion takes the caller's
 * ConsumerID as its first argument. Device properties appear as separate Get and Set operations,
 * because a contract carries only methods. Every operation declares a UposException fault, and the
 * data types come from DataContracts in the same namespace.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.PointCardRW.V1_4
{
    /// <summary>
    /// The namespace and each Action string together identify messages on the wire, so changing
    /// either breaks clients built against the current values.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/")]
    public interface PointCardRW
    {
        /// <summary>
        /// Each Action is the namespace plus the operation name, and each ReplyAction adds
        /// Response. The FaultContract lets the service throw FaultException&lt;UposException&gt;
        /// so the client receives ErrorCode and ErrorCodeExtended as typed detail.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetCharacterSet(string ConsumerID, int CharacterSet);

        /// <summary>
        /// Returns repeated CharacterSet elements of int. An empty list arrives as an empty
        /// wrapper, while a null list arrives as nil.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCharacterSetList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCharacterSetListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        CharacterSetList GetCharacterSetList(string ConsumerID);

        /// <summary>
        /// FontTypefaceList is a list of strings serialized as FontTypeface elements. The contract
        /// puts no limit on its length.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetFontTypefaceList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetFontTypefaceListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        FontTypefaceList GetFontTypefaceList(string ConsumerID);

        /// <summary>
        /// Parameter names such as LineChars become element names in the request body. Renaming one
        /// changes the wire format even though C# callers still compile.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetLineChars(string ConsumerID);

        /// <summary>
        /// A void setter is not one-way, so the caller waits for the reply, and a service fault
        /// surfaces here as an exception.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetLineChars(string ConsumerID, int LineChars);

        /// <summary>
        /// Returns LineChars elements. The item name matches the parameter name of the single-value
        /// setter above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineCharsList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineCharsListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        LineCharsList GetLineCharsList(string ConsumerID);

        /// <summary>
        /// LineHeight travels as a plain int. The contract enforces no unit or range, so any int
        /// passes serialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetLineHeight(string ConsumerID);

        /// <summary>
        /// This is the setter half of LineHeight. A get and a set are two separate round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetLineHeight(string ConsumerID, int LineHeight);

        /// <summary>
        /// Paired with SetLineSpacing below. Like the other properties, reading and writing the
        /// value costs two calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetLineSpacing(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineSpacing", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetLineSpacingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetLineSpacing(string ConsumerID, int LineSpacing);

        /// <summary>
        /// LineWidth has a getter but no Set operation in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetLineWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetLineWidth(string ConsumerID);

        /// <summary>
        /// MapCharacterSet is exchanged as a bool. GetCapMapCharacterSet, further down, is a
        /// separate operation with its own bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetMapCharacterSet(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet);

        /// <summary>
        /// An unset MapMode value deserializes as Dots, the 0 member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        MapMode GetMapMode(string ConsumerID);

        /// <summary>
        /// A client that casts an undeclared int to MapMode fails at serialization, before the
        /// request is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetMapMode(string ConsumerID, MapMode MapMode);

        /// <summary>
        /// MaxLine is read-only here; no setter exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMaxLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetMaxLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetMaxLine(string ConsumerID);

        /// <summary>
        /// PrintHeight is read-only, another int with no declared unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPrintHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPrintHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetPrintHeight(string ConsumerID);

        /// <summary>
        /// Returns one PointCardReadWriteState for each track, Track1 to Track6. A missing track
        /// element deserializes as Success.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetReadState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetReadStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PointCardReadWriteStates GetReadState(string ConsumerID);

        /// <summary>
        /// Returns one int length for each track in a PointCardReceiveLengths, and a missing
        /// element reads as 0.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetRecvLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetRecvLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PointCardReceiveLengths GetRecvLength(string ConsumerID);

        /// <summary>
        /// SidewaysMaxChars is read-only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetSidewaysMaxChars", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetSidewaysMaxCharsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetSidewaysMaxChars(string ConsumerID);

        /// <summary>
        /// Like SidewaysMaxChars, SidewaysMaxLines has no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetSidewaysMaxLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetSidewaysMaxLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetSidewaysMaxLines(string ConsumerID);

        /// <summary>
        /// TracksToRead is a single int, unlike the per-track structures that GetReadState and
        /// GetRecvLength return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTracksToRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTracksToReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetTracksToRead(string ConsumerID);

        /// <summary>
        /// Takes the same single int that GetTracksToRead returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetTracksToRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetTracksToReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetTracksToRead(string ConsumerID, int TracksToRead);

        /// <summary>
        /// TracksToWrite mirrors TracksToRead, as one int read and written through two operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTracksToWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTracksToWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetTracksToWrite(string ConsumerID);

        /// <summary>
        /// The setter for TracksToWrite. Any int value passes the contract unchecked.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetTracksToWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetTracksToWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetTracksToWrite(string ConsumerID, int TracksToWrite);

        /// <summary>
        /// Track data comes back as byte[], which the serializer writes as base64 text. A null
        /// array arrives as null, which is distinct from an empty array.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack1Data(string ConsumerID);

        /// <summary>
        /// Same shape as GetTrack1Data, with its own Action.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack2Data(string ConsumerID);

        /// <summary>
        /// Same shape as the other track getters, for track 3.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack3Data(string ConsumerID);

        /// <summary>
        /// Track 4 getter, parallel to the others.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack4Data(string ConsumerID);

        /// <summary>
        /// Track 5 getter, parallel to the others.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack5Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack5DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack5Data(string ConsumerID);

        /// <summary>
        /// The last of six parallel track getters. A seventh track would need a new operation here
        /// and new fields in the per-track data contracts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack6Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetTrack6DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetTrack6Data(string ConsumerID);

        /// <summary>
        /// Returns the same PointCardReadWriteStates type as GetReadState, so unset tracks read
        /// Success here too.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWriteState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWriteStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PointCardReadWriteStates GetWriteState(string ConsumerID);

        /// <summary>
        /// Unlike the track data getters, each Write buffer has both a getter and a setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite1Data(string ConsumerID);

        /// <summary>
        /// The parameter name Write1Data becomes the element name. A null array is sent as a nil
        /// element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite1Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite1DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite1Data(string ConsumerID, byte[] Write1Data);

        /// <summary>
        /// Getter for the second write buffer, parallel to GetWrite1Data.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite2Data(string ConsumerID);

        /// <summary>
        /// Setter for the second write buffer, parallel to SetWrite1Data.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite2Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite2DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite2Data(string ConsumerID, byte[] Write2Data);

        /// <summary>
        /// Third write buffer getter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite3Data(string ConsumerID);

        /// <summary>
        /// Third write buffer setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite3Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite3DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite3Data(string ConsumerID, byte[] Write3Data);

        /// <summary>
        /// Fourth write buffer getter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite4Data(string ConsumerID);

        /// <summary>
        /// Fourth write buffer setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite4Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite4DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite4Data(string ConsumerID, byte[] Write4Data);

        /// <summary>
        /// Fifth write buffer getter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite5Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite5DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite5Data(string ConsumerID);

        /// <summary>
        /// Fifth write buffer setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite5Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite5DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite5Data(string ConsumerID, byte[] Write5Data);

        /// <summary>
        /// Sixth write buffer getter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite6Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWrite6DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        byte[] GetWrite6Data(string ConsumerID);

        /// <summary>
        /// Sixth write buffer setter. Write buffers number six, matching the Track1 to Track6
        /// fields in the per-track contracts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite6Data", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetWrite6DataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetWrite6Data(string ConsumerID, byte[] Write6Data);

        /// <summary>
        /// Returns PowerReporting. None is 0, so it is also the value of any unset field of this
        /// type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// The capability is reported as a plain bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Another bool capability, kept separate from GetCapStatisticsReporting.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string. CheckHealth further down returns void, so this getter is the separate
        /// read for health-check text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only here. Claim and Release further down are the operations whose names match this
        /// property.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// DeviceEnabled is a bool read and written through this getter and the setter below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Sets the bool. This is still a round trip, and it can fault with UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents getter, returning a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Returns a PowerNotification. Disabled is its 0 member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// The parameter is named PowerNotify but typed PowerNotification, and the element name on
        /// the wire follows the parameter name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState is read-only, and Unknown is its 0 member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns ControlState, whose 0 member is Closed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Bool capability tied by name to CompareFirmwareVersion further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Bool capability tied by name to UpdateFirmware further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// A free-form string description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion, serialized as Build, Major, Minor in that order.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// A free-form string description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Same UposVersion shape as GetDeviceControlVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// A free-form string description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// A string name; the contract places no constraint on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// PropertyNameList is a list of strings sent as PropertyName elements. The parameter is
        /// spelled list, in lower case, and that spelling is its wire name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no ConsumerID and returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, not a WCF EndpointAddress object, and the contract
        /// does not check its format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID, like OpenDevice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Shares its name with the CallClearInputProperties flag in DataContainedEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Takes an int Timeout with no declared unit. EndInsertion below takes no timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes an int Timeout, like BeginInsertion. EndRemoval below takes none.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes only the ConsumerID. GetCapCleanCard further down is the bool whose name matches.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CleanCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CleanCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void CleanCard(string ConsumerID);

        /// <summary>
        /// The area is chosen by a PointCardAreas value: Front 0, Back 1, Both 2. Position and size
        /// are four ints with no unit declared, so a Kind left at its default targets Front.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearPrintWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClearPrintWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ClearPrintWrite(string ConsumerID, PointCardAreas Kind, int HPosition, int VPosition, int Width, int Height);

        /// <summary>
        /// Takes the same Kind and position pair as ClearPrintWrite, but passes a string Data
        /// instead of a width and height.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/PrintWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/PrintWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void PrintWrite(string ConsumerID, PointCardAreas Kind, int HPosition, int VPosition, string Data);

        /// <summary>
        /// Rotation is Normal 0, Right90 1, Left90 2 or Rotate180 3, and the values travel by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/RotatePrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/RotatePrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void RotatePrint(string ConsumerID, Rotation Rotation);

        /// <summary>
        /// Takes a string Data and returns nothing, so any outcome other than success surfaces only
        /// as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ValidateData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ValidateDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ValidateData(string ConsumerID, string Data);

        /// <summary>
        /// Takes only the ConsumerID and no timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        /// <summary>
        /// Counterpart by name to BeginRemoval, and takes no timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// Takes a HealthCheckLevel: Internal 0, External 1, Interactive 2.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Takes an int Timeout with no declared unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Sends Command, Data and Obj, and gets a DirectIOData back. Obj travels as object, so
        /// only serializer-known runtime types pass in either direction.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticList is sent as Statistic elements, each with a string Name and Value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList but returns a string, so results come back as text rather than as
        /// a filled list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes the same StatisticList shape as ResetStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a string FirmwareFileName and returns CompareFirmwareResult. Older is 0 and
        /// Unknown is 4.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes the same string file name as CompareFirmwareVersion and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID and returns the UposVersion type used by the device version getters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns a PointCardRWEvent with one slot for each event kind. The caller checks each
        /// slot, because the contract does not say how many are filled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PointCardRWEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Sends a PointCardRWEventResponse whose slots mirror those of the polled event. Each
        /// filled slot's EventID names the event it answers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, PointCardRWEventResponse Response);

        /// <summary>
        /// DataCount is a read-only int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// DataEventEnabled getter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Shares its name with the SetDataEventEnabled flag in DataContainedEventResponse, which
        /// reaches the service through SetEventResponse instead.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Returns an int that shares its name with OutputCompleteEvent.OutputID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapBold", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapBoldResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapBold(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCardEntranceSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCardEntranceSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapCardEntranceSensor(string ConsumerID);

        /// <summary>
        /// Unlike most capabilities here, this one is an int rather than a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetCapCharacterSet(string ConsumerID);

        /// <summary>
        /// Bool capability named after the CleanCard operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCleanCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapCleanCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapCleanCard(string ConsumerID);

        /// <summary>
        /// Bool capability named after ClearPrintWrite.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapClearPrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapClearPrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapClearPrint(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDHigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDHighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapDHigh(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDWide", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDWideResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapDWide(string ConsumerID);

        /// <summary>
        /// Bool capability, separate from the DHigh and DWide ones above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDWideDHigh", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapDWideDHighResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapDWideDHigh(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapItalic", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapItalicResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapItalic(string ConsumerID);

        /// <summary>
        /// Bool capability named after the Left90 member of Rotation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapLeft90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapLeft90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapLeft90(string ConsumerID);

        /// <summary>
        /// Bool capability, distinct from the MapCharacterSet property getter above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapMapCharacterSet(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPrint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPrintResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapPrint(string ConsumerID);

        /// <summary>
        /// Bool capability.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPrintMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapPrintModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapPrintMode(string ConsumerID);

        /// <summary>
        /// Bool capability named after the Right90 member of Rotation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapRight90", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapRight90Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapRight90(string ConsumerID);

        /// <summary>
        /// Bool capability named after the Rotate180 member of Rotation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapRotate180", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapRotate180Response")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        bool GetCapRotate180(string ConsumerID);

        /// <summary>
        /// Returns an int, the same type as TracksToRead itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapTracksToRead", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapTracksToReadResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetCapTracksToRead(string ConsumerID);

        /// <summary>
        /// Returns an int, the same type as TracksToWrite.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapTracksToWrite", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCapTracksToWriteResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetCapTracksToWrite(string ConsumerID);

        /// <summary>
        /// Returns PointCardState: NoCard 0, Remaining 1, InRW 2. An unset value reads NoCard.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCardState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCardStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        PointCardState GetCardState(string ConsumerID);

        /// <summary>
        /// Returns the current int set by SetCharacterSet. GetCharacterSetList returns the list
        /// form.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetCharacterSet(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns a string. It is the only way the contract itself hands
        /// out a value of the kind every other call takes as ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int with no declared unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing. It still waits for a reply and can fault
        /// like any other operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/PointCardRW/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
