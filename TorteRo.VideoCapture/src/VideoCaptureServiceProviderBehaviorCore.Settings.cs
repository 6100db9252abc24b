/*
 * Exposes a set of video capture settings as service operations keyed by a consumer ID: paired
 * get/set calls for writable settings, and getters alone for PhotoTypeList,
 * RemainingRecordingTimeInSec, VideoColorSpaceList, VideoMaxFrameRate and VideoResolution. Each
 * call looks up the caller's session context and runs the property access on that session's device
 * worker thread. There, the stored device is passed through ConcretizationDevice and must
 * implement IVideoCapture116; any other device is rejected with an Illegal PosControlException.
 * Getters write into a local captured by the lambda and return it afterwards. PosControlExceptions
 * are logged and rewrapped as a FaultException carrying a UposException, with the error code
 * mapped through Convert; other exceptions are logged and rethrown as they are.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;
using OpenPOS.Extension;
using UnifiedPOS.VideoCapture.V1_4;
using PosOpos = Microsoft.PointOfService;

namespace TorteRo.VideoCapture
{
    public partial class VideoCaptureServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture, IDisposable
    {
        #region PhotoType

        /// <summary>
        /// Reads the device's PhotoType string for the session that belongs to ConsumerID. The
        /// steps here are repeated in every accessor below: session lookup, worker-thread hop,
        /// device conversion, interface test, then error translation. A change to that sequence has
        /// to be made in each method separately.
        /// </summary>
        public string GetPhotoType(string ConsumerID)
        {
            try
            {
                // Starts as null, the default for string, and is filled only inside the
                // worker-thread lambda. The caller gets the device value only if the lambda has
                // finished by the time ExecuteOnWorkerThread returns; otherwise the null passes
                // out unchanged.
                var result = default(string);
                // The session context supplies both the device object and the thread it is
                // accessed on. The lookup sits inside the try, so a failure to find the session
                // goes through the same logging catch blocks as a device error.
                var sessionContext = GetSessionContext(ConsumerID);
                // Device access is moved off the service call thread onto the session's own worker
                // thread, so all reads and writes made by this class for one consumer run on that
                // thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The interface test below is made on what ConcretizationDevice returns, not
                    // on sessionContext.Device itself, so any unwrapping or conversion done there
                    // decides which interfaces are visible.
                    var device = ConcretizationDevice(sessionContext.Device);
                    // Only devices implementing IVideoCapture116 expose these properties. The type
                    // test runs on every call, so a device without the interface fails on each
                    // request rather than once.
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).PhotoType;
                    }
                    else
                    {
                        // Illegal is the code used for an unsupported property. The exception is
                        // raised inside the lambda, so it reaches the catch blocks below only if
                        // ExecuteOnWorkerThread passes lambda exceptions back to the calling
                        // thread.
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                // GetCurrentMethod runs in the outer method's catch block, not inside the lambda,
                // so the log names GetPhotoType even when the exception was thrown on the worker
                // thread.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                // The POS library exception is translated into the service contract's
                // UposException, so the error reaches the client as a FaultException of that type
                // instead of a raw library exception.
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                // Convert is indexed by the library error code and the looked-up value is cast to
                // the contract's ErrorCode enum. For the unsupported-property case above, the key
                // is ErrorCode.Illegal.
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                // The extended code is copied across as is, without going through Convert.
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                // e.Message becomes the fault's reason text, so for the interface check above the
                // client sees "Property not supported.".
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                // Any non-POS exception is logged and then rethrown with a bare throw, which keeps
                // the original stack trace and skips the UposException conversion, so it does not
                // leave as a typed UposException fault.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes PhotoType to the session's device. This method does not validate the string;
        /// whether the value is accepted depends on the device's setter. If that setter throws a
        /// PosControlException, it is converted into a fault as in the getter.
        /// </summary>
        public void SetPhotoType(string ConsumerID, string PhotoType)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).PhotoType = PhotoType;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region PhotoTypeList

        /// <summary>
        /// Returns the supported photo types as a new PhotoTypeList filled from the device's own
        /// list on the worker thread.
        /// </summary>
        public PhotoTypeList GetPhotoTypeList(string ConsumerID)
        {
            try
            {
                // Created before the session lookup so the lambda has an object to fill. On an
                // unsupported device the exception path is taken, and this list is never returned.
                var result = new PhotoTypeList();
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        // AddRange copies the device's entries into the local list, so the object
                        // handed to the caller is a separate instance from the device's
                        // PhotoTypeList.
                        result.AddRange(((IVideoCapture116)device).PhotoTypeList);
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region RemainingRecordingTimeInSec

        /// <summary>
        /// Only a getter is provided for this value. The integer is passed through exactly as the
        /// device reports it, with no scaling or clamping in this method. It starts at 0 before the
        /// lambda assigns it.
        /// </summary>
        public int GetRemainingRecordingTimeInSec(string ConsumerID)
        {
            try
            {
                var result = default(int);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).RemainingRecordingTimeInSec;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region Saturation

        /// <summary>
        /// Reads the saturation value from the device; result starts at 0, the int default, before
        /// the worker thread replaces it.
        /// </summary>
        public int GetSaturation(string ConsumerID)
        {
            try
            {
                var result = default(int);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).Saturation;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes Saturation to the device unchanged. No range check is made here, so an
        /// out-of-range value is accepted or rejected by the device setter alone. A
        /// PosControlException raised by that setter becomes a fault through the catch below.
        /// </summary>
        public void SetSaturation(string ConsumerID, int Saturation)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).Saturation = Saturation;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                // A rejection by the device's Saturation setter is logged under SetSaturation,
                // because the log call runs in this method's catch block.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region Storage

        /// <summary>
        /// Returns the storage setting, converting the device's OpenPOS.Extension.Storage value
        /// into the contract's Storage enum.
        /// </summary>
        public UnifiedPOS.VideoCapture.V1_4.Storage GetStorage(string ConsumerID)
        {
            try
            {
                // Starts as the contract enum's default, which is its zero value.
                var result = default(UnifiedPOS.VideoCapture.V1_4.Storage);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        // A cast between two different enum types converts by underlying number,
                        // not by member name. Matching members must therefore have equal numbers
                        // in both enums, and a device value with no counterpart still passes
                        // through as an unnamed number.
                        result = (UnifiedPOS.VideoCapture.V1_4.Storage)((IVideoCapture116)device).Storage;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The reverse of GetStorage: the contract value is cast to OpenPOS.Extension.Storage
        /// before assignment. The same numeric correspondence between the two enums applies in this
        /// direction.
        /// </summary>
        public void SetStorage(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.Storage Storage)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).Storage = (OpenPOS.Extension.Storage)Storage;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                // A storage value the device refuses with a PosControlException reaches the client
                // as a fault, with its code mapped through Convert.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VerticalFlip

        /// <summary>
        /// Reads the vertical flip flag; result starts as false, so false is also what a caller
        /// sees if the lambda never assigns it.
        /// </summary>
        public bool GetVerticalFlip(string ConsumerID)
        {
            try
            {
                var result = default(bool);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).VerticalFlip;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets the vertical flip flag on the device. The bool goes through unchanged, and the
        /// device's setter decides whether the change is allowed in its current state.
        /// </summary>
        public void SetVerticalFlip(string ConsumerID, bool VerticalFlip)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).VerticalFlip = VerticalFlip;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoCaptureMode

        /// <summary>
        /// Returns the capture mode, converting OpenPOS.Extension.VideoCaptureMode into the
        /// contract's VideoCaptureMode.
        /// </summary>
        public UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode GetVideoCaptureMode(string ConsumerID)
        {
            try
            {
                var result = default(UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        // As with Storage, this is a numeric cast between two separate enum types,
                        // so members correspond by value rather than by name.
                        result = (UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode)((IVideoCapture116)device).VideoCaptureMode;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Casts the contract mode to OpenPOS.Extension.VideoCaptureMode by number and assigns it
        /// to the device. A contract value without a matching device member is passed on as a raw
        /// number.
        /// </summary>
        public void SetVideoCaptureMode(string ConsumerID, UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode VideoCaptureMode)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).VideoCaptureMode = (OpenPOS.Extension.VideoCaptureMode)VideoCaptureMode;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoColorSpace

        /// <summary>
        /// Reads the current colour space name as a string; result starts as null until the lambda
        /// stores the device's value.
        /// </summary>
        public string GetVideoColorSpace(string ConsumerID)
        {
            try
            {
                var result = default(string);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).VideoColorSpace;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes the colour space string to the device. Nothing here checks it against
        /// GetVideoColorSpaceList, so an unlisted name is sent to the device's setter as is.
        /// </summary>
        public void SetVideoColorSpace(string ConsumerID, string VideoColorSpace)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).VideoColorSpace = VideoColorSpace;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoColorSpaceList

        /// <summary>
        /// Returns the device's colour space names copied into a new VideoColorSpaceList, in the
        /// same way GetPhotoTypeList builds its result.
        /// </summary>
        public VideoColorSpaceList GetVideoColorSpaceList(string ConsumerID)
        {
            try
            {
                // Built before the lambda runs and filled there. When the device fails the
                // interface test, it is dropped along with the exception.
                var result = new VideoColorSpaceList();
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        // The entries are copied, so the caller cannot modify the device's own
                        // list through the returned object.
                        result.AddRange(((IVideoCapture116)device).VideoColorSpaceList);
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoFrameRate

        /// <summary>
        /// Reads the current frame rate; result starts at 0 before the worker thread replaces it
        /// with the device's value.
        /// </summary>
        public int GetVideoFrameRate(string ConsumerID)
        {
            try
            {
                var result = default(int);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).VideoFrameRate;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends the requested rate straight to the device. No comparison with VideoMaxFrameRate or
        /// check for zero or negative values is made here, so such limits are up to the device
        /// setter.
        /// </summary>
        public void SetVideoFrameRate(string ConsumerID, int VideoFrameRate)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        ((IVideoCapture116)device).VideoFrameRate = VideoFrameRate;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoMaxFrameRate

        /// <summary>
        /// Getter only: reads the device's maximum frame rate as an int and passes it through
        /// without adjustment.
        /// </summary>
        public int GetVideoMaxFrameRate(string ConsumerID)
        {
            try
            {
                var result = default(int);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).VideoMaxFrameRate;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region VideoResolution

        /// <summary>
        /// Getter only: reads the current resolution as the device's string. The format of that
        /// string is whatever the device produces; this method does not parse it.
        /// </summary>
        public string GetVideoResolution(string ConsumerID)
        {
            try
            {
                var result = default(string);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    if (device is IVideoCapture116)
                    {
                        result = ((IVideoCapture116)device).VideoResolution;
                    }
                    else
                    {
                        throw new PosOpos.PosControlException("Property not supported.", PosOpos.ErrorCode.Illegal);
                    }
                });

                // Null is returned here only if the device reported null or the lambda did not
                // assign result before ExecuteOnWorkerThread returned.
                return result;
            }
            catch (PosOpos.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                var exception = new UnifiedPOS.VideoCapture.V1_4.UposException();
                exception.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.VideoCapture.V1_4.UposException>(exception, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion
    }
}
