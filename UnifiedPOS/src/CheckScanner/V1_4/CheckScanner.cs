/*
 * Defines the SOAP service contract for a remote check scanner in the same shape as the cash
 * drawer contract. It has Get and Set operations for readable and writable values, plus health,
 * claim, statistics, firmware, session and polled-event operations, each declaring UposException
 * as its typed fault. On top of those it adds document insertion and removal, image format, color,
 * quality and contrast settings, crop areas, and image retrieval and storage. RetrieveImage,
 * RetrieveMemory and StoreImage return nothing themselves; the one byte-array result in the
 * contract is GetImageData.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CheckScanner.V1_4
{
    /// <summary>
    /// As with the cash drawer contract, no SessionMode or CallbackContract is set. Request and
    /// response element names come from the method names, and renaming a parameter renames its XML
    /// element too.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/")]
    public interface CheckScanner
    {
        /// <summary>
        /// Returns a plain int; ClearInput, further down, is the operation named for discarding
        /// input and takes only the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// DataEventEnabled is a bool Get/Set pair. An empty reply to the Set means the service
        /// accepted it; a UposException fault means it did not.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// AutoDisable is another bool Get/Set pair with the same empty-reply rule for the Set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// GetCapAutoGenerateFileID and GetCapAutoGenerateImageTagData are bool reads named for the
        /// FileID and ImageTagData values set further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoGenerateFileID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoGenerateFileIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapAutoGenerateFileID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoGenerateImageTagData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoGenerateImageTagDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapAutoGenerateImageTagData(string ConsumerID);

        /// <summary>
        /// A bool capability read; like the other Cap reads, it takes nothing but the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoSize", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoSizeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapAutoSize(string ConsumerID);

        /// <summary>
        /// One of only two Cap reads here returning int, with GetCapImageFormat, so the value is
        /// not a yes/no answer; GetColor and SetColor also use int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetCapColor(string ConsumerID);

        /// <summary>
        /// Bool read named for the ConcurrentMICR Get/Set pair below; the contract does not make
        /// SetConcurrentMICR depend on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapConcurrentMICR", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapConcurrentMICRResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapConcurrentMICR(string ConsumerID);

        /// <summary>
        /// Bool read named for DefineCropArea; GetMaxCropAreas and GetCropAreaCount are the int
        /// reads on the same subject.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapDefineCropArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapDefineCropAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapDefineCropArea(string ConsumerID);

        /// <summary>
        /// Returns an int like GetImageFormat and SetImageFormat; it is the second of the two int
        /// Cap reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapImageFormat", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapImageFormatResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetCapImageFormat(string ConsumerID);

        /// <summary>
        /// Bool read named for the ImageTagData string pair, separate from
        /// GetCapAutoGenerateImageTagData above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapImageTagData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapImageTagDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapImageTagData(string ConsumerID);

        /// <summary>
        /// A bool read independent of GetCapConcurrentMICR in the contract; each Cap read is its
        /// own round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapMICRDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapMICRDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapMICRDevice(string ConsumerID);

        /// <summary>
        /// Bool read named for StoreImage, which takes a crop area ID and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapStoreImageFiles", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapStoreImageFilesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapStoreImageFiles(string ConsumerID);

        /// <summary>
        /// Bool read with no Set counterpart and no other operation in this contract named for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapValidationDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapValidationDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapValidationDevice(string ConsumerID);

        /// <summary>
        /// Color is exchanged as an int in both directions. The contract fixes no range, so an
        /// out-of-range value is rejected, if at all, by a UposException fault from the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetColor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetColor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetColorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetColor(string ConsumerID, int Color);

        /// <summary>
        /// Read back after SetConcurrentMICR to see what the service kept; the Set reply carries no
        /// value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetConcurrentMICR", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetConcurrentMICRResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetConcurrentMICR(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetConcurrentMICR", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetConcurrentMICRResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetConcurrentMICR(string ConsumerID, bool ConcurrentMICR);

        /// <summary>
        /// Returns an int next to GetMaxCropAreas; the contract does not relate either one to the
        /// CropAreaID values passed later.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCropAreaCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCropAreaCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetCropAreaCount(string ConsumerID);

        /// <summary>
        /// DocumentHeight and DocumentWidth are int Get/Set pairs; the contract states no unit and
        /// no range for either.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDocumentHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDocumentHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetDocumentHeight(string ConsumerID);

        /// <summary>
        /// Sets the height alone. Width has its own SetDocumentWidth call, so changing both takes
        /// two round trips that are not atomic together.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDocumentHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDocumentHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetDocumentHeight(string ConsumerID, int DocumentHeight);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDocumentWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDocumentWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetDocumentWidth(string ConsumerID);

        /// <summary>
        /// A fault here says nothing about an earlier SetDocumentHeight in the same sequence; each
        /// reply covers only its own call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDocumentWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDocumentWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetDocumentWidth(string ConsumerID, int DocumentWidth);

        /// <summary>
        /// FileID is a string Get/Set pair; GetCapAutoGenerateFileID is the bool read named for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFileID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFileIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetFileID(string ConsumerID);

        /// <summary>
        /// The string is passed as given; an empty or null value is serialized as it is and handled
        /// by the service, not by this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFileID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFileIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetFileID(string ConsumerID, string FileID);

        /// <summary>
        /// FileIndex is an int Get/Set pair kept apart from the FileID string; the contract does
        /// not link the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFileIndex", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFileIndexResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetFileIndex(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFileIndex", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFileIndexResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetFileIndex(string ConsumerID, int FileIndex);

        /// <summary>
        /// The whole image comes back as one byte array in a single reply, travelling as base64
        /// under text encodings. Its size counts against the client binding's maximum received
        /// message size, so a large image can fail with a quota error rather than a UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        byte[] GetImageData(string ConsumerID);

        /// <summary>
        /// Int read of the current image format; GetCapImageFormat is the separate int capability
        /// read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageFormat", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageFormatResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetImageFormat(string ConsumerID);

        /// <summary>
        /// Sets the format as an int; a value the service does not accept can come back as a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetImageFormat", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetImageFormatResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetImageFormat(string ConsumerID, int ImageFormat);

        /// <summary>
        /// Returns an ImageMemoryStatus value; GetRemainingImagesEstimate is the separate int read
        /// on image storage.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageMemoryStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageMemoryStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        ImageMemoryStatus GetImageMemoryStatus(string ConsumerID);

        /// <summary>
        /// ImageTagData is a string Get/Set pair, distinct from the FileID pair above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageTagData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetImageTagDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetImageTagData(string ConsumerID);

        /// <summary>
        /// Sends the tag string as given; GetCapImageTagData and GetCapAutoGenerateImageTagData are
        /// the bool reads named for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetImageTagData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetImageTagDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetImageTagData(string ConsumerID, string ImageTagData);

        /// <summary>
        /// MapMode Get and Set use the same MapMode type, so a value read back can be written
        /// unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        MapMode GetMapMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetMapMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetMapModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetMapMode(string ConsumerID, MapMode MapMode);

        /// <summary>
        /// Returns an int paired by name with GetCropAreaCount; the contract does not compare the
        /// two for the caller before another DefineCropArea.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetMaxCropAreas", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetMaxCropAreasResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetMaxCropAreas(string ConsumerID);

        /// <summary>
        /// Quality is an int Get/Set pair, while GetQualityList returns the QualityList type rather
        /// than ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetQuality(string ConsumerID);

        /// <summary>
        /// The int goes to the service as given; the contract does not check it against
        /// GetQualityList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetQuality(string ConsumerID, int Quality);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetQualityList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetQualityListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        QualityList GetQualityList(string ConsumerID);

        /// <summary>
        /// Returns an int estimate with no unit beyond the name and no tie to GetImageMemoryStatus
        /// in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetRemainingImagesEstimate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetRemainingImagesEstimateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetRemainingImagesEstimate(string ConsumerID);

        /// <summary>
        /// GetCapAutoContrast and GetCapContrast are bool reads, while GetContrast and SetContrast
        /// exchange an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoContrast", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapAutoContrastResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapAutoContrast(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapContrast", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapContrastResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapContrast(string ConsumerID);

        /// <summary>
        /// Contrast is an int Get/Set pair, unlike its bool capability read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetContrast", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetContrastResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetContrast(string ConsumerID);

        /// <summary>
        /// Sends the contrast as an int; the contract attaches no range to it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetContrast", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetContrastResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetContrast(string ConsumerID, int Contrast);

        /// <summary>
        /// Returns the PowerReporting type, the one Cap read here that is neither bool nor int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Bool read named for the three statistics operations near the end of the interface.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Bool read named for UpdateStatistics; ResetStatistics and RetrieveStatistics have no Cap
        /// read of their own here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string. CheckHealth, which takes a HealthCheckLevel, returns nothing, so this
        /// read is the only string result named for health checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Bool read for the ConsumerID passed; Claim and Release take the same ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// DeviceEnabled Get/Set pair of bools; read back with this Get after a Set to see the
        /// value kept.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Empty reply on success; a refusal comes back as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents Get/Set pair of bools; both sides are request-reply, so the Set has been
        /// received by the time its reply arrives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// PowerNotify Get and Set share the PowerNotification type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Writes a PowerNotification value; the reply carries nothing back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// GetPowerState and GetState return different types, PowerState and ControlState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Bool reads named for CompareFirmwareVersion and UpdateFirmware respectively.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Bool read named for UpdateFirmware; reading it and then calling UpdateFirmware are two
        /// separate round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Control and service descriptions return strings; the matching version reads return
        /// UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion; comparing it with GetDeviceServiceVersion's result is left to the
        /// caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The physical device description and name are two separate string reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// The parameter is named list, in lower case, and that name becomes its XML element in the
        /// request. The PropertyNameList is sent by value, and nothing comes back in the empty
        /// reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no ConsumerID, like GetWSPOSVersion and GenerateConsumerID; its string result has
        /// no format fixed here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address is a plain string, sent unchanged next to the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession take only the consumer ID; the interface
        /// enforces no call order among them and OpenSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Closes the device with only the consumer ID, separately from CloseSession below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearInputProperties are separate operations, each taking only the
        /// consumer ID and returning nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Takes only the consumer ID; the contract does not say which values it clears.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// BeginInsertion and BeginRemoval take an int Timeout with no unit stated here; their End
        /// counterparts take no timeout, so a Timeout is passed only on the Begin call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// Removal mirrors insertion: BeginRemoval takes a Timeout, and EndRemoval takes only the
        /// consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// The parameter is named By and typed CheckImageClear; that name is the request's element
        /// name, so renaming it changes the message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearImage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClearImageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void ClearImage(string ConsumerID, CheckImageClear By);

        /// <summary>
        /// Passes a crop area ID and four more ints, X, Y, CX and CY, straight through; the
        /// contract checks none of them against GetMaxCropAreas or the document size.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/DefineCropArea", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/DefineCropAreaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void DefineCropArea(string ConsumerID, int CropAreaID, int X, int Y, int CX, int CY);

        /// <summary>
        /// EndInsertion and EndRemoval take only the consumer ID and return nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        /// <summary>
        /// Mirrors EndInsertion for removal, with the same empty reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// RetrieveImage takes a crop area ID and returns nothing itself; GetImageData is the
        /// contract's only byte-array result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveImage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveImageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void RetrieveImage(string ConsumerID, int CropAreaID);

        /// <summary>
        /// RetrieveMemory selects by a CheckImageLocate value named By, the same parameter name
        /// ClearImage uses with a different type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveMemory", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveMemoryResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void RetrieveMemory(string ConsumerID, CheckImageLocate By);

        /// <summary>
        /// StoreImage, like RetrieveImage, takes an int crop area ID and returns nothing;
        /// GetCapStoreImageFiles is the bool read named for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/StoreImage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/StoreImageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void StoreImage(string ConsumerID, int CropAreaID);

        /// <summary>
        /// Level is a HealthCheckLevel; the empty reply means only that the call completed without
        /// a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int with no stated unit. The caller waits for the reply, bounded by the
        /// client binding's send timeout as well as by whatever the service does with this value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Data and Obj are passed by value, so changed values come back only in the returned
        /// DirectIOData. Obj's runtime type must be one the serializer knows, either primitive or a
        /// registered known type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release mirrors Claim, taking only the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Sends a StatisticList by value and returns nothing, so nothing in the list is updated on
        /// the caller's side.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns one string as its only result; the StatisticList argument is not sent back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// UpdateStatistics sends the list and returns nothing; GetCapUpdateStatistics is the bool
        /// read named for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns a CompareFirmwareResult for the given file name; only the name, not the file,
        /// travels in the request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Sends only the file name and returns an empty reply, so a long update can run into the
        /// client's send timeout before the reply arrives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Needs no ConsumerID and returns a UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Events come out of this contract only as the return value of this call; with no callback
        /// contract, no operation here pushes them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        CheckScannerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The CheckScannerEventResponse argument goes to the service by value with an empty reply;
        /// pairing it with a polled event depends on its contents.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CheckScannerEventResponse Response);

        /// <summary>
        /// One of the three operations without a ConsumerID, and the only one whose name says it
        /// produces one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a plain int with no stated unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Returns nothing; only a reply or a UposException fault tells the caller how the call
        /// went.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CheckScanner/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
