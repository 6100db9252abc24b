/*
 * Exposes fiscal printer properties and common device properties to remote consumers, mostly as
 * Get and Set pairs keyed by a consumer ID. Each device-backed accessor first resolves the
 * caller's session with GetSessionContext. It then runs the property read or write as a delegate
 * on that session's DeviceThread, against the object ConcretizationDevice returns for the
 * session's Device. Enum values cross between the Microsoft.PointOfService types and the
 * UnifiedPOS contract types through the Convert indexer, in both directions. A PosControlException
 * is logged and rethrown as a WCF FaultException carrying a UposException; any other exception is
 * logged and rethrown unchanged. The two control-description accessors at the end return stored
 * fields and never touch the device.
 */
using Microsoft.PointOfService;
using System;
using System.Reflection;
using System.ServiceModel;
using UnifiedPOS.FiscalPrinter.V1_4;
using TorteRo.Common;
using Contract = UnifiedPOS.FiscalPrinter.V1_4;
using Pos = Microsoft.PointOfService;

namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter
    {
        /// <summary>
        /// Returns the slip selection of the session's device, mapped from the
        /// Microsoft.PointOfService enum to the contract enum. The other enum-valued getters below
        /// take the same steps in the same order: resolve the session, read on the device thread,
        /// convert, return.
        /// </summary>
        public virtual Contract.FiscalSlipSelection GetSlipSelection(string ConsumerID)
        {
            try
            {
                // Declared outside the delegate so the lambda can assign it by capture. It starts
                // at the enum's zero value, which is what the caller receives if the delegate
                // never assigns it.
                Contract.FiscalSlipSelection result = default(Contract.FiscalSlipSelection);
                // Session lookup sits inside the try, so a PosControlException raised while
                // resolving the consumer ID is turned into a fault the same way as one raised by
                // the device.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The device object is touched only inside this delegate, which is handed to the
                // session's worker thread instead of running on the thread that serves the
                // request.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The Pos value is used as the key into Convert, and the object that comes
                    // back is cast to the contract enum. A failed cast is not a
                    // PosControlException, so if it reaches this method it is only logged and
                    // rethrown.
                    result = (Contract.FiscalSlipSelection)Convert[ConcretizationDevice(sessionContext.Device).SlipSelection];
                }));
                // Read only after ExecuteOnWorkerThread returns. The value is meaningful only if
                // that call has finished running the delegate before it returns.
                return result;
            }
            catch (PosControlException ex)
            {
                // Passes the reflected current method, so the log entry names this accessor
                // without a hard-coded string.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Builds the fault detail that a WCF client can receive as a typed fault.
                // ErrorCode goes through Convert into the contract ErrorCode enum, while
                // ErrorCodeExtended is copied unchanged; an ErrorCodeExtended of 5 on the device
                // exception arrives as 5 in the fault.
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The exception message becomes the fault reason. The PosControlException object
                // itself is not sent, so its stack trace survives only in the log.
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                // Handles any failure that is not a PosControlException, such as a cast or
                // conversion error. It is logged here but not translated into a UposException
                // fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace, so the client does not receive the
                // typed UposException fault for these errors.
                throw;
            }
        }

        /// <summary>
        /// Writes the slip selection. The contract value is converted to the Pos enum and assigned
        /// to the device property on the worker thread. Nothing is returned, so a value the device
        /// rejects shows up only as an exception.
        /// </summary>
        public virtual void SetSlipSelection(string ConsumerID, Contract.FiscalSlipSelection SlipSelection)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The conversion runs inside the delegate, on the device thread, in the same
                    // step as the assignment. A conversion failure therefore surfaces through the
                    // same path as a device error.
                    ConcretizationDevice(sessionContext.Device).SlipSelection = (Pos.FiscalSlipSelection)Convert[SlipSelection];
                }));
            }
            catch (PosControlException ex)
            {
                // Same translation as in the getters: a device-side rejection of the new value
                // reaches the client as a UposException fault with the mapped error code.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the totalizer type using the same steps as GetSlipSelection: session lookup, read
        /// on the device thread, then Convert to the contract enum.
        /// </summary>
        public virtual Contract.FiscalTotalizerType GetTotalizerType(string ConsumerID)
        {
            try
            {
                Contract.FiscalTotalizerType result = default(Contract.FiscalTotalizerType);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The cast to Contract.FiscalTotalizerType holds only if Convert maps the Pos
                    // totalizer type to that contract type.
                    result = (Contract.FiscalTotalizerType)Convert[ConcretizationDevice(sessionContext.Device).TotalizerType];
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the totalizer type by converting the contract enum to Pos.FiscalTotalizerType. The
        /// conversion and the assignment both run on the device thread.
        /// </summary>
        public virtual void SetTotalizerType(string ConsumerID, Contract.FiscalTotalizerType TotalizerType)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The parameter is captured by the lambda. Its value is read when the worker
                    // thread runs the delegate, not when the delegate is built; since nothing
                    // reassigns it, both moments give the same value.
                    ConcretizationDevice(sessionContext.Device).TotalizerType = (Pos.FiscalTotalizerType)Convert[TotalizerType];
                }));
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads TrainingModeActive. The property is a plain bool, so there is no Convert step and
        /// the device's value is returned as it stands.
        /// </summary>
        public virtual bool GetTrainingModeActive(string ConsumerID)
        {
            try
            {
                // false is returned only if the delegate has not assigned a value by the time
                // ExecuteOnWorkerThread returns.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).TrainingModeActive;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads CapPowerReporting, a capability from the common property set rather than a fiscal
        /// one, and maps it to Contract.PowerReporting with the same conversion pattern.
        /// </summary>
        public virtual Contract.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                Contract.PowerReporting result = default(Contract.PowerReporting);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Convert bridges the Pos power-reporting enum and its contract counterpart;
                    // the two enums are distinct types even though they share a name.
                    result = (Contract.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Boolean capability, returned straight from the device with no conversion.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Read on the device thread like every other device-backed property here, even
                    // though it is a capability flag.
                    result = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Works like GetCapStatisticsReporting, but for CapUpdateStatistics.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns CheckHealthText as a string. result starts as null, so the caller gets null
        /// either when the device property is null or when the delegate did not assign.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // No Convert step: the string passes through unchanged.
                    result = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports the Claimed flag as the device object shows it on the device thread for this
        /// consumer's session.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).Claimed;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads DeviceEnabled as a plain bool through the same session and worker-thread path.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes DeviceEnabled directly as a bool. Unlike the enum setters it has no conversion
        /// step, so only the device property itself can reject the value.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The assignment runs on the device thread, in the same way as every read of
                    // this property.
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                }));
            }
            catch (PosControlException ex)
            {
                // A PosControlException thrown while enabling or disabling is reported to the
                // client as a UposException fault with the converted error code.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads FreezeEvents as a plain bool; there is no conversion.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes FreezeEvents as a bool with no conversion, on the session's device thread.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Setting and reading this flag both go through the same worker thread, so
                    // they run in whatever order that thread executes them.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                }));
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerNotify and maps the Pos value to Contract.PowerNotification through Convert.
        /// </summary>
        public virtual Contract.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                Contract.PowerNotification result = default(Contract.PowerNotification);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = (Contract.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes PowerNotify. The conversion goes the opposite way from GetPowerNotify: Convert is
        /// keyed by the contract value and cast to Pos.PowerNotification.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, Contract.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The conversion and the assignment happen together on the device thread, so a
                    // failed conversion never reaches the device property.
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Pos.PowerNotification)Convert[PowerNotify];
                }));
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerState and maps it to the contract enum in the same way as the other power
        /// accessors.
        /// </summary>
        public virtual Contract.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                Contract.PowerState result = default(Contract.PowerState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The same indexer handles many enum pairs; the cast decides which contract
                    // type the caller expects back.
                    result = (Contract.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the control state. The device property is called State while the contract type is
        /// ControlState, and Convert bridges the two enums.
        /// </summary>
        public virtual Contract.ControlState GetState(string ConsumerID)
        {
            try
            {
                Contract.ControlState result = default(Contract.ControlState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Read on the device thread, so it reflects the device object at the moment
                    // the worker thread runs the delegate.
                    result = (Contract.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Boolean firmware capability, returned from the device without conversion.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Boolean firmware-update capability, returned from the device without conversion.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                }));
                return result;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                Contract.UposException fault = new Contract.UposException();
                fault.ErrorCode = (Contract.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<Contract.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The returned context is not used. The call still runs GetSessionContext's handling of
        /// the consumer ID, and any exception from it propagates without logging or fault
        /// translation, because this method has no try block.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            // Returns the stored description field. It skips the worker thread,
            // ConcretizationDevice and Convert, so the value does not depend on the session's
            // device.
            return _deviceControlDescription;
        }

        /// <summary>
        /// Works like GetDeviceControlDescription: the session is looked up and its result
        /// discarded before the stored version field is returned.
        /// </summary>
        public virtual Contract.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            // The field is returned as stored, with no device read and no conversion.
            return _deviceControlVersion;
        }
    }
}
