/*
 * Exposes the read-only device-information and capability properties of a UnifiedPOS VideoCapture
 * service as service operations, each keyed by the caller's ConsumerID. Every getter follows the
 * same path. GetSessionContext resolves the caller's session, and a delegate handed to that
 * session's DeviceThread.ExecuteOnWorkerThread reads the device object returned by
 * ConcretizationDevice. The getter then returns the value the delegate captured. The Cap getters
 * also require that object to implement IVideoCapture116, and otherwise raise a
 * PosControlException with ErrorCode.Illegal. A caught PosControlException is logged and turned
 * into a FaultException carrying a UposException; any other exception is logged and rethrown
 * unchanged.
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
    /// IVideoCaptureService Operation Contracts Implementation Part 1: Property for Implementing UnifiedPOS.
    /// </summary>
    public partial class VideoCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, global::UnifiedPOS.VideoCapture.V1_4.VideoCapture
    {
        // 4.2.5 UnifiedPOSVersion Property
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            // Result is returned only after the try block completes normally. Every failure path
            // leaves by throwing, so result is never read while unassigned.
            UposVersion result;
            try
            {
                // Starts at 0.0.0 because a local captured by the delegate must be definitely
                // assigned before it is read below. The compiler cannot prove that the delegate
                // runs, so it requires a starting value.
                var version = new Version(0, 0, 0);
                // The session found for ConsumerID supplies both the Device and the DeviceThread
                // used below. Every getter in this file reads through this same pair for a given
                // consumer.
                var Context = GetSessionContext(ConsumerID);

                // The device is read inside the delegate on the session's worker thread, not on
                // the calling thread. The delegate writes into the captured local, which is read
                // once ExecuteOnWorkerThread returns.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ServiceObjectVersion is taken from whatever ConcretizationDevice returns for
                    // the session's Device. No interface check is made here, unlike the Cap
                    // getters.
                    version = ConcretizationDevice(Context.Device).ServiceObjectVersion;
                });

                result = new UposVersion() { Build = version.Build, Major = version.Major, Minor = version.Minor };
            }
            catch (PosControlException pose)
            {
                // GetCurrentMethod runs in the outer method rather than inside the delegate, so
                // the log entry names this getter.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pose);
                // The device-layer error is restated in contract terms. Its ErrorCode is looked up
                // through Convert and cast to the VideoCapture V1_4 ErrorCode, ErrorCodeExtended
                // is copied unchanged, and the original message becomes the fault reason.
                UposException e = new UposException();
                e.ErrorCode = (global::UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pose.ErrorCode];
                e.ErrorCodeExtended = pose.ErrorCodeExtended;
                throw new FaultException<UposException>(e, pose.Message);
            }
            catch (Exception e)
            {
                // Any non-POS exception is logged and rethrown with a bare throw, which keeps its
                // original stack trace; no UposException detail is attached.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // 4.3.1.9  PhysicalDeviceDescription Property
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            string result;
            try
            {
                // Starts as null only to satisfy definite assignment. A null DeviceDescription
                // from the device passes through to the caller unchanged, with no empty-string
                // substitution.
                string value = null;
                var Context = GetSessionContext(ConsumerID);

                // Same worker-thread read as GetDeviceServiceVersion. Because no interface test is
                // made, any device object returned by ConcretizationDevice can answer this
                // property.
                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    value = ConcretizationDevice(Context.Device).DeviceDescription;
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                // The translation matches GetDeviceServiceVersion: the logged PosControlException
                // becomes a FaultException<UposException> whose reason is the original message.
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

            return result; ;
        }

        // 4.3.1.10 PhysicalDeviceName Property
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            string result;
            try
            {
                // DeviceName is read with the same null pass-through and error handling as
                // GetPhysicalDeviceDescription.
                string value = null;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    value = ConcretizationDevice(Context.Device).DeviceName;
                });

                result = value;
            }
            catch (PosControlException pose)
            {
                // For this getter, the only PosControlExceptions reaching this handler are those
                // raised by the session lookup, ConcretizationDevice or the DeviceName read, since
                // the method raises none itself.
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

            return result; ;
        }

        // 4.3.2.43 CapAssociatedHardTotalsDevice Property
        public string GetCapAssociatedHardTotalsDevice(string ConsumerID)
        {
            // Unlike the three getters above, this and every following Cap getter is not virtual,
            // so a derived class cannot override it.
            string result;
            try
            {
                // A null here is returned only when a device implementing IVideoCapture116 reports
                // null. A device without that interface produces an error, not a null.
                string value = null;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    // The pattern test checks and casts in one step. Only a device implementing
                    // IVideoCapture116 exposes the capability properties read in this and the
                    // following getters.
                    if (device is IVideoCapture116 targetDevice)
                    {
                        value = targetDevice.CapAssociatedHardTotalsDevice;
                    }
                    else
                    {
                        // Raised inside the delegate with ErrorCode.Illegal and extended code 0.
                        // When it reaches the handler below as a PosControlException, the caller
                        // gets a fault whose ErrorCode is Convert's entry for Illegal, whose
                        // ErrorCodeExtended is 0, and whose reason is "Property not supported.".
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

            return result; ;
        }

        // 4.3.2.44 CapAutoExposure Property
        public bool GetCapAutoExposure(string ConsumerID)
        {
            bool result;
            try
            {
                // False is only the starting value the captured local needs. An unsupported device
                // yields an error instead of false, so a false answer always comes from the device
                // itself.
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        // The device's CapAutoExposure flag is returned as reported, with no
                        // conversion or caching.
                        value = targetDevice.CapAutoExposure;
                    }
                    else
                    {
                        // This throw is the only error the getter raises itself. Any other error
                        // comes from GetSessionContext, ConcretizationDevice or the property read.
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

        // 4.3.2.45 CapAutoFocus Property 
        public bool GetCapAutoFocus(string ConsumerID)
        {
            bool result;
            try
            {
                // Same starting value and error split as GetCapAutoExposure: false means the
                // device reported no auto-focus capability, not that the property is unsupported.
                bool value = false;
                var Context = GetSessionContext(ConsumerID);

                Context.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The device object is fetched and type-tested on every call, so the answer
                    // reflects whatever ConcretizationDevice returns for the session at that
                    // moment.
                    var device = ConcretizationDevice(Context.Device);
                    if (device is IVideoCapture116 targetDevice)
                    {
                        value = targetDevice.CapAutoFocus;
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

        // 4.3.2.46 CapAutoGain Property
        public bool GetCapAutoGain(string ConsumerID)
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
                        // CapAutoGain is read on the worker thread like the other Cap flags. The
                        // value is copied out through the captured local before the call returns.
                        value = targetDevice.CapAutoGain;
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
                // Logged before translation, so the log keeps the full device-layer exception
                // while the caller sees only the mapped code, extended code and message.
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

        // 4.3.2.47 CapAutoWhiteBalance Property
        public bool GetCapAutoWhiteBalance(string ConsumerID)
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
                        // Same IVideoCapture116 requirement as the other Cap getters; the flag is
                        // copied as reported.
                        value = targetDevice.CapAutoWhiteBalance;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                // Result is assigned only on the success path, so the return below is reached only
                // when neither handler ran.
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

        // 4.3.2.48 CapBrightness Property
        public bool GetCapBrightness(string ConsumerID)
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
                        // The brightness capability flag comes straight from the IVideoCapture116
                        // view of the device.
                        value = targetDevice.CapBrightness;
                    }
                    else
                    {
                        // Illegal with extended code 0 marks an unsupported property here, the
                        // same pair raised by every Cap getter in this file.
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

        // 4.3.2.49 CapContrast Property
        public bool GetCapContrast(string ConsumerID)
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
                        // The contrast capability flag is copied unchanged through the captured
                        // local.
                        value = targetDevice.CapContrast;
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
                // Non-POS exceptions, such as one from a missing session, leave unchanged after
                // logging. They do not become a typed UposException fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // 4.3.2.50 CapExposure Property
        public bool GetCapExposure(string ConsumerID)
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
                        // The exposure capability flag is read under the same interface
                        // requirement as the auto-exposure flag.
                        value = targetDevice.CapExposure;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                // Only a value written by the delegate is returned here, so a successful call
                // never returns the starting false unless the device reported false.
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

        // 4.3.2.51 CapGain Property
        public bool GetCapGain(string ConsumerID)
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
                        // The gain capability flag is read on the session's worker thread, like
                        // every other property in this file.
                        value = targetDevice.CapGain;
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
                // A fault raised here carries the ErrorCode mapped through Convert, so callers see
                // the contract's code rather than the device library's.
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

        // 4.3.2.52 CapHorizontalFlip Property 
        public bool GetCapHorizontalFlip(string ConsumerID)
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
                        // The horizontal-flip capability flag is copied as reported by the
                        // IVideoCapture116 device.
                        value = targetDevice.CapHorizontalFlip;
                    }
                    else
                    {
                        // An unsupported device yields Illegal with extended code 0, exactly as in
                        // the other Cap getters.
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

        // 4.3.2.53 CapHue Property
        public bool GetCapHue(string ConsumerID)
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
                        // The hue capability flag comes from the IVideoCapture116 view of the
                        // device.
                        value = targetDevice.CapHue;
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
                // The exception is rethrown with a bare throw after logging, so its type and stack
                // trace reach the caller unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }

        // 4.3.2.54 CapPhoto Property
        public bool GetCapPhoto(string ConsumerID)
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
                        // Whether the device can take photos is read directly; the photo-related
                        // getters below repeat this same pattern.
                        value = targetDevice.CapPhoto;
                    }
                    else
                    {
                        // Without IVideoCapture116, even this basic photo capability is reported
                        // as unsupported rather than false.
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

        // 4.3.2.55 CapPhotoColorSpace Property
        public bool GetCapPhotoColorSpace(string ConsumerID)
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
                        // The photo colour-space capability flag is copied through the captured
                        // local unchanged.
                        value = targetDevice.CapPhotoColorSpace;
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
                // The unsupported-device case arrives here with "Property not supported." as its
                // message, which becomes the fault reason.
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

        // 4.3.2.56 CapPhotoFrameRate Property
        public bool GetCapPhotoFrameRate(string ConsumerID)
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
                        // The photo frame-rate capability flag is read under the same interface
                        // requirement as CapPhoto.
                        value = targetDevice.CapPhotoFrameRate;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                // Reached only after ExecuteOnWorkerThread returns without an exception, so value
                // holds the device's answer.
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

        // 4.3.2.57 CapPhotoResolution Property
        public bool GetCapPhotoResolution(string ConsumerID)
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
                        // The photo-resolution capability flag is returned as reported by the
                        // device.
                        value = targetDevice.CapPhotoResolution;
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
                // Handled like every other PosControlException in this file: logged, mapped
                // through Convert, and rethrown as FaultException<UposException>.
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

        // 4.3.2.58 CapPhotoType Property
        public bool GetCapPhotoType(string ConsumerID)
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
                        // The photo-type capability flag is the last Cap property read here; it
                        // follows the same type test and error path as the others.
                        value = targetDevice.CapPhotoType;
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
                // Logging happens before the rethrow, so a non-POS failure in this last getter is
                // recorded even though the caller receives the original exception.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

            return result;
        }
    }
}
