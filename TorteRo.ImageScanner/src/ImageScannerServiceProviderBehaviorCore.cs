/*
 * Serves a UnifiedPOS ImageScanner over WCF by forwarding each call to a
 * Microsoft.PointOfService.ImageScanner held in a per-consumer session context. A consumer calls
 * OpenSession, then OpenDevice, then the getters, setters and methods, each of which looks up the
 * session by ConsumerID and runs its device work through that session's DeviceThread. Enum values
 * cross between contract and library types through the Convert and EventConvert tables, and device
 * PosControlExceptions become FaultException<UposException>. Device events are either pushed to a
 * consumer callback channel with retries or handed to PollForUPOSEvent and answered through
 * SetEventResponse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using UnifiedPOS.ImageScanner.V1_4;

namespace TorteRo.ImageScanner
{
    /// <summary>
    /// ImageScanner Service Provider Behavior for WSPOS-UPOS Interoperability.
    /// </summary>
    public class ImageScannerServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.ImageScanner.V1_4.ImageScanner, IDisposable
    {
        #region private member variables and constructor
        /// <summary>
        /// Set only by the public constructor and never written again; GetDeviceControlDescription
        /// returns it directly, so a null passed in at construction reaches every client as null.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned as is by GetDeviceControlVersion; unlike GetDeviceServiceVersion, which builds
        /// a fresh UposVersion from the device's System.Version on each call, this value never
        /// depends on an open device.
        /// </summary>
        private UnifiedPOS.ImageScanner.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// The only state GetWSPOSVersion reads; that method takes no ConsumerID, so this value can
        /// be fetched before any session has been opened.
        /// </summary>
        private UnifiedPOS.ImageScanner.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// Being private, it stops code outside this class from creating an instance without the
        /// description, the two versions and the timeout check period that the public constructor
        /// requires; it has no body and sets none of the fields.
        /// </summary>
        private ImageScannerServiceProviderBehaviorCore()
        { }

        /// <summary>
        /// providerSessionTimeoutCheckPeriod goes unchanged to the base ServiceProviderBehavior and
        /// is not kept here; the other three arguments are stored without null or range checks, and
        /// no session, device or channel exists until OpenSession and OpenDevice run.
        /// </summary>
        public ImageScannerServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.ImageScanner.V1_4.UposVersion deviceControlVersion
            , UnifiedPOS.ImageScanner.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }
        #endregion

        #region ImageScanner Service Method implementation
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // Starts at 0 and is assigned inside the delegate; the return below reads it after
                // ExecuteOnWorkerThread has come back, so the 0 reaches the client only if the
                // delegate does not assign a value.
                int getResult = 0;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Every device access runs on the session's own worker thread, so calls from
                // different WCF threads reach a session's device one at a time.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // With no device open, ConcretizationDevice throws the Closed fault here,
                        // so calling GetDataCount before OpenDevice or after CloseDevice gives a
                        // FaultException with ErrorCode Closed rather than a count of 0.
                        getResult = ConcretizationDevice(sessionContext.Device).DataCount;
                    });
                return getResult;
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                // PosControlException is turned into a UPOS fault with its mapped ErrorCode and
                // extended code; all other exceptions are logged and thrown again unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // ex.Message becomes the fault reason and ErrorCodeExtended is copied untouched;
                // the ErrorCode is looked up in Convert, so a device ErrorCode.Disabled reaches
                // the client as UnifiedPOS ErrorCode.Disabled, and the (ErrorCode) cast only
                // unboxes the Enum the table returns.
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                // Faults built in this class, such as the Closed fault from ConcretizationDevice,
                // land here rather than in the catch above, and throw; passes the same exception
                // object on with its original stack trace and its own ErrorCode.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// DataEventEnabled is read from the device every time; besides SetDataEventEnabled, the
        /// data event handlers set it back to true when a DataContainedEvent reply asks for it, so
        /// two reads can differ with no set call in between.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                    });
                return getResult;
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Only the device is written; the session keeps no copy of this flag, so it is not
        /// reapplied by a later OpenDevice, which restores only PowerNotify, DeviceEnabled and
        /// FreezeEvents from the session's settings.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                         ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AutoDisable lives only on the device; nothing in the session records it, so the value
        /// read here is whatever the currently open device instance reports.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).AutoDisable;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// No precondition is checked here; any rule the device applies, such as refusing the write
        /// in a given state, comes back as a PosControlException and is mapped to a fault by the
        /// catch below.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The capability getters from here down only read a property and write nothing back; no
        /// method in this class consults them before forwarding the related call, so the device
        /// alone enforces a missing capability.
        /// </summary>
        public virtual bool GetCapAim(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapAim;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Plain bool properties such as this one pass straight through; only enum-typed values go
        /// through the Convert table before they are returned.
        /// </summary>
        public virtual bool GetCapDecodeData(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapDecodeData;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// StartSession and StopSession do not check this flag before calling the device, so
        /// whatever the device does for a host-triggered call without the capability reaches the
        /// client through the usual fault mapping.
        /// </summary>
        public virtual bool GetCapHostTriggered(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapHostTriggered;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// GetIlluminateMode and SetIlluminateMode do not consult this flag; the device alone
        /// decides what an illumination change on a scanner without the capability does.
        /// </summary>
        public virtual bool GetCapIlluminate(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapIlluminate;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// GetFrameData reads FrameData without looking at this flag, so the flag is information
        /// for the client and changes nothing in this class.
        /// </summary>
        public virtual bool GetCapImageData(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapImageData;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The matching GetImageQuality and SetImageQuality convert between the two ImageQuality
        /// enums through Convert; this getter returns a bool and needs no conversion.
        /// </summary>
        public virtual bool GetCapImageQuality(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapImageQuality;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// VideoCount, VideoRate and FrameType.Video relate to this capability, and none of their
        /// getters or setters here check it first.
        /// </summary>
        public virtual bool GetCapVideoData(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapVideoData;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AimMode is read from the device on each call; the session keeps no cached copy that
        /// could drift from the device.
        /// </summary>
        public virtual bool GetAimMode(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).AimMode;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The bool is passed through unchanged; as with the other setters, a value the device
        /// refuses comes back as a PosControlException and is mapped to a fault.
        /// </summary>
        public virtual void SetAimMode(string ConsumerID, bool AimMode)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).AimMode = AimMode;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual byte[] GetFrameData(string ConsumerID)
        {
            try
            {
                // Bytes from every frame collect in this list, which is copied once into an array
                // for the reply; for two frames encoding to 1200 and 800 bytes the client receives
                // one 2000-byte array.
                List<byte> getResult = new List<byte>();
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Every frame is encoded in its own RawFormat and the bytes are appended
                        // one after another with no length or separator, so the client gets one
                        // array holding all frames; an empty FrameData gives an empty array.
                        ReadOnlyCollection<System.Drawing.Bitmap> frameData = ConcretizationDevice(sessionContext.Device).FrameData;
                        {
                            foreach (var entity in frameData)
                            {
                                // Each frame gets its own stream, disposed by the using block
                                // after its bytes are copied, so at most one encoded frame sits in
                                // a MemoryStream at a time.
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    // RawFormat is the format stored with each Bitmap, so frames
                                    // in different formats can sit side by side in the result with
                                    // nothing marking which is which.
                                    entity.Save(stream, entity.RawFormat);
                                    // The Seek call has no effect on the result, because ToArray
                                    // copies the whole buffer whatever the position.
                                    stream.Seek(0, SeekOrigin.Begin);
                                    getResult.AddRange(stream.ToArray());
                                }
                            }
                        }
                    });
                return getResult.ToArray();
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// FrameType is one of the enum getters: the device enum is converted through Convert and
        /// then cast to the service enum before it is returned.
        /// </summary>
        public virtual FrameType GetFrameType(string ConsumerID)
        {
            try
            {
                UnifiedPOS.ImageScanner.V1_4.FrameType getResult = UnifiedPOS.ImageScanner.V1_4.FrameType.Still;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The table lookup uses the device value as key;
                        // Microsoft.PointOfService.FrameType.Video, for example, yields UnifiedPOS
                        // FrameType.Video, and the initial Still is only a placeholder until this
                        // assignment runs.
                        getResult = (UnifiedPOS.ImageScanner.V1_4.FrameType)Convert[ConcretizationDevice(sessionContext.Device).FrameType];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the device's illumination setting; the session stores none of it, so a value set
        /// before CloseDevice is not restored by OpenDevice.
        /// </summary>
        public virtual bool GetIlluminateMode(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).IlluminateMode;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Writes the bool straight to the device without consulting GetCapIlluminate; a refusal by
        /// the device comes back through the PosControlException catch.
        /// </summary>
        public virtual void SetIlluminateMode(string ConsumerID, bool IlluminateMode)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).IlluminateMode = IlluminateMode;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual ImageMode GetImageMode(string ConsumerID)
        {
            try
            {
                // All is a placeholder overwritten by the converted device value; it is never
                // written to the device and is not a fallback for failures, which leave the method
                // by an exception instead.
                UnifiedPOS.ImageScanner.V1_4.ImageMode getResult = UnifiedPOS.ImageScanner.V1_4.ImageMode.All;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Convert is keyed by the device enum here;
                        // Microsoft.PointOfService.ImageMode.StillDecode, for example, yields
                        // UnifiedPOS ImageMode.StillDecode, and a device value missing from the
                        // table throws KeyNotFoundException.
                        getResult = (UnifiedPOS.ImageScanner.V1_4.ImageMode)Convert[ConcretizationDevice(sessionContext.Device).ImageMode];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void SetImageMode(string ConsumerID, UnifiedPOS.ImageScanner.V1_4.ImageMode ImageMode)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The direction is reversed: the client's service ImageMode is the key and
                        // the device enum the value, which is why Convert lists every pair both
                        // ways; a failed lookup throws before the device property is written, so
                        // the device keeps its previous mode.
                        ConcretizationDevice(sessionContext.Device).ImageMode = (Microsoft.PointOfService.ImageMode)Convert[ImageMode];
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual ImageQuality GetImageQuality(string ConsumerID)
        {
            try
            {
                // Low is a placeholder; the returned value comes from the device through Convert,
                // for example Microsoft.PointOfService.ImageQuality.Medium to UnifiedPOS
                // ImageQuality.Medium.
                UnifiedPOS.ImageScanner.V1_4.ImageQuality getResult = UnifiedPOS.ImageScanner.V1_4.ImageQuality.Low;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = (UnifiedPOS.ImageScanner.V1_4.ImageQuality)Convert[ConcretizationDevice(sessionContext.Device).ImageQuality];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void SetImageQuality(string ConsumerID, UnifiedPOS.ImageScanner.V1_4.ImageQuality ImageQuality)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The client's ImageQuality is converted to the device enum before the
                        // write; High, Medium and Low each have a pair in Convert, and any other
                        // value throws KeyNotFoundException with the device unchanged.
                        ConcretizationDevice(sessionContext.Device).ImageQuality = (Microsoft.PointOfService.ImageQuality)Convert[ImageQuality];
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// VideoCount is an int passed through without conversion; 0 is a placeholder returned only
        /// if the delegate does not assign a value.
        /// </summary>
        public virtual int GetVideoCount(string ConsumerID)
        {
            try
            {
                int getResult = 0;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).VideoCount;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// No range check is made on VideoCount here; whether 0 or a negative count is accepted is
        /// up to the device, which rejects a value by throwing a PosControlException.
        /// </summary>
        public virtual void SetVideoCount(string ConsumerID, int VideoCount)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).VideoCount = VideoCount;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// VideoRate is read from the device as an int with no scaling or conversion.
        /// </summary>
        public virtual int GetVideoRate(string ConsumerID)
        {
            try
            {
                int getResult = 0;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).VideoRate;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Passed to the device unchanged; this class applies no limits, so the device's own
        /// validation decides the outcome of a rate such as 0.
        /// </summary>
        public virtual void SetVideoRate(string ConsumerID, int VideoRate)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).VideoRate = VideoRate;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                UnifiedPOS.ImageScanner.V1_4.PowerReporting getResult = UnifiedPOS.ImageScanner.V1_4.PowerReporting.None;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Each of None, Standard and Advanced has a Convert pair; OpenDevice reads
                        // the same device property but tests the Advanced bit directly, without
                        // this conversion.
                        getResult = (UnifiedPOS.ImageScanner.V1_4.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// RetrieveStatistics and ResetStatistics below call the device without checking this flag,
        /// so it serves only as information for the client.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// UpdateStatistics below forwards names and values without checking this flag first.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The text is whatever the device holds after its latest CheckHealth; since CheckHealth
        /// itself returns nothing, a client reads the outcome here, and the initial null comes back
        /// only if the delegate assigns nothing.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string getResult = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// GetEncryptedClaimedConsumerID reads this same device property for every session to find
        /// which consumer holds the claim.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).Claimed;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device flag, not the session's DeviceEnabled setting that OpenDevice uses;
        /// the two can differ after a SetDeviceEnabled call.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Writes only the device; the session's DeviceEnabled setting, which OpenDevice reads, is
        /// not changed, so a later reopen follows the configured setting rather than this call.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                         ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Release and DisposeDevice set FreezeEvents to true internally; Release restores the
        /// earlier value in its finally block, so a read after Release returns the value held
        /// before it.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Only the device flag is written; the session's FreezeEvents setting that OpenDevice
        /// consults is separate and stays as configured.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // Disabled is a placeholder; the value returned mirrors the device, which
                // OpenDevice sets to Enabled only when the session asks for it and the device
                // reports Advanced power reporting.
                UnifiedPOS.ImageScanner.V1_4.PowerNotification getResult = UnifiedPOS.ImageScanner.V1_4.PowerNotification.Disabled;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = (UnifiedPOS.ImageScanner.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.ImageScanner.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Converted from the service PowerNotification to the device enum through
                        // Convert, Enabled to Enabled and Disabled to Disabled; whether the write
                        // is allowed, for example on a device without power reporting, is for the
                        // device to decide.
                        ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.ImageScanner.V1_4.PowerState getResult = UnifiedPOS.ImageScanner.V1_4.PowerState.Unknown;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // All five device power states, Online, Off, Offline, OffOffline and
                        // Unknown, have Convert entries; Unknown is also the placeholder set
                        // above.
                        getResult = (UnifiedPOS.ImageScanner.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.ImageScanner.V1_4.ControlState getResult = UnifiedPOS.ImageScanner.V1_4.ControlState.Closed;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // With no device open, ConcretizationDevice throws the Closed fault before
                        // State is read, so a session without a device never gets
                        // ControlState.Closed from this method; the Closed placeholder above is
                        // overwritten whenever the read succeeds.
                        getResult = (UnifiedPOS.ImageScanner.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Tells the client whether CompareFirmwareVersion is supported; that method does not check
        /// this flag before calling the device.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// UpdateFirmware below does not check this flag; the device alone decides the outcome on
        /// hardware without firmware update support.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool getResult = false;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The body has no try/catch, so whatever GetSessionContext throws for an unknown
        /// ConsumerID reaches WCF without passing through LogWriteLineException as the device calls
        /// do.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // Only checks that the session exists; the description is fixed when the service is
            // constructed and does not depend on the device being open.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }
        /// <summary>
        /// Same shape as GetDeviceControlDescription: a session lookup and a stored field, with no
        /// device call and no logging of errors.
        /// </summary>
        public virtual UnifiedPOS.ImageScanner.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // Only checks that the session exists; the version is fixed when the service is
            // constructed and does not depend on the device being open.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }
        /// <summary>
        /// Unlike GetDeviceControlDescription, this needs an open device, since
        /// ServiceObjectDescription is read from the service object behind it.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string getResult = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual UnifiedPOS.ImageScanner.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // The 0.0.0 starting value is returned only if the worker delegate never assigns a
                // version.
                System.Version version = new System.Version(0, 0, 0);
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        version = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                    });
                return new UnifiedPOS.ImageScanner.V1_4.UposVersion()
                {
                    Build = version.Build,
                    Major = version.Major,
                    Minor = version.Minor
                };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// DeviceDescription describes the physical device and is read from the open device on each
        /// call.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string getResult = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        getResult = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string getResult = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The device reports this name itself; it is separate from
                        // sessionContext.DeviceName, the configured name OpenDevice passed to the
                        // ImageScanner constructor.
                        getResult = ConcretizationDevice(sessionContext.Device).DeviceName;
                    });
                return getResult;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        // DeviceControl objects v1.12 OR later

        public int GetBitsPerPixel(string ConsumerID)
        {
            try
            {
                // Always throws an Illegal fault; the fault is caught below as a general
                // Exception, logged and thrown again unchanged.
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                }, "The imagescanner does not support GetBitsPerPixel.", new FaultCode("Server"));
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Like GetBitsPerPixel, no session is looked up and no device is touched, so the Illegal
        /// fault comes back even for an unknown ConsumerID or a closed device.
        /// </summary>
        public int GetImageHeight(string ConsumerID)
        {
            try
            {
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                }, "The imagescanner does not support GetImageHeight.", new FaultCode("Server"));
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Width gets the same fixed Illegal fault as height and bits per pixel, with the reason
        /// text naming GetImageWidth.
        /// </summary>
        public int GetImageWidth(string ConsumerID)
        {
            try
            {
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                }, "The imagescanner does not support GetImageWidth.", new FaultCode("Server"));
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Length follows the same pattern; because these methods are not virtual, a derived class
        /// cannot replace the fault through override.
        /// </summary>
        public int GetImageLength(string ConsumerID)
        {
            try
            {
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                }, "The imagescanner does not support GetImageLength.", new FaultCode("Server"));
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Not virtual, so a derived class that needs another image type cannot override this
        /// method; it would have to hide it or implement the interface member again.
        /// </summary>
        public UnifiedPOS.ImageScanner.V1_4.ImageType GetImageType(string ConsumerID)
        {
            try
            {
                // A fixed value that does not query the device and works even with no session or
                // device.
                return UnifiedPOS.ImageScanner.V1_4.ImageType.BWBitmap;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Registered names shape data event delivery in both modes:
        /// SessionContext_ServiceDataEvent reads them when pushing to a callback, and
        /// PollForUPOSEvent reads them when returning a polled data event.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, PropertyNameList list)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // A null list clears the registration, so later data events go out as plain
                // DataEvent instead of DataContainedEvent.
                if (list == null)
                {
                    // This branch never touches the device, so clearing works even with no device
                    // open, while registering a list needs an open device because the branch below
                    // calls ConcretizationDevice.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate ()
                        {
                            // With no device open this throws the Closed fault before the list is
                            // replaced in the next steps, so an earlier registration survives the
                            // failed call.
                            Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                            // The runtime type of the device is used for lookup, so properties of
                            // a derived service object type are accepted as well.
                            Type dataType = device.GetType();
                            // A new list replaces any earlier registration before checking starts,
                            // so names from a previous call never mix in; an empty
                            // PropertyNameList leaves an empty but non-null list, which still
                            // selects DataContainedEvent, with no parameters.
                            sessionContext.EventRequestProperties = new List<string>();
                            foreach (string elem in list)
                            {
                                // Every name must be a public property of the device type; the
                                // first unknown name clears the whole registration and throws, so
                                // no partial list is kept.
                                PropertyInfo pinfo = dataType.GetProperty(elem);
                                // Type.GetProperty with only a name is case-sensitive and finds
                                // public properties only, so "Claimed" is accepted while "claimed"
                                // is rejected.
                                if (pinfo == null)
                                {
                                    // Cleared before throwing so that a failed request never
                                    // leaves the earlier registration or a partly filled list in
                                    // place.
                                    sessionContext.EventRequestProperties = null;
                                    // ArgumentException is not a PosControlException, so it is
                                    // logged and rethrown by the general catch rather than mapped
                                    // to a UposException; for the list {"Claimed", "Foo"}, Claimed
                                    // is added, then the list is cleared and this throws at Foo.
                                    throw new ArgumentException("Device does not have the specified property:" + elem);
                                }
                                sessionContext.EventRequestProperties.Add(elem);
                            }
                        });
                }
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region Common WSPOS-for-.NET API
        /// <summary>
        /// Scans every registered session for the one whose device reports Claimed and returns that
        /// ConsumerID in the form EncryptConsumerID produces; it takes no ConsumerID of its own.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The session ID list is taken once; sessions closed while the loop runs are
                // skipped by the KeyNotFoundException catch.
                var sessionIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                bool restart;
                // Each restart adds the failing ID here and later passes skip it, so with N
                // sessions the do loop runs at most N + 1 times; with three sessions where the
                // second throws InvalidOperationException, the second pass looks at the first and
                // third only.
                var failedIDs = new HashSet<string>();
                do
                {
                    restart = false;
                    foreach (var entity in sessionIDs)
                    {
                        if (failedIDs.Contains(entity)) continue;
                        Common.ISessionContext sessionContext = null;
                        try
                        {
                            if (claimedConsumerID != null)
                            {
                                // Stops at the first session whose device is claimed, so at most
                                // one encrypted ID is returned.
                                break;
                            }
                            sessionContext = GetSessionContext(entity);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                delegate ()
                                {
                                    // The Claimed read runs on each session's own device thread; a
                                    // session with no open device makes ConcretizationDevice throw
                                    // a FaultException<UposException>, which the catch below
                                    // swallows so the scan moves on.
                                    if (ConcretizationDevice(sessionContext.Device).Claimed)
                                    {
                                        claimedConsumerID = entity;
                                    }
                                });
                        }
                        catch (KeyNotFoundException)
                        { }
                        catch (InvalidOperationException)
                        {
                            // An InvalidOperationException restarts the whole scan from the first
                            // session instead of ending it with a fault; no cause is checked
                            // before the restart.
                            failedIDs.Add(entity);
                            restart = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        { }
                        catch (FaultException<UposException>)
                        { }
                    }
                } while (restart);
                if (claimedConsumerID != null)
                {
                    // EncryptConsumerID receives the raw ID of the claiming session; only its
                    // output leaves this method.
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    // No session holding a claim gives null, not a fault.
                    return null;
                }
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                     new UposException()
                     {
                         ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                         ErrorCodeExtended = ex.ErrorCodeExtended
                     }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent deviceEventPort = null;
                // A null endpoint address opens the session in polling mode; otherwise events are
                // pushed through a channel built from the "ImageScannerEventPort" client endpoint
                // configuration.
                if(EndpointAddress != null)
                {
                    // The named configuration supplies binding and contract settings while the
                    // address comes from the caller; only the created channel is passed on, and
                    // the handlers recover its type later through ConcretizationConsumerEventPort.
                    var clientFactory = new ChannelFactory<UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent>("ImageScannerEventPort", new EndpointAddress(EndpointAddress));
                    deviceEventPort = clientFactory.CreateChannel();
                }

                // The event port, null in polling mode, is fixed into the context here; every
                // event handler, PollForUPOSEvent and SetEventResponse test ConsumerEventPort to
                // choose callback or polling behavior.
                Common.ISessionContext sessionContext = CreateSessionContext(ConsumerID, deviceEventPort);

                // Each session context raises these Service events with itself as sender, which is
                // how the shared handlers below find the session they serve.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;

                // Device settings come from the ConfigDeviceBehavior on the endpoint this call
                // arrived on; with no matching endpoint or no behavior, the session keeps the
                // defaults set by CreateSessionContext.
                foreach (var entity in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Endpoint matching is by address equality; if several endpoints share the
                    // local address, each match is applied in turn and the settings of the last
                    // one remain.
                    if (entity.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        Common.ConfigDeviceBehavior cdb = entity.Behaviors.Find<Common.ConfigDeviceBehavior>();
                        if (cdb != null)
                        {
                            // Values are copied from the behavior as they are, except the two
                            // event timeouts converted below; ProviderSessionTimeout gets no
                            // seconds-to-milliseconds step here.
                            sessionContext.DeviceName = cdb.deviceName;
                            sessionContext.ProviderSessionTimeout = cdb.providerSessionTimeout;
                            // Configured timeouts are seconds and are turned into milliseconds;
                            // zero and negative values pass through unchanged, for example 30
                            // becomes 30000 and -1 stays -1.
                            sessionContext.EventPollingTimeout = cdb.eventPollingTimeout > 0 ? cdb.eventPollingTimeout * 1000 : cdb.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = cdb.eventResponseTimeout > 0 ? cdb.eventResponseTimeout * 1000 : cdb.eventResponseTimeout;
                            // The code page setting chosen here is what the ARTS binary
                            // conversions in DirectIO, the DirectIO event handler and
                            // PollForUPOSEvent read from the session.
                            sessionContext.CodePageConversion = cdb.codePageConversion;

                        }
                    }
                }

                // The session becomes visible to other calls only after its event handlers and
                // configuration are set.
                AddSession(ConsumerID, sessionContext);

            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Needs a session from OpenSession, whose DeviceName, possibly taken from configuration
        /// there, selects which device the library constructs; errors from Open reach the client
        /// through the PosControlException catch.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The device is created on the session's worker thread, where all other
                        // device calls for this session run as well.
                        sessionContext.Device = new Microsoft.PointOfService.ImageScanner(sessionContext.DeviceName);
                        // Open runs before any handler is attached, and the handlers are attached
                        // before DeviceEnabled or FreezeEvents change, so events released once
                        // FreezeEvents is cleared find the session's handlers in place.
                        ConcretizationDevice(sessionContext.Device).Open();

                        // The handlers belong to the session context; DisposeDevice detaches these
                        // same four delegates with -=, which removes a delegate only when it
                        // equals the one added, so the instances must stay the same until close.
                        ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                        ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                        ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                        ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;

                        // Power notification is switched on only when the session asks for it and
                        // the device reports Advanced power reporting; otherwise the device
                        // default is kept.
                        if (sessionContext.PowerNotify == Common.SwitchType.Enabled)
                        {
                            // With CapPowerReporting Advanced the masked value equals Advanced and
                            // notification is turned on; with Standard or None it does not, and
                            // PowerNotify keeps the device's own value.
                            if ((ConcretizationDevice(sessionContext.Device).CapPowerReporting & Microsoft.PointOfService.PowerReporting.Advanced) == Microsoft.PointOfService.PowerReporting.Advanced)
                            {
                                ConcretizationDevice(sessionContext.Device).PowerNotify = Microsoft.PointOfService.PowerNotification.Enabled;
                            }
                        }
                        // DeviceEnabled is set before FreezeEvents is cleared, so events are
                        // released only once the device is already enabled.
                        if (sessionContext.DeviceEnabled == Common.SwitchType.Enabled)
                        {
                            ConcretizationDevice(sessionContext.Device).DeviceEnabled = true;
                        }
                        // Only Disabled clears FreezeEvents; any other session value leaves
                        // FreezeEvents as the freshly opened device has it.
                        if (sessionContext.FreezeEvents == Common.SwitchType.Disabled)
                        {
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = false;
                        }
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Keeps the session registered, so OpenDevice can follow on the same ConsumerID; only the
        /// device and its temporary files are released.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate ()
                    {
                        // Runs on the worker thread so that closing is ordered after any device
                        // calls already queued for this session.
                        DisposeDevice(sessionContext);
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Unlike CloseDevice, this path calls CloseSessionResources on the calling WCF thread, not
        /// through ExecuteOnWorkerThread, so DisposeDevice runs outside the session's device thread
        /// here.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the session is removed, so a failure while closing
                // leaves the session registered and reachable for another close.
                CloseSessionResources(sessionContext);
                RemoveSessionContext(ConsumerID);
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Forwarded as is; this method does not touch the session's polling state
                        // such as DeviceEventArgs, so an event already handed to PollForUPOSEvent
                        // stays where it was.
                        ConcretizationDevice(sessionContext.Device).ClearInput();
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The data event handlers call the same device method when a
                        // DataContainedEvent reply sets CallClearInputProperties; this is the
                        // direct client route to it.
                        ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                    });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void StartSession(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // No session state records whether a scanning session is active; the call
                        // is forwarded and any state rule is the device's to enforce.
                        ConcretizationDevice(sessionContext.Device).StartSession();
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void StopSession(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // StopSession is forwarded even if StartSession was never called; the
                        // device decides the result.
                        ConcretizationDevice(sessionContext.Device).StopSession();
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Level is converted to the device enum, for example Interactive to
                        // Microsoft.PointOfService.HealthCheckLevel.Interactive; the result text
                        // is read afterwards through GetCheckHealthText, since this method returns
                        // nothing.
                        ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                         // Timeout is passed unchanged in milliseconds; other calls for this
                         // session queue behind the claim on the device thread until it succeeds
                         // or times out.
                         ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // di starts as an empty DirectIOData so the reply can be built after the delegate;
                // the device's result replaces it when the call succeeds.
                Microsoft.PointOfService.DirectIOData di = new Microsoft.PointOfService.DirectIOData();
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Obj must be a string or null; any other type fails this cast with
                        // InvalidCastException, which is not mapped to a UposException.
                        string artsBinaryObj = (string)Obj;
                        // ConvertARTSBinaryToString and ConvertStringToARTSBinary form a pair
                        // driven by IsLegacySO and CodePageConversion; the DirectIO event handler
                        // and PollForUPOSEvent use the same pair, so a change to the encoding must
                        // be made in all of them.
                        string deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, artsBinaryObj);
                        di = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                    });
                // The reply is built after the worker thread returns, from the DirectIOData that
                // the device gave back.
                return new DirectIOData()
                {
                    Data = di.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)di.Object)
                };
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Drops only the claim: the device stays open and the session stays registered, and the
        /// temporary firmware files are deleted as soon as the claim is released instead of waiting
        /// for the device to close.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // precondition processing
                        bool preFreezeEventsValue = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                        // Events are frozen and running handlers drained before Release, so no
                        // handler touches the device while it is being released; the earlier
                        // FreezeEvents value is restored afterward.
                        WaitForEventHandlerReturned(sessionContext);

                        try
                        {
                            // main processing
                            ConcretizationDevice(sessionContext.Device).Release();

                            // postcondition processing
                            DeleteAsyncTemporaryFiles(sessionContext);
                        }
                        finally
                        {
                            // Because this runs in finally, a Release that throws still gets
                            // FreezeEvents back, but the temporary files are then kept, since
                            // DeleteAsyncTemporaryFiles runs only after Release returns normally.
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = preFreezeEventsValue;
                        }
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        // The names are gathered on the device thread; a null StatisticsBuffer
                        // makes the foreach throw NullReferenceException, which leaves through the
                        // general catch rather than as a UposException.
                        List<string> arg = new List<string>();
                        // Only each Statistic's Name is used; a Value sent by the client is
                        // ignored here, unlike in UpdateStatistics.
                        foreach (UnifiedPOS.ImageScanner.V1_4.Statistic entity in StatisticsBuffer)
                        {
                            arg.Add(entity.Name);
                        }
                        // The UPOS statistics call is mapped by count: an empty list resets
                        // everything, one name may be a category keyword, and several names are
                        // passed through as a list.
                        switch (arg.Count)
                        {
                            case 0:
                                device.ResetStatistics();
                                break;
                            case 1:
                                string statisticName = arg[0];
                                switch (statisticName)
                                {
                                    // An empty name means the whole POS category, "M_" the
                                    // manufacturer category and "U_" the UnifiedPOS category; any
                                    // other single name resets only that statistic.
                                    case "":/*POS_S_CATEGORY_POS*/
                                        device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                        break;
                                    case "M_":/*POS_S_CATEGORY_DEVICE_MANUFACTURER*/
                                        device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":/*POS_S_CATEGORY_DEVICE_UNIFIED_POS*/
                                        device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                        break;
                                    default:
                                        device.ResetStatistic(statisticName);
                                        break;
                                }
                                break;
                            default:
                                // With two or more names no category keyword is recognized, so
                                // {"", "M_"} is passed to the device as two literal names.
                                device.ResetStatistics(arg.ToArray());
                                break;
                        }
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                string getResult = null;
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        List<string> arg = new List<string>();
                        // Same name-only mapping as ResetStatistics: a single "U_" retrieves the
                        // whole UnifiedPOS category, while any other single name retrieves just
                        // that statistic.
                        foreach (UnifiedPOS.ImageScanner.V1_4.Statistic statistic in StatisticsBuffer)
                        {
                            arg.Add(statistic.Name);
                        }
                        switch (arg.Count)
                        {
                            // With no names, every statistic is retrieved; the result is the XML
                            // string that the device returns.
                            case 0:
                                getResult = device.RetrieveStatistics();
                                break;
                            case 1:
                                string statisticName = arg[0];
                                switch (statisticName)
                                {
                                    case "":/*POS_S_CATEGORY_POS*/
                                        getResult = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                        break;
                                    case "M_":/*POS_S_CATEGORY_DEVICE_MANUFACTURER*/
                                        getResult = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":/*POS_S_CATEGORY_DEVICE_UNIFIED_POS*/
                                        getResult = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                        break;
                                    default:
                                        getResult = device.RetrieveStatistic(statisticName);
                                        break;
                                }
                                break;
                            default:
                                // Several names go through as an array, and, as in
                                // ResetStatistics, keywords in a longer list count as plain names.
                                getResult = device.RetrieveStatistics(arg.ToArray());
                                break;
                        }
                    });
                return getResult;
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                        List<Microsoft.PointOfService.Statistic> arg = new List<Microsoft.PointOfService.Statistic>();
                        foreach (UnifiedPOS.ImageScanner.V1_4.Statistic entity in StatisticsBuffer)
                        {
                            // Each client Statistic becomes a device Statistic carrying both Name
                            // and Value, in the order received.
                            arg.Add(new Microsoft.PointOfService.Statistic(entity.Name, entity.Value));
                        }
                        switch (arg.Count)
                        {
                            // An empty list is passed on as an empty array instead of a
                            // category-wide update.
                            case 0:
                                device.UpdateStatistics(arg.ToArray());
                                break;
                            case 1:
                                Microsoft.PointOfService.Statistic statistic = arg[0];
                                // The same category keywords as in ResetStatistics apply, with the
                                // single statistic's value used for the whole category.
                                switch (statistic.Name)
                                {
                                    case "":/*POS_S_CATEGORY_POS*/
                                        // A single entry named "" sets every statistic in the All
                                        // category to that one value, for example 0.
                                        device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, statistic.Value);
                                        break;
                                    case "M_":/*POS_S_CATEGORY_DEVICE_MANUFACTURER*/
                                        device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, statistic.Value);
                                        break;
                                    case "U_":/*POS_S_CATEGORY_DEVICE_UNIFIED_POS*/
                                        device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, statistic.Value);
                                        break;
                                    default:
                                        device.UpdateStatistic(statistic.Name, statistic.Value);
                                        break;
                                }
                                break;
                            default:
                                // With two or more entries each keeps its own Value, and category
                                // keywords are not expanded.
                                device.UpdateStatistics(arg.ToArray());
                                break;
                        }
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // result is written two delegates deep, inside the helper's callback and then on
                // the device thread, and read after the helper returns.
                UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult result = UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Unknown;
                // The firmware reference is resolved to a local temporary file first; the file
                // name is recorded on the session so it is deleted at Release or device close.
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName,
                    true,
                    delegate(string tempFileName)
                    {
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The name is recorded before the device call, so the file is
                                // still cleaned up later if the compare throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // The mapping is one to one, for instance
                                // Microsoft.PointOfService.CompareFirmwareResult.Older to
                                // UnifiedPOS CompareFirmwareResult.Older.
                                result = (UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            });
                    });
                // result stays Unknown when the helper never runs the callback.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // The second argument differs from CompareFirmwareVersion (false here, true
                // there); its effect lies in UriToTempFileHelper.
                Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, 
                    false,
                    delegate(string tempFileName)
                    {
                        Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // As in CompareFirmwareVersion, the name is recorded before the
                                // device call; deletion happens later through
                                // DeleteAsyncTemporaryFiles at Release or device close, not when
                                // this call returns.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
            }
            catch(Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw new FaultException<UposException>(
                    new UposException()
                    {
                        ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)Convert[ex.ErrorCode],
                        ErrorCodeExtended = ex.ErrorCodeExtended
                    }, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Needs no session; it returns the version given at construction.
        /// </summary>
        public virtual UnifiedPOS.ImageScanner.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }
        #endregion

        #region Device event handle
        /// <summary>
        /// Shared by all sessions: it keeps no state of its own, takes the session from sender, and
        /// returns only when delivery in either mode has ended.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                try
                {
                    Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                    // Marks an event as in progress so that Release and DisposeDevice can wait for
                    // it through WaitForEventHandlerReturned before touching the device; the
                    // finally block always clears it.
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        // The callback runs on its own thread and this handler joins it, so the
                        // device event is not completed until the consumer has answered or the
                        // retry loop gives up.
                        Thread th = new Thread(
                            delegate ()
                            {
                                // ConcretizationConsumerEventPort casts the stored channel on the
                                // new thread; an object that is not an ImageScannerEvent gives
                                // null, and the first event call then fails as a non-network
                                // error, ending delivery.
                                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                // retry is reset to false at the start of each attempt, so the
                                // event is sent again only after a network failure.
                                bool retry = false;
                                do
                                {
                                    try
                                    {
                                        retry = false;
                                        // With registered request properties, the listed device
                                        // properties are read by reflection at send time and go
                                        // out as a DataContainedEvent whose reply can ask to clear
                                        // input properties or re-enable data events.
                                        if (sessionContext.EventRequestProperties != null)
                                        {
                                            Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                                            Type dataType = device.GetType();
                                            UnifiedPOS.ImageScannerEvents.V1_4.ParameterList rps = new UnifiedPOS.ImageScannerEvents.V1_4.ParameterList();
                                            foreach (string elem in sessionContext.EventRequestProperties)
                                            {
                                                // The names were checked against the device type in
                                                // SetEventRequestProperties, so GetProperty is
                                                // expected to find each one here.
                                                object requestValue = dataType.GetProperty(elem).GetValue(device, null);
                                                rps.Add(elem, requestValue);
                                            }
                                            // sessionContext.Device.ToString() is the Source here,
                                            // matching the Source PollForUPOSEvent fills in, so a
                                            // consumer sees the same device name in either mode.
                                            UnifiedPOS.ImageScannerEvents.V1_4.DataContainedEventData requestResult = eventPort.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, rps);
                                            // The reply's two flags are applied to the device at
                                            // once on the delivery thread, while the handler that
                                            // started it is still waiting in Join.
                                            if (requestResult.CallClearInputProperties)
                                            {
                                                device.ClearInputProperties();
                                            }
                                            if (requestResult.SetDataEventEnabled)
                                            {
                                                device.DataEventEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            // A plain DataEvent carries only EventId, TimeStamp
                                            // and Status, and no reply value is read, so nothing
                                            // is applied to the device after it.
                                            eventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Only timeouts and unreachable endpoints are retried, and
                                        // retries continue with no limit until the session is
                                        // closed; any other failure ends delivery of this event
                                        // without a retry.
                                        if (ex is TimeoutException || ex is EndpointNotFoundException)
                                        {
                                            retry = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            else
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (retry);
                            });
                        // Join has no timeout, so this handler waits as long as the retry loop
                        // keeps running.
                        th.Start();
                        th.Join();
                    }
                    else
                    {
                        // Polling mode hands the event to the waiting PollForUPOSEvent through
                        // DeviceEventArgs, then blocks this device event thread until the client
                        // answers with SetEventResponse or EventResponseTimeout expires.
                        sessionContext.DeviceEventArgs = e;
                        // DeviceEventArgs is overwritten for every event; PollForUPOSEvent and
                        // SetEventResponse both read this single slot, so they see only the most
                        // recent event.
                        sessionContext.DeviceEventHappened.Signal();
                        // When no response arrives in time, neither ClearInputProperties nor
                        // DataEventEnabled is touched, so the device stays as the event left it.
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // The ClearInputProperties and DataEventEnabled flags from the client
                            // are applied only when event request properties are registered, that
                            // is, when the client was sent a DataContainedEvent instead of a plain
                            // DataEvent.
                            if (sessionContext.EventRequestProperties != null)
                            {
                                if (sessionContext.CallClearInputProperties)
                                {
                                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                                }
                                if (sessionContext.SetDataEventEnabled)
                                {
                                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                                }
                            }
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // Both catches log and end the handler without rethrowing, so no delivery
                    // failure propagates back to the device's event dispatch.
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                // The flag is cleared in finally so that a failed callback or response wait cannot
                // leave Release or Close waiting on a handler that already returned.
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                try
                {
                    Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        Thread th = new Thread(
                            delegate ()
                            {
                                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                bool retry = false;
                                do
                                {
                                    try
                                    {
                                        retry = false;
                                        // Arguments check processing
                                        string deviceObj = (string)e.Object;
                                        // Event payload strings are converted from the device form
                                        // to the ARTS binary string form before they reach the
                                        // consumer, and the reply is converted back, using the
                                        // session's legacy flag and code page setting.
                                        string artsBinaryObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceObj);

                                        // Main processing
                                        UnifiedPOS.ImageScannerEvents.V1_4.DirectIOData di = eventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinaryObj);

                                        // Result processing
                                        e.Data = di.Data;
                                        // Writing e.Data and e.Object back into the event args is
                                        // how the consumer's answer reaches the device; after a
                                        // non-network failure e keeps the values the device
                                        // supplied.
                                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)di.Obj);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex is TimeoutException || ex is EndpointNotFoundException)
                                        {
                                            retry = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            else
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (retry);
                            });
                        th.Start();
                        th.Join();
                    }
                    else
                    {
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // The response stored by SetEventResponse for a DirectIO event is the
                            // DirectIOData from the client; Data and Obj are written back into the
                            // event args so the device sees the client's answer.
                            UnifiedPOS.ImageScanner.V1_4.DirectIOData di = sessionContext.DeviceEventResponse as UnifiedPOS.ImageScanner.V1_4.DirectIOData;
                            // SetEventResponse accepts a DirectIO response only while
                            // DeviceEventArgs is a DirectIOEventArgs with the same EventID, so the
                            // stored DeviceEventResponse is the client's DirectIOData for this
                            // event.
                            e.Data = di.Data;
                            e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)di.Obj);
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                try
                {
                    Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        Thread th = new Thread(
                            delegate ()
                            {
                                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                bool retry = false;
                                do
                                {
                                    try
                                    {
                                        retry = false;
                                        // The three enums go to the event contract's types through
                                        // EventConvert and the reply comes back the same way; a
                                        // device ErrorResponse.Retry is offered as
                                        // ImageScannerEvents ErrorResponse.Retry, and a consumer
                                        // answer ContinueInput becomes
                                        // Microsoft.PointOfService.ErrorResponse.ContinueInput.
                                        UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse res = eventPort.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                            (UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                            e.ErrorCodeExtended, (UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                            (UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                        // The device's proposed response is replaced only after a
                                        // successful call; a retried attempt leaves e untouched
                                        // until one succeeds.
                                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex is TimeoutException || ex is EndpointNotFoundException)
                                        {
                                            retry = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                                // Once the session is closed, the retry loop stops
                                                // and answers the device with Clear instead of the
                                                // ErrorResponse the device proposed.
                                                e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                                break;
                                            }
                                            else
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // For a failure other than a timeout or unreachable
                                            // endpoint, e.ErrorResponse keeps the value the device
                                            // proposed, unlike the closed-session path above that
                                            // forces Clear.
                                            break;
                                        }
                                    }
                                } while (retry);
                            });
                        th.Start();
                        th.Join();
                    }
                    else
                    {
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // A timed-out or missing error response falls back to Clear, so the device
                        // is never left waiting on an unanswered error event.
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            UnifiedPOS.ImageScanner.V1_4.ErrorResponse res = (UnifiedPOS.ImageScanner.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                            // The client's service-contract ErrorResponse is converted through
                            // EventConvert; Retry from the client becomes
                            // Microsoft.PointOfService.ErrorResponse.Retry.
                            e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                        }
                        else
                        {
                            e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                try
                {
                    Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                    // The in-progress flag is still raised and cleared here, so Release and
                    // DisposeDevice wait for this handler like the others although the callback
                    // path sends nothing.
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        Thread th = new Thread(
                            delegate ()
                            {
                                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                bool retry = false;
                                do
                                {
                                    // The try block is empty, so no output-complete notification
                                    // is sent in callback mode; the thread starts and ends at
                                    // once.
                                    try
                                    {
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex is TimeoutException || ex is EndpointNotFoundException)
                                        {
                                            retry = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            else
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (retry);
                            });
                        th.Start();
                        th.Join();
                    }
                    else
                    {
                        sessionContext.DeviceEventArgs = e;
                        // In polling mode the output-complete event is still handed over, and
                        // PollForUPOSEvent returns it as an empty ImageScannerEvent.
                        sessionContext.DeviceEventHappened.Signal();
                        // The wait result is ignored because output-complete and status events
                        // carry no response to apply; the wait only holds the device thread until
                        // the client acknowledges or the timeout passes.
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);  // no parameter
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                try
                {
                    Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                    sessionContext.UPOSEventHandlingOnGoing = true;

                    if (sessionContext.ConsumerEventPort != null)
                    {
                        Thread th = new Thread(
                            delegate ()
                            {
                                UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                bool retry = false;
                                do
                                {
                                    try
                                    {
                                        retry = false;
                                        // Only EventId, TimeStamp and Status are sent and no
                                        // result is used, so nothing is applied to the device
                                        // afterwards.
                                        eventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex is TimeoutException || ex is EndpointNotFoundException)
                                        {
                                            retry = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            else
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (retry);
                            });
                        th.Start();
                        th.Join();
                    }
                    else
                    {
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // A polling client releases this wait by answering with a
                        // StatusUpdateEventResponse whose EventID matches; otherwise the wait ends
                        // at EventResponseTimeout.
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);  // no parameter
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                Common.ISessionContext sessionContext = sender as Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// A polling client calls this repeatedly: each call waits up to EventPollingTimeout for
        /// the next device event, returns it in service-contract form, and leaves the device
        /// handler waiting until SetEventResponse answers or its own timeout passes.
        /// </summary>
        public virtual ImageScannerEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                /* Input parameter error checking processing*/
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Rejected before any waiting starts, so a callback-mode client gets an immediate
                // fault instead of a timeout.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException()
                    {
                        ErrorCode = ErrorCode.Illegal
                    }, "bi-direction mode.", new FaultCode("Server"));
                }

                /* Precondition processing */
                lock (sessionContext)
                {
                    // A second poll arriving while one is pending wakes the earlier one through
                    // OtherPollForUPOSEventCalled, then waits up to EventPollingTimeout for it to
                    // finish, so at most one poll per session waits on device events at a time.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The wait is bounded and its result is not checked, so if the earlier
                        // poll never signals, the new poll goes on after EventPollingTimeout
                        // anyway.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // A later poll inspects this flag inside the lock above; the finally block clears
                // it whatever the outcome.
                sessionContext.IsPollingNow = true;
                /* Main processing */
                Common.IEventWait[] events = new Common.IEventWait[2];
                events[0] = sessionContext.DeviceEventHappened;
                events[1] = sessionContext.OtherPollForUPOSEventCalled;
                // Index 0 means a device event arrived and 1 means a newer poll took over; any
                // other value is treated as a timeout, and every non-zero value returns null to
                // the caller.
                int returned = sessionContext.DeviceEventHappened.WaitForAny(events, sessionContext.EventPollingTimeout);
                try
                {

                    /* Result generate processing */
                    if (returned != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        // Obj is converted with ConvertStringToARTSBinary exactly as in the
                        // callback path, so polling and callback clients see the same ARTS binary
                        // string form.
                        Microsoft.PointOfService.DirectIOEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        ImageScannerEvent result = new ImageScannerEvent();
                        result.DirectIOEvent = new DirectIOEvent();
                        result.DirectIOEvent.Source = sessionContext.Device.ToString();
                        result.DirectIOEvent.EventID = deviceArgs.EventId;
                        result.DirectIOEvent.TimeStamp = deviceArgs.TimeStamp;
                        result.DirectIOEvent.EventNumber = deviceArgs.EventNumber;
                        result.DirectIOEvent.Data = deviceArgs.Data;
                        result.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)deviceArgs.Object);
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        ImageScannerEvent result = new ImageScannerEvent();
                        // The event form depends on the registration at poll time, not at event
                        // time; properties are read from the device when the poll returns.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            result.DataEvent = new DataEvent();
                            result.DataEvent.Source = sessionContext.Device.ToString();
                            result.DataEvent.EventID = deviceArgs.EventId;
                            result.DataEvent.TimeStamp = deviceArgs.TimeStamp;
                            result.DataEvent.Status = deviceArgs.Status;
                        }
                        else
                        {
                            Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
                            Type dataType = device.GetType();
                            ParameterList rps = new ParameterList();
                            foreach (string elem in sessionContext.EventRequestProperties)
                            {
                                object requestValue = dataType.GetProperty(elem).GetValue(device, null);
                                rps.Add(elem, requestValue);
                            }
                            result.DataContainedEvent = new DataContainedEvent();
                            result.DataContainedEvent.Source = sessionContext.Device.ToString();
                            result.DataContainedEvent.EventID = deviceArgs.EventId;
                            result.DataContainedEvent.TimeStamp = deviceArgs.TimeStamp;
                            result.DataContainedEvent.Status = deviceArgs.Status;
                            result.DataContainedEvent.Parameters = rps;
                        }
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        ImageScannerEvent result = new ImageScannerEvent();
                        result.ErrorEvent = new ErrorEvent();
                        result.ErrorEvent.Source = sessionContext.Device.ToString();
                        result.ErrorEvent.EventID = deviceArgs.EventId;
                        result.ErrorEvent.TimeStamp = deviceArgs.TimeStamp;
                        result.ErrorEvent.ErrorCode = (UnifiedPOS.ImageScanner.V1_4.ErrorCode)EventConvert[deviceArgs.ErrorCode];
                        result.ErrorEvent.ErrorCodeExtended = deviceArgs.ErrorCodeExtended;
                        result.ErrorEvent.ErrorLocus = (UnifiedPOS.ImageScanner.V1_4.ErrorLocus)EventConvert[deviceArgs.ErrorLocus];
                        result.ErrorEvent.ErrorResponse = (UnifiedPOS.ImageScanner.V1_4.ErrorResponse)EventConvert[deviceArgs.ErrorResponse];
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        // Output-complete events come back as an empty event object with none of
                        // the event fields filled in.
                        Microsoft.PointOfService.OutputCompleteEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        ImageScannerEvent result = new ImageScannerEvent();
                        return result;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        ImageScannerEvent result = new ImageScannerEvent();
                        result.StatusUpdateEvent = new StatusUpdateEvent();
                        result.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        result.StatusUpdateEvent.EventID = deviceArgs.EventId;
                        result.StatusUpdateEvent.TimeStamp = deviceArgs.TimeStamp;
                        result.StatusUpdateEvent.Status = deviceArgs.Status;
                        return result;
                    }
                    else
                    {
                        // Reached only for an event args type that is not handled above; the
                        // finally block still resets the polling state.
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Failure
                        }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    /* Postcondition processing */
                    sessionContext.IsPollingNow = false;
                    // A poll displaced by a newer call signals PreviousPollForUPOSEventEnded,
                    // which releases the newer poll waiting in the lock above; so does one that a
                    // newer call signalled after it had already ended by event or timeout, and
                    // Wait(0) also clears that takeover signal.
                    if (returned == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the Illegal and Failure faults raised above, is
                // logged and rethrown unchanged; unlike the device-call methods there is no
                // PosControlException mapping here.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Checks a polling client's answer against the event held in DeviceEventArgs and stores
        /// what the waiting handler needs: DirectIOData for DirectIO, the ErrorResponse for errors,
        /// the two flags for a DataContainedEvent, and nothing beyond the EventID for DataEvent and
        /// StatusUpdateEvent.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, ImageScannerEventResponse Response)
        {
            try
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Responses are accepted only in polling mode, matching PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException()
                    {
                        ErrorCode = ErrorCode.Illegal
                    }, "bi-direction mode.", new FaultCode("Server"));
                }
                else if (Response.DirectIOEventResponse != null)
                {
                    // Because the chain tests DirectIOEventResponse first, a Response with several
                    // parts set is judged only by its first non-null part, in the order DirectIO,
                    // Data, DataContained, Error, StatusUpdate.
                    Microsoft.PointOfService.DirectIOEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    // null here means the pending event is of another type or none has been handed
                    // over, so an answer of the wrong kind is rejected with Illegal.
                    if (deviceArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    // The EventID must match the event currently pending, so a late response to an
                    // earlier event is rejected instead of being applied to the current one.
                    if (Response.DirectIOEventResponse.EventID != deviceArgs.EventId)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Stored without conversion; the DirectIO handler converts Obj back to the
                    // device string form when it applies the response.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != deviceArgs.EventId)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // There are no properties to set up other than EventID
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != deviceArgs.EventId)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // With CallClearInputProperties true and SetDataEventEnabled false, the
                    // handler clears the input properties and leaves DataEventEnabled as the event
                    // left it.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (deviceArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != deviceArgs.EventId)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The service-contract ErrorResponse is stored as is; the error handler
                    // converts it through EventConvert and writes it into the device's event args.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs deviceArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (deviceArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != deviceArgs.EventId)
                    {
                        throw new FaultException<UposException>(new UposException()
                        {
                            ErrorCode = ErrorCode.Illegal
                        }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // There are no properties to set up other than EventID
                }
                else
                {
                    // Reached when every response part is null, such as an
                    // ImageScannerEventResponse with nothing set.
                    throw new FaultException<UposException>(new UposException()
                    {
                        ErrorCode = ErrorCode.Illegal
                    }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // Signalled only after validation passes; a rejected response leaves the device
                // thread waiting until EventResponseTimeout.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Only forwards to the base class; no session or device is closed by code in this method.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        #region Protected method
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check runs first, so a malformed ID reports "Invalid sessionID" even when
            // it would also be duplicated or unknown.
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                }, "Invalid sessionID.", new FaultCode("Server"));
            }
            // true is for opening a new session, where an existing ID is an error; false is for
            // every other call, where the ID must already exist.
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException()
                    {
                        ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                    }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException()
                    {
                        ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal
                    }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }
        protected override void CloseSessionResources(Common.ISessionContext sessionContext)
        {
            // The device is closed before the base class detaches the session's event handlers, so
            // any event raised during Close still reaches a live handler.
            DisposeDevice(sessionContext);

            CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }
        protected virtual void DisposeDevice(Common.ISessionContext sessionContext)
        {
            // With no device ever opened there is nothing to close or detach, so CloseDevice and
            // CloseSession succeed on a session that never called OpenDevice.
            if (sessionContext.Device == null)
            {
                return;
            }
            Microsoft.PointOfService.ImageScanner device = ConcretizationDevice(sessionContext.Device);
            // A device that is already Closed is left untouched, so its handlers stay subscribed
            // and Device is not set to null here; calling this twice on an open device is harmless
            // because the second call returns at the null check.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // Same order as in Release: freeze events, wait for handlers, then Close, so no
                // event handler runs against a closed device.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                device.Close();
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                // Setting Device to null makes every later property call fail with the Closed
                // fault from ConcretizationDevice until OpenDevice runs again.
                sessionContext.Device = null;
                // Temporary firmware files collected by CompareFirmwareVersion and UpdateFirmware
                // are removed only after the device is closed, because the service object may
                // still read them until then.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }
        /// <summary>
        /// Every device-facing member of this class goes through this method, so overriding it in a
        /// derived class changes how all of them obtain the device.
        /// </summary>
        protected virtual Microsoft.PointOfService.ImageScanner ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // A session whose device was never opened or was already closed reports the UPOS
            // Closed error instead of a null reference, which the callers pass to the client as a
            // fault.
            if (device == null)
            {
                throw new FaultException<UposException>(new UposException()
                {
                    ErrorCode = UnifiedPOS.ImageScanner.V1_4.ErrorCode.Closed
                }, "Closed", new FaultCode("Server"));
            }
            // The "as" cast returns null for a device of another type, so a non-ImageScanner
            // device would fail at its first member access rather than here.
            return device as Microsoft.PointOfService.ImageScanner;
        }
        /// <summary>
        /// Protected and virtual, so a derived class can change how the stored channel object
        /// becomes the event contract; each handler's delivery thread calls it once before its send
        /// loop.
        /// </summary>
        protected virtual UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.ImageScannerEvents.V1_4.ImageScannerEvent;
        }
        /// <summary>
        /// One table serves both directions, keyed by the enum value itself, and values from
        /// different enum types never collide because an Enum key compares type as well as value; a
        /// value not listed here throws KeyNotFoundException, which reaches the client as a general
        /// fault rather than a UposException.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<Enum, Enum>()
        {
            {Microsoft.PointOfService.PowerReporting.Advanced,    UnifiedPOS.ImageScanner.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None,        UnifiedPOS.ImageScanner.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard,    UnifiedPOS.ImageScanner.V1_4.PowerReporting.Standard},
            {UnifiedPOS.ImageScanner.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.ImageScanner.V1_4.PowerReporting.None,     Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.ImageScanner.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.ImageScanner.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled,  UnifiedPOS.ImageScanner.V1_4.PowerNotification.Enabled},
            {UnifiedPOS.ImageScanner.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.ImageScanner.V1_4.PowerNotification.Enabled,  Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Off,          UnifiedPOS.ImageScanner.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline,      UnifiedPOS.ImageScanner.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline,   UnifiedPOS.ImageScanner.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online,       UnifiedPOS.ImageScanner.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown,      UnifiedPOS.ImageScanner.V1_4.PowerState.Unknown},
            {UnifiedPOS.ImageScanner.V1_4.PowerState.Off,        Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.ImageScanner.V1_4.PowerState.Offline,    Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.ImageScanner.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.ImageScanner.V1_4.PowerState.Online,     Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.ImageScanner.V1_4.PowerState.Unknown,    Microsoft.PointOfService.PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy,   UnifiedPOS.ImageScanner.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.ImageScanner.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error,  UnifiedPOS.ImageScanner.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle,   UnifiedPOS.ImageScanner.V1_4.ControlState.Idle},
            {UnifiedPOS.ImageScanner.V1_4.ControlState.Busy,   Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.ImageScanner.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.ImageScanner.V1_4.ControlState.Error,  Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.ImageScanner.V1_4.ControlState.Idle,   Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External,      UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive,   UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal,      UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.Internal},
            {UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.External,    Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {UnifiedPOS.ImageScanner.V1_4.HealthCheckLevel.Internal,    Microsoft.PointOfService.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer,     UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older,     UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same,      UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown,   UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Newer,     Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Older,     Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Same,      Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.ImageScanner.V1_4.CompareFirmwareResult.Unknown,   Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy,                  UnifiedPOS.ImageScanner.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,                UnifiedPOS.ImageScanner.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated,            UnifiedPOS.ImageScanner.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,              UnifiedPOS.ImageScanner.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,                UnifiedPOS.ImageScanner.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,              UnifiedPOS.ImageScanner.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware,            UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,             UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed,            UnifiedPOS.ImageScanner.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,               UnifiedPOS.ImageScanner.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.ImageScanner.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {UnifiedPOS.ImageScanner.V1_4.FrameType.Still, Microsoft.PointOfService.FrameType.Still},
            {UnifiedPOS.ImageScanner.V1_4.FrameType.Video, Microsoft.PointOfService.FrameType.Video},
            {Microsoft.PointOfService.FrameType.Still,     UnifiedPOS.ImageScanner.V1_4.FrameType.Still},
            {Microsoft.PointOfService.FrameType.Video,     UnifiedPOS.ImageScanner.V1_4.FrameType.Video},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.All, Microsoft.PointOfService.ImageMode.All},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.DecodeOnly, Microsoft.PointOfService.ImageMode.DecodeOnly},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.StillDecode, Microsoft.PointOfService.ImageMode.StillDecode},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.StillOnly, Microsoft.PointOfService.ImageMode.StillOnly},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.VideoDecode, Microsoft.PointOfService.ImageMode.VideoDecode},
            {UnifiedPOS.ImageScanner.V1_4.ImageMode.VideoStill, Microsoft.PointOfService.ImageMode.VideoStill},
            {Microsoft.PointOfService.ImageMode.All, UnifiedPOS.ImageScanner.V1_4.ImageMode.All},
            {Microsoft.PointOfService.ImageMode.DecodeOnly, UnifiedPOS.ImageScanner.V1_4.ImageMode.DecodeOnly},
            {Microsoft.PointOfService.ImageMode.StillDecode, UnifiedPOS.ImageScanner.V1_4.ImageMode.StillDecode},
            {Microsoft.PointOfService.ImageMode.StillOnly, UnifiedPOS.ImageScanner.V1_4.ImageMode.StillOnly},
            {Microsoft.PointOfService.ImageMode.VideoDecode, UnifiedPOS.ImageScanner.V1_4.ImageMode.VideoDecode},
            {Microsoft.PointOfService.ImageMode.VideoStill, UnifiedPOS.ImageScanner.V1_4.ImageMode.VideoStill},
            {UnifiedPOS.ImageScanner.V1_4.ImageQuality.High, Microsoft.PointOfService.ImageQuality.High},
            {UnifiedPOS.ImageScanner.V1_4.ImageQuality.Low, Microsoft.PointOfService.ImageQuality.Low},
            {UnifiedPOS.ImageScanner.V1_4.ImageQuality.Medium, Microsoft.PointOfService.ImageQuality.Medium},
            {Microsoft.PointOfService.ImageQuality.High, UnifiedPOS.ImageScanner.V1_4.ImageQuality.High},
            {Microsoft.PointOfService.ImageQuality.Low, UnifiedPOS.ImageScanner.V1_4.ImageQuality.Low},
            {Microsoft.PointOfService.ImageQuality.Medium, UnifiedPOS.ImageScanner.V1_4.ImageQuality.Medium},
        };
        /// <summary>
        /// Kept apart from Convert because the event contract has its own ErrorCode, ErrorLocus and
        /// ErrorResponse enums with the same member names; ErrorResponse from the service contract
        /// is listed too, because polling clients answer error events with that type.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<Enum, Enum>()
        {
            {Microsoft.PointOfService.ErrorCode.Busy,       UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,     UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,   UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,     UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,   UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,  UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.ErrorLocus.Input,     UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output,    UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.Output},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
            {Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.ContinueInput},
            {Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.Retry},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.ImageScannerEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
            {UnifiedPOS.ImageScanner.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.ImageScanner.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.ImageScanner.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
        };
        #endregion

        #region ImageScanner Service Genarate Method

        /// <summary>
        /// Explicit interface implementation: the contract's GenerateConsumerID is served by the
        /// base class method and is reachable only through the ImageScanner interface, not through
        /// a reference typed as this class.
        /// </summary>
        string UnifiedPOS.ImageScanner.V1_4.ImageScanner.GenerateConsumerID() => base.GenerateConsumerID();
        #endregion
    }
}
