/*
 * Exposes the common UnifiedPOS properties of a PointCardRW device to remote consumers through WCF
 * contract methods. Each accessor looks up the caller's session by ConsumerID, then runs the real
 * property read or write on that session's device worker thread, with a closure carrying the value
 * back out. The Convert lookup maps enum values between the Microsoft.PointOfService types and the
 * V1_4 contract types in both directions. A PosControlException becomes a FaultException carrying
 * a UposException; any other exception is logged and rethrown unchanged. SetEventRequestProperties
 * checks property names against the device's runtime type by reflection and stores the accepted
 * names on the session.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.PointOfService;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using TorteRo.Common;

namespace TorteRo.PointCardRW
{
    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, IDisposable
    {
        #region IPointCardRW のメンバ

        /// <summary>
        /// Reads CapPowerReporting from the session's device and returns it as the contract's
        /// PowerReporting enum. The device's value goes through the Convert lookup rather than a
        /// numeric cast, so the two enums need not share numbers.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // Starts as the enum value 0 so the variable is definitely assigned for the
                // closure. The value is read after ExecuteOnWorkerThread returns, so it only
                // reflects the device if the delegate has finished by then.
                UnifiedPOS.PointCardRW.V1_4.PowerReporting result = (UnifiedPOS.PointCardRW.V1_4.PowerReporting)0;
                // Resolves the consumer's session; anything it throws lands in the same catch
                // blocks as failures on the device itself.
                ISessionContext context = GetSessionContext(ConsumerID);
                // The property access happens inside the delegate so that it runs on the session's
                // device thread; result is captured by the closure and written there.
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice turns the session's device into the concrete device
                    // object; the PosCommon cast reaches the shared UnifiedPOS properties, and the
                    // Convert lookup's output is then cast to the contract enum.
                    result = (UnifiedPOS.PointCardRW.V1_4.PowerReporting)Convert[((PosCommon)ConcretizationDevice(context.Device)).CapPowerReporting];
                });
                return result;
            }
            catch (PosControlException ex)
            {
                // Logs against the current method before translating, so the log names the
                // contract method that failed.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // The contract-side exception object is the fault detail that WCF serializes back
                // to the consumer.
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                // The POS error code is mapped through the Convert lookup into the contract's
                // ErrorCode enum; the extended code on the next line is copied as a plain number.
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The typed fault carries the UposException as detail and keeps the original
                // exception message as the fault reason.
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                // Any other failure, including one from GetSessionContext that is not a
                // PosControlException, is only logged here.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees the underlying failure rather than a typed UPOS fault.
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapStatisticsReporting flag. It follows the same session lookup,
        /// worker-thread read and error translation as GetCapPowerReporting, and needs no
        /// conversion because the value is already a bool.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                // false is only a placeholder; the value that comes back is whatever the delegate
                // assigns on the worker thread.
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).CapStatisticsReporting;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapUpdateStatistics flag, read on the device thread in the same way
        /// as the other capability getters.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).CapUpdateStatistics;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CheckHealthText as is. The string starts as null, so null comes
        /// back if the delegate never assigns it.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).CheckHealthText;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's Claimed flag, read on the device thread at the time of the call.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).Claimed;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceEnabled flag. SetDeviceEnabled below writes the same
        /// property.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).DeviceEnabled;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Writes DeviceEnabled on the device thread. The method returns nothing, so the only
        /// outcome a caller sees is success or one of the two exception paths below.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                // The session must resolve before any device access; an unknown ConsumerID stops
                // the call before the delegate is queued.
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((PosCommon)ConcretizationDevice(context.Device)).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's FreezeEvents flag. SetFreezeEvents below writes the same property.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).FreezeEvents;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Sets FreezeEvents on the device thread. The parameter is captured by the delegate and
        /// applied there, not on the calling thread.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((PosCommon)ConcretizationDevice(context.Device)).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's PowerNotify setting, converted to the contract's PowerNotification
        /// enum.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // Placeholder 0 of the contract enum, replaced inside the delegate.
                UnifiedPOS.PointCardRW.V1_4.PowerNotification result = (UnifiedPOS.PointCardRW.V1_4.PowerNotification)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device reports a Microsoft.PointOfService.PowerNotification; the Convert
                    // lookup maps it to the contract value, in the opposite direction to
                    // SetPowerNotify.
                    result = (UnifiedPOS.PointCardRW.V1_4.PowerNotification)Convert[((PosCommon)ConcretizationDevice(context.Device)).PowerNotify];
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Sets PowerNotify on the device from the contract enum value passed by the consumer.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.PointCardRW.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                // Session lookup happens first; the conversion and the write both run later on the
                // device thread.
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((PosCommon)ConcretizationDevice(context.Device)).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (PosControlException ex)
            {
                // A PosControlException raised by the device when the new value is rejected is
                // translated to a typed fault here, like the getters.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's PowerState, converted from the library enum to the contract's
        /// PowerState enum.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.PointCardRW.V1_4.PowerState result = (UnifiedPOS.PointCardRW.V1_4.PowerState)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The Convert lookup decides the mapping, so a library value with no entry
                    // there fails inside the delegate, not at the cast.
                    result = (UnifiedPOS.PointCardRW.V1_4.PowerState)Convert[((PosCommon)ConcretizationDevice(context.Device)).PowerState];
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's State, converted to the contract's ControlState enum.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.PointCardRW.V1_4.ControlState result = (UnifiedPOS.PointCardRW.V1_4.ControlState)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // State is read through PosCommon like every other common property in this
                    // file.
                    result = (UnifiedPOS.PointCardRW.V1_4.ControlState)Convert[((PosCommon)ConcretizationDevice(context.Device)).State];
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapCompareFirmwareVersion flag, read on the device thread.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).CapCompareFirmwareVersion;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapUpdateFirmware flag, read on the device thread.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).CapUpdateFirmware;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns a description held in a field of this object, with no device access and no
        /// worker-thread hop.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session lookup's result is discarded; the call still makes an unknown ConsumerID
            // fail. Because there is no try/catch here, such an exception goes straight to the
            // caller without the logging or fault translation used elsewhere.
            GetSessionContext(ConsumerID);
            // The same field value is returned for every session.
            return _deviceControlDescription;
        }

        /// <summary>
        /// Returns the version held in a field rather than one read from the device; as with
        /// GetDeviceControlDescription, the session lookup runs only for its side effect and its
        /// exceptions are not translated.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Returns the device's ServiceObjectDescription, which the contract presents as the device
        /// service description.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).ServiceObjectDescription;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's ServiceObjectVersion on the device thread and copies it into the
        /// contract's UposVersion.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // Default of 0.0.0 covers the closure's definite assignment; the delegate replaces
                // it with the device's version.
                Version version = new Version(0, 0, 0);
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    version = ((PosCommon)ConcretizationDevice(context.Device)).ServiceObjectVersion;
                });
                // Only Major, Minor and Build are copied; Revision is dropped. For example 1.14.2
                // becomes Major 1, Minor 14, Build 2, while a two-part version such as 1.13 gives
                // Build -1, since System.Version reports -1 for a component that was not set.
                return new UnifiedPOS.PointCardRW.V1_4.UposVersion
                {
                    Build = version.Build,
                    Major = version.Major,
                    Minor = version.Minor
                };
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceDescription, which the contract presents as the physical
        /// device description.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).DeviceDescription;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceName, which the contract presents as the physical device
        /// name.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ((PosCommon)ConcretizationDevice(context.Device)).DeviceName;
                });
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex2)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex2);
                throw;
            }
        }

        #endregion

        #region SetEventRequestPropertiesメソッドの実装

        /// <summary>
        /// Records which device properties this consumer wants reported with events. A null list
        /// clears the choice; otherwise each name must be a property of the device's runtime type.
        /// Unlike the other members in this file, this method is not virtual.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.PointCardRW.V1_4.PropertyNameList list)
        {
            try
            {
                // The session is resolved before anything else, so an unknown ConsumerID fails
                // before any validation.
                ISessionContext context = GetSessionContext(ConsumerID);
                // Passing null clears the selection directly on the calling thread, with no device
                // access.
                if (list == null)
                {
                    // Null here is distinct from an empty list: an empty PropertyNameList leaves
                    // an empty List<string> on the session.
                    context.EventRequestProperties = null;
                }
                else
                {
                    // Validation runs on the device thread because it inspects the concrete device
                    // object.
                    context.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // The concrete type, not PosCommon, is reflected on, so properties
                        // declared on a derived device class are accepted too.
                        Microsoft.PointOfService.PointCardRW device = ConcretizationDevice(context.Device);
                        Type type = device.GetType();
                        // A fresh list replaces any earlier selection before validation starts, so
                        // the session holds a partly filled list until the loop ends or fails.
                        context.EventRequestProperties = new List<string>();
                        // Names are added in the given order, and a name repeated in the input is
                        // stored once per occurrence.
                        foreach (string s in list)
                        {
                            // Type.GetProperty with only a name matches public instance or static
                            // properties by exact, case-sensitive name. It throws
                            // AmbiguousMatchException when more than one property has that name,
                            // and ArgumentNullException for a null entry.
                            PropertyInfo info = type.GetProperty(s);
                            if (info == null)
                            {
                                // On the first unknown name the whole selection is dropped rather
                                // than kept partly built. For example, with names A, B, X where
                                // only A and B exist, A and B are added and then the list is reset
                                // to null.
                                context.EventRequestProperties = null;
                                // ArgumentException is not a PosControlException, so if it reaches
                                // the outer handlers it takes the log-and-rethrow path instead of
                                // becoming a typed UPOS fault.
                                throw new ArgumentException("Device does not have the specified property:" + s);
                            }
                            // Only names that passed the reflection check reach the session list.
                            context.EventRequestProperties.Add(s);
                        }
                    });
                }
            }
            catch (PosControlException ex)
            {
                // A PosControlException from ConcretizationDevice or from the session lookup is
                // translated into the same typed fault as in the property accessors.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PointCardRW.V1_4.UposException e = new UnifiedPOS.PointCardRW.V1_4.UposException();
                e.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[ex.ErrorCode];
                e.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(e, ex.Message);
            }
            catch (Exception ex1)
            {
                // Reflection errors and the ArgumentException for an unknown name are logged here
                // and rethrown with their original stack trace.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex1);
                throw;
            }
        }
        #endregion

    }
}
