/*
 * Serves one group of the VideoCapture service contract's property operations: a getter for each
 * property, taking a ConsumerID, and a matching setter for the writable ones. Every operation
 * first looks up the caller's session context. It then hands a delegate to that context's
 * DeviceThread, and the delegate resolves the session's device through ConcretizationDevice and
 * reads or writes the same-named property on it as IVideoCapture116. A device that is not
 * IVideoCapture116 raises an Illegal PosControlException. Any PosControlException is logged and
 * rethrown as a FaultException carrying a UposException, whose ErrorCode comes from the Convert
 * lookup; any other exception is logged and rethrown unchanged. Nothing is cached between calls,
 * so each call resolves the context and the device anew.
 */
using System;
using System.ServiceModel;
using System.Reflection;

using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.VideoCapture.V1_4;
using OpenPOS.Extension;

namespace TorteRo.VideoCapture
{
    /// <summary>
    /// IVideoCaptureService Operation Contracts Implementation, the run between part 1
    /// (.DeviceInfoAndCaps) and .Settings: CapSaturation ... PhotoResolutionList, served like the
    /// properties of .DeviceInfoAndCaps.
    /// </summary>
    public partial class VideoCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, global::UnifiedPOS.VideoCapture.V1_4.VideoCapture
    {
        // CapSaturation Property
        public bool GetCapSaturation(string ConsumerID)
        {
            // result is assigned only inside the try and returned after it. This compiles because
            // both catch blocks end in a throw, so control reaches the return only when the try
            // completed.
            bool result;
            // The try covers session lookup, device resolution and the read, so a failure in any
            // of those steps passes through one of the two catch blocks below.
            try
            {
                // The false here is never sent to a client: the delegate overwrites it on success,
                // and any failure leaves by an exception. The initial value is still required,
                // because the compiler does not count an assignment made inside the delegate as
                // definitely assigning value before the read further down.
                bool value = false;
                // Each ConsumerID selects its own context, and with it the DeviceThread and Device
                // used below. The lookup sits inside the try, so a PosControlException from
                // GetSessionContext is translated into a fault the same way as one from the
                // device.
                var Context = GetSessionContext(ConsumerID);

                // The device is resolved and read inside this delegate, on the context's
                // DeviceThread rather than on the thread serving the request. The code reads value
                // right after this call, so it relies on ExecuteOnWorkerThread returning only
                // after the delegate has run, and on an exception thrown inside the delegate
                // reaching the catch blocks here.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ConcretizationDevice is called with the session's Device on every call, and
                    // its result is used only through the type test below.
                    var device = ConcretizationDevice(Context.Device);
                    // The pattern test is false for a null result as well as for a device of
                    // another type, so both cases end in the Illegal exception.
                    if (device is IVideoCapture116 targetDevice)
                    {
                        value = targetDevice.CapSaturation;
                    }
                    else
                    {
                        // Illegal with an extended code of 0 marks the property as unavailable for
                        // this device. The exception leaves the delegate as a PosControlException,
                        // so the client receives a UposException fault with the mapped Illegal
                        // code.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                // Reaching this line means the delegate completed without throwing, so value now
                // holds the device's reading.
                result = value;
            }
            catch (PosControlException pose)
            {
                // MethodBase.GetCurrentMethod() here names GetCapSaturation itself, not the
                // anonymous delegate, because this catch runs in the outer method.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                // The UposException is the fault detail the contract carries, so the client gets a
                // typed error rather than the service-side PosControlException.
                UposException e = new UposException();
                // Convert is indexed by the Microsoft.PointOfService error code, and its result is
                // cast to the contract's ErrorCode enum; in the unsupported-property case above,
                // the key is ErrorCode.Illegal. An enum cast works on the numeric value, not on
                // member names.
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                // The extended code passes through unmapped; for example, it is 0 for the Illegal
                // case thrown above.
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                // FaultException<UposException> is the WCF typed fault: the client receives the
                // UposException as the fault detail and pose.Message as the fault reason.
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                // Anything other than a PosControlException is logged under the same method name
                // but is not translated.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // The bare throw rethrows the original exception with its stack trace intact, so
                // the WCF host decides how that exception reaches the client.
                throw;
            }

            return result;
        }

        // CapStorage Property
        public global::UnifiedPOS.VideoCapture.V1_4.CapStorage GetCapStorage(string ConsumerID)
        {
            // The flow matches GetCapSaturation, except that the value crosses between two enum
            // types.
            global::UnifiedPOS.VideoCapture.V1_4.CapStorage result;
            try
            {
                // default(CapStorage) is the enum's zero value. Like the false above, it only
                // satisfies definite assignment, and it is either replaced or never returned.
                global::UnifiedPOS.VideoCapture.V1_4.CapStorage value = default(global::UnifiedPOS.VideoCapture.V1_4.CapStorage);
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The device's CapStorage is converted to the contract's CapStorage by an
                        // explicit enum cast, which keeps the underlying number and ignores member
                        // names. Both enums therefore have to number their members alike, because
                        // a device value with no matching contract member is still cast without
                        // error.
                        value = (global::UnifiedPOS.VideoCapture.V1_4.CapStorage)targetDevice.CapStorage;
                    }
                    else
                    {
                        // Because this is thrown inside the delegate, value is never assigned and
                        // result stays unset; the method leaves through the catch blocks instead.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                // For a device that is not IVideoCapture116, pose.ErrorCode is ErrorCode.Illegal,
                // and the Convert entry for that key, cast to the contract enum, is the code the
                // client sees.
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVerticalFlip Property
        public bool GetCapVerticalFlip(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                // Each getter in this group hands a fresh anonymous delegate to
                // ExecuteOnWorkerThread. The delegate closes over the local value, and that
                // closure is how the reading gets back to this thread.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The device returns a bool and the contract returns a bool, so the flag
                        // is passed through with no conversion, unlike the enum cast in
                        // GetCapStorage.
                        value = targetDevice.CapVerticalFlip;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                // LogWriteLineException runs before the fault is built, so the log keeps the
                // original PosControlException in full, while the client sees only its mapped
                // codes and its message.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVideo Property
        public bool GetCapVideo(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // CapVideo is read in the same delegate that resolved the device, so the
                        // type test and the read see the same device object.
                        value = targetDevice.CapVideo;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                // Exceptions such as a failure inside ConcretizationDevice that is not a
                // PosControlException end up here and propagate untranslated.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVideoColorSpace Property
        public bool GetCapVideoColorSpace(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                // No lock is taken in this method. Whatever keeps concurrent calls for the same
                // session apart depends on how ExecuteOnWorkerThread runs its delegates.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The capability flag is read from the device on each call and is not
                        // stored by this class, so a later call can return a different answer if
                        // the session's device changes.
                        value = targetDevice.CapVideoColorSpace;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVideoFrameRate Property
        public bool GetCapVideoFrameRate(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Only IVideoCapture116 is tested, and this method has no fallback to
                        // another device interface, so every other device type is refused.
                        value = targetDevice.CapVideoFrameRate;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVideoResolution Property
        public bool GetCapVideoResolution(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        value = targetDevice.CapVideoResolution;
                    }
                    else
                    {
                        // The message text is the same for every property in this group, so the
                        // fault reason alone does not say which property failed; the logged method
                        // name does.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // CapVideoType Property
        public bool GetCapVideoType(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // CapVideoType is read as a bool capability flag and returned to the
                        // contract unchanged.
                        value = targetDevice.CapVideoType;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // AutoExposure Property
        public bool GetAutoExposure(string ConsumerID)
        {
            // AutoExposure is the first writable property in this group. This getter and
            // SetAutoExposure reach the same device property through identical session and thread
            // steps.
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The getter returns the device's current AutoExposure and does not
                        // remember what SetAutoExposure last wrote.
                        value = targetDevice.AutoExposure;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        /// <summary>
        /// A setter has no result to carry back, so it needs no captured local. The delegate
        /// captures the parameter instead and writes it to the device on the worker thread.
        /// </summary>
        public void SetAutoExposure(string ConsumerID, bool AutoExposure)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // No range or value check happens here. Whatever the device's AutoExposure
                        // setter accepts or rejects decides the outcome, and a PosControlException
                        // it throws becomes a fault carrying that exception's own error code.
                        targetDevice.AutoExposure = AutoExposure;
                    }
                    else
                    {
                        // A device that is not IVideoCapture116 is refused before any assignment,
                        // so nothing is written to it.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // Unexpected failures from the setter pass to the caller unchanged, as in the
                // getters.
                throw;
            }
        }

        // AutoFocus Property
        public bool GetAutoFocus(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The reading comes from the same delegate pattern as AutoExposure,
                        // through a separate device property.
                        value = targetDevice.AutoFocus;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetAutoFocus(string ConsumerID, bool AutoFocus)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                // GetAutoFocus and this setter both run on the session's DeviceThread, so a read
                // that follows a completed set goes through the same worker as the write.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The bool is forwarded as given; both true and false go straight to the
                        // device property.
                        targetDevice.AutoFocus = AutoFocus;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // AutoGain Property
        public bool GetAutoGain(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        value = targetDevice.AutoGain;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetAutoGain(string ConsumerID, bool AutoGain)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Each setter call resolves the device again through ConcretizationDevice,
                        // so the setting is applied to whichever device the session holds at the
                        // time of the call.
                        targetDevice.AutoGain = AutoGain;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // AutoWhiteBalance Property
        public bool GetAutoWhiteBalance(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Returns the device's AutoWhiteBalance as it stands at the moment of the
                        // call on the worker thread.
                        value = targetDevice.AutoWhiteBalance;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetAutoWhiteBalance(string ConsumerID, bool AutoWhiteBalance)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // This write is independent of AutoExposure, AutoFocus and AutoGain; this
                        // method neither reads nor changes those properties.
                        targetDevice.AutoWhiteBalance = AutoWhiteBalance;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // Brightness Property
        public int GetBrightness(string ConsumerID)
        {
            int result;
            try
            {
                // For int properties the placeholder is 0. A client never receives this 0 as a
                // reading, because any failure raises a fault instead of returning.
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Brightness is returned exactly as the device reports it, with no scaling
                        // or clamping on the way out.
                        value = targetDevice.Brightness;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetBrightness(string ConsumerID, int Brightness)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The int is passed through without clamping; for example, a Brightness of
                        // 150 reaches the device setter unchanged. Only that setter can reject it,
                        // and if it does, its PosControlException becomes a fault carrying its
                        // error code.
                        targetDevice.Brightness = Brightness;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // Contrast Property
        public int GetContrast(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Contrast, like Brightness, is an int read straight from the device.
                        value = targetDevice.Contrast;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetContrast(string ConsumerID, int Contrast)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // A negative or out-of-range Contrast is not filtered here; the device
                        // setter is the only place that can refuse it.
                        targetDevice.Contrast = Contrast;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // Exposure Property
        public int GetExposure(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Exposure is read whatever AutoExposure is set to; this getter does not
                        // consult AutoExposure.
                        value = targetDevice.Exposure;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetExposure(string ConsumerID, int Exposure)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The write happens even while AutoExposure is on, because this method
                        // does not check it; how the device handles that combination is up to its
                        // Exposure setter.
                        targetDevice.Exposure = Exposure;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // Gain Property
        public int GetGain(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Gain is read directly, independent of AutoGain.
                        value = targetDevice.Gain;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetGain(string ConsumerID, int Gain)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // As with Exposure, AutoGain is not checked before Gain is written.
                        targetDevice.Gain = Gain;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // HorizontalFlip Property
        public bool GetHorizontalFlip(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // HorizontalFlip is read as a bool and has a matching setter below.
                        value = targetDevice.HorizontalFlip;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetHorizontalFlip(string ConsumerID, bool HorizontalFlip)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // HorizontalFlip is written directly. CapVerticalFlip, read earlier, is a
                        // separate property that this method neither reads nor checks.
                        targetDevice.HorizontalFlip = HorizontalFlip;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // Hue Property
        public int GetHue(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Hue is an int passed through from the device without conversion.
                        value = targetDevice.Hue;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetHue(string ConsumerID, int Hue)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The given Hue reaches the device setter unchanged, so any limits on it
                        // are enforced there alone.
                        targetDevice.Hue = Hue;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // PhotoColorSpace Property
        public string GetPhotoColorSpace(string ConsumerID)
        {
            string result;
            try
            {
                // For string properties the placeholder is null. As with the other placeholders,
                // it is never returned, because a failure raises a fault before result is set.
                string value = null;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The device's string is returned as is, so a null or empty string from
                        // the device reaches the client without any check.
                        value = targetDevice.PhotoColorSpace;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetPhotoColorSpace(string ConsumerID, string PhotoColorSpace)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The string is not checked against PhotoColorSpaceList. A null or
                        // unlisted value reaches the device setter, which alone decides whether to
                        // accept it.
                        targetDevice.PhotoColorSpace = PhotoColorSpace;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // PhotoColorSpaceList Property
        public PhotoColorSpaceList GetPhotoColorSpaceList(string ConsumerID)
        {
            PhotoColorSpaceList result;
            try
            {
                // Unlike the scalar getters, the value starts as a new, empty PhotoColorSpaceList,
                // which the delegate fills.
                PhotoColorSpaceList value = new PhotoColorSpaceList();
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // AddRange adds the device's entries to the new contract list, so the
                        // client receives that new list object rather than the device's own
                        // collection. Any exception AddRange raises that is not a
                        // PosControlException goes through the second catch untranslated.
                        value.AddRange(targetDevice.PhotoColorSpaceList);
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                // result takes the list that the worker thread filled; if the device reported no
                // entries, it is still a valid empty list.
                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // PhotoFrameRate Property
        public int GetPhotoFrameRate(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // PhotoFrameRate is an int read straight from the device.
                        value = targetDevice.PhotoFrameRate;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetPhotoFrameRate(string ConsumerID, int PhotoFrameRate)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The frame rate is not compared with PhotoMaxFrameRate here. For example,
                        // setting 60 while PhotoMaxFrameRate reads 30 still passes 60 to the
                        // device setter, which alone may reject it.
                        targetDevice.PhotoFrameRate = PhotoFrameRate;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // PhotoMaxFrameRate Property
        public int GetPhotoMaxFrameRate(string ConsumerID)
        {
            int result;
            try
            {
                int value = 0;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // PhotoMaxFrameRate is fetched through the same path as PhotoFrameRate,
                        // but only as a reading.
                        value = targetDevice.PhotoMaxFrameRate;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // PhotoResolution Property
        public string GetPhotoResolution(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // PhotoResolution is returned as the device's string, with no parsing or
                        // validation.
                        value = targetDevice.PhotoResolution;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        public void SetPhotoResolution(string ConsumerID, string PhotoResolution)
        {
            try
            {
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The resolution string is not matched against PhotoResolutionList here;
                        // the device setter alone decides whether the given text is valid.
                        targetDevice.PhotoResolution = PhotoResolution;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        // PhotoResolutionList Property
        public PhotoResolutionList GetPhotoResolutionList(string ConsumerID)
        {
            PhotoResolutionList result;
            try
            {
                // The list starts empty, as in GetPhotoColorSpaceList. If the device test fails,
                // this empty list is dropped along with the fault and is never returned.
                PhotoResolutionList value = new PhotoResolutionList();
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // Entries are appended from the device's PhotoResolutionList into the new
                        // list, so an empty device list yields an empty contract list rather than
                        // a fault.
                        value.AddRange(targetDevice.PhotoResolutionList);
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            // A value reaches the client only when neither catch block ran, so every successful
            // reply here carries the list built on the worker thread.
            return result;
        }
    }
}
