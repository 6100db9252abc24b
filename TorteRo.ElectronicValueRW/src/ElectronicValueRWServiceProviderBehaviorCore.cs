/*
 * Exposes reader/writer properties as service operations that each read or write one property on
 * the device behind a consumer's session. Each method looks up the session context by ConsumerID,
 * runs one property access inside a delegate on that session's DeviceThread, and returns the
 * captured value. Per-call state comes from the session context (Device, DeviceThread, IsLegacySO,
 * CodePageConversion), not from instance fields. Every method catches errors the same way: a
 * PosControlException is logged and re-raised as a typed FaultException<UposException>, and any
 * other exception is logged and rethrown unchanged.
 */
using System;
using System.Linq;
using System.Reflection;
using TorteRo.Common;
using System.ServiceModel;
using UnifiedPOS.ElectronicValueRW.V1_4;
using Microsoft.PointOfService;
using ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode;

namespace TorteRo.ElectronicValueRW
{
    /// <summary>
    /// Electronic value service provider class
    /// </summary>
    public partial class ElectronicValueRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW
    {
        #region private variable
        /// <summary>
        /// Set once by the public constructor with the two version fields. None of the property
        /// methods read or change it, so their behaviour does not depend on the description given.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Has the same type as _wsposVersion and is passed in the position just before it. The
        /// compiler cannot catch the two being swapped at the call site, so keep the argument order
        /// when building an instance.
        /// </summary>
        private UnifiedPOS.ElectronicValueRW.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Second UposVersion value, stored as given and never changed after construction.
        /// </summary>
        private UnifiedPOS.ElectronicValueRW.V1_4.UposVersion _wsposVersion;
        #endregion


        #region constructor
        /// <summary>
        /// Being private, this keeps outside code from creating an instance without the
        /// description, versions and timeout period, so every usable instance goes through the
        /// public constructor.
        /// </summary>
        private ElectronicValueRWServiceProviderBehaviorCore() { }
        /// <summary>
        /// The timeout check period goes only to the ServiceProviderBehavior base constructor. The
        /// other three arguments are stored with no null or range checks, so a null description or
        /// version is kept as is.
        /// </summary>
        public ElectronicValueRWServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.ElectronicValueRW.V1_4.UposVersion deviceControlVersion, UnifiedPOS.ElectronicValueRW.V1_4.UposVersion wsposVersion, Int32 providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }
        #endregion


        #region ElectronicValue implement
        /// <summary>
        /// DataCount service provider method
        /// </summary>
        public virtual System.Int32 GetDataCount(System.String ConsumerID)
        {
            // The try covers both the session lookup and the worker-thread call, so a failure in
            // either one goes through the same logging and fault translation below.
            try
            {
                // For Int32, default is 0 (false, null and 0m in the Boolean, String and Decimal
                // variants). That value is what gets returned if the delegate never assigns
                // result.
                System.Int32 result = default;
                // Looks up the session for this consumer. Because it is inside the try, a
                // PosControlException from the lookup becomes a typed fault just like a device
                // error, and any other lookup failure is logged and rethrown.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // The anonymous delegate captures sessionContext and result as a closure. result
                // is returned right after this call, so the value is correct only if
                // ExecuteOnWorkerThread has finished running the delegate by the time it returns;
                // otherwise the default from above would be returned.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice is applied to sessionContext.Device on each call rather
                    // than cached. Each read therefore uses whatever device object the session
                    // holds at that moment.
                    result = ConcretizationDevice(sessionContext.Device).DataCount;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Builds the typed fault detail for the client. Only the error code and the
                // extended code go into it; the exception message becomes the fault reason
                // instead.
                UposException fault = new UposException();
                // The Convert indexer is looked up with the PosControlException error code, and
                // the result is cast to ErrorCode. The using alias at the top makes ErrorCode mean
                // the UnifiedPOS V1_4 enum rather than a same-named type from
                // Microsoft.PointOfService.
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied without translation, so device-specific extended
                // values reach the client as the device raised them.
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Throwing FaultException<UposException> sends the error to the client as a
                // declared typed fault that it can catch by detail type. The original exception is
                // not attached, so its stack trace survives only in the log entry above.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                // This handles everything that is not a PosControlException. It must stay after
                // the PosControlException catch, because C# rejects a catch clause that follows a
                // more general catch for the same exception type.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw rethrows with the original stack trace intact. These exceptions are
                // not wrapped as a UposException fault, so they reach the service layer as
                // ordinary exceptions.
                throw;
            }
        }
        /// <summary>
        /// DataEventEnabled service provider method
        /// </summary>
        public virtual System.Boolean GetDataEventEnabled(System.String ConsumerID)
        {
            // Same structure as GetDataCount. The error translation is copied into each method, so
            // any change to how faults are built must be repeated in every one of them.
            try
            {
                // Starts as false, so if the delegate never assigns result, the caller sees data
                // events as disabled.
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Reads the flag on the session's DeviceThread, the same thread
                    // SetDataEventEnabled writes it on.
                    result = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Mirrors the translation in GetDataCount: the mapped error code plus the
                // unchanged extended code, with ex.Message as the reason.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// DataEventEnabled service provider method
        /// </summary>
        public virtual void SetDataEventEnabled(System.String ConsumerID, System.Boolean DataEventEnabled)
        {
            // Setters have no result variable. The method simply returns once
            // ExecuteOnWorkerThread returns, and a failure is reported only through the catch
            // blocks.
            try
            {
                // The session must exist before the device can be reached. No device access
                // happens if this lookup throws.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The DataEventEnabled parameter is captured by the delegate and assigned on
                    // the worker thread. Writes and reads of this property therefore both run on
                    // the session's DeviceThread.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// OutputID service provider method
        /// </summary>
        public virtual System.Int32 GetOutputID(System.String ConsumerID)
        {
            // Read-only on the contract: there is no SetOutputID here, only this getter.
            try
            {
                System.Int32 result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The contract spells it OutputID but the device property is OutputId, so a
                    // rename or search has to cover both spellings.
                    result = ConcretizationDevice(sessionContext.Device).OutputId;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AutoDisable service provider method
        /// </summary>
        public virtual System.Boolean GetAutoDisable(System.String ConsumerID)
        {
            try
            {
                // Defaults to false if the delegate does not assign result.
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Read on the worker thread like every other property, so the getter and
                    // SetAutoDisable both touch the device on the same session thread.
                    result = ConcretizationDevice(sessionContext.Device).AutoDisable;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AutoDisable service provider method
        /// </summary>
        public virtual void SetAutoDisable(System.String ConsumerID, System.Boolean AutoDisable)
        {
            try
            {
                // The same session lookup as the getter. Both resolve the context by ConsumerID on
                // each call rather than keeping it between calls.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The new value is handed straight to the device with no check against its
                    // current value. Setting the same value twice still performs two writes.
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AccountNumber service provider method
        /// </summary>
        public virtual System.String GetAccountNumber(System.String ConsumerID)
        {
            try
            {
                // Starts as null. Unlike AdditionalSecurityInformation, the account number is
                // returned without any ARTS conversion, so a null or raw device string reaches the
                // client unchanged.
                System.String result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The delegate only reads the property, so nothing in this method changes
                    // device state.
                    result = ConcretizationDevice(sessionContext.Device).AccountNumber;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AdditionalSecurityInformation service provider method
        /// </summary>
        public virtual System.String GetAdditionalSecurityInformation(System.String ConsumerID)
        {
            try
            {
                // Starts as null and is overwritten twice inside the delegate: first with the raw
                // device string, then with its converted form.
                System.String result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).AdditionalSecurityInformation;
                    // This is the only getter here that passes a device string through
                    // ConvertStringToARTSBinary, using the session's IsLegacySO and
                    // CodePageConversion settings; it runs on the worker thread, before the value
                    // leaves the delegate.
                    result = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, result);
                });

                // What is returned is the converted string produced inside the delegate, not the
                // raw device property value.
                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AdditionalSecurityInformation service provider method
        /// </summary>
        public virtual void SetAdditionalSecurityInformation(System.String ConsumerID, System.String AdditionalSecurityInformation)
        {
            try
            {
                // The conversion below needs the session's IsLegacySO and CodePageConversion
                // settings, so the session has to be resolved before the delegate runs.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // This mirrors the getter: the client string is converted with
                    // ConvertARTSBinaryToString, using the same session settings, before it is
                    // assigned to the device. Keep the two conversions paired so that a value
                    // written and then read back passes through matching conversions.
                    string result = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, AdditionalSecurityInformation);
                    // The device receives the converted string, not the client's raw argument.
                    // Reading the property back returns the getter's conversion of what was stored
                    // here.
                    ConcretizationDevice(sessionContext.Device).AdditionalSecurityInformation = result;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Amount service provider method
        /// </summary>
        public virtual System.Decimal GetAmount(System.String ConsumerID)
        {
            try
            {
                // Starts as 0m. The Decimal is returned with no rounding or scale change, so a
                // device value of 12.50m reaches the client as 12.50m.
                System.Decimal result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Reads the device's current Amount, whether it was set through SetAmount or
                    // by the device itself.
                    result = ConcretizationDevice(sessionContext.Device).Amount;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Amount service provider method
        /// </summary>
        public virtual void SetAmount(System.String ConsumerID, System.Decimal Amount)
        {
            try
            {
                // Resolved per call, like every other method.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // No range check is made here: zero or negative amounts go straight to the
                    // device, which decides whether to accept them. A PosControlException it
                    // raises is turned into a UposException fault.
                    ConcretizationDevice(sessionContext.Device).Amount = Amount;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// ApprovalCode service provider method
        /// </summary>
        public virtual System.String GetApprovalCode(System.String ConsumerID)
        {
            try
            {
                // Starts as null and is returned as the device gives it.
                System.String result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Plain pass-through read with no string conversion, unlike
                    // AdditionalSecurityInformation.
                    result = ConcretizationDevice(sessionContext.Device).ApprovalCode;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// ApprovalCode service provider method
        /// </summary>
        public virtual void SetApprovalCode(System.String ConsumerID, System.String ApprovalCode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The client string is assigned as is, without the ARTS conversion that
                    // SetAdditionalSecurityInformation applies. A null argument is passed on to
                    // the device unchanged.
                    ConcretizationDevice(sessionContext.Device).ApprovalCode = ApprovalCode;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AsyncMode service provider method
        /// </summary>
        public virtual System.Boolean GetAsyncMode(System.String ConsumerID)
        {
            try
            {
                // Starts as false if the delegate does not assign result.
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The flag is read on the session's DeviceThread, the same thread SetAsyncMode
                    // writes it on.
                    result = ConcretizationDevice(sessionContext.Device).AsyncMode;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// AsyncMode service provider method
        /// </summary>
        public virtual void SetAsyncMode(System.String ConsumerID, System.Boolean AsyncMode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Only the property is changed here. Any effect on how later device calls
                    // behave lies in the device object, not in this class.
                    ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                });
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Balance service provider method
        /// </summary>
        public virtual System.Decimal GetBalance(System.String ConsumerID)
        {
            try
            {
                // Starts as 0m. The balance is read only; there is no setter for it in this
                // contract.
                System.Decimal result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Returned without rounding or scale change, like Amount.
                    result = ConcretizationDevice(sessionContext.Device).Balance;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// BalanceOfPoint service provider method
        /// </summary>
        public virtual System.Decimal GetBalanceOfPoint(System.String ConsumerID)
        {
            try
            {
                // Separate from Balance: it reads the device's BalanceOfPoint property, and the
                // two can hold different values.
                System.Decimal result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Read-only pass-through on the worker thread.
                    result = ConcretizationDevice(sessionContext.Device).BalanceOfPoint;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapActivateService service provider method
        /// </summary>
        public virtual System.Boolean GetCapActivateService(System.String ConsumerID)
        {
            try
            {
                // Capability flags are read-only; each call reads the device again rather than
                // using a stored copy.
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Returns the device's value as is; no capability check is enforced by this
                    // class.
                    result = ConcretizationDevice(sessionContext.Device).CapActivateService;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapAddValue service provider method
        /// </summary>
        public virtual System.Boolean GetCapAddValue(System.String ConsumerID)
        {
            try
            {
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Same read-only capability pattern, returning false by default if the
                    // delegate does not assign result.
                    result = ConcretizationDevice(sessionContext.Device).CapAddValue;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapCancelValue service provider method
        /// </summary>
        public virtual System.Boolean GetCapCancelValue(System.String ConsumerID)
        {
            try
            {
                System.Boolean result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Same read-only capability pattern as the other Cap getters.
                    result = ConcretizationDevice(sessionContext.Device).CapCancelValue;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapCardSensor service provider method
        /// </summary>
        public virtual System.Int32 GetCapCardSensor(System.String ConsumerID)
        {
            try
            {
                // Starts as 0, which is what is returned if the delegate does not assign result.
                System.Int32 result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The explicit cast is needed because the contract returns Int32. The client
                    // receives the property's underlying numeric value, not a named value.
                    result = (System.Int32)ConcretizationDevice(sessionContext.Device).CapCardSensor;
                });

                // The returned number is whatever the cast produced inside the delegate.
                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapDetectionControl service provider method
        /// </summary>
        public virtual System.Int32 GetCapDetectionControl(System.String ConsumerID)
        {
            try
            {
                // Starts as 0 if the delegate does not assign result.
                System.Int32 result = default;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Cast to Int32 for the same reason as CapCardSensor, so the client gets the
                    // underlying numeric value.
                    result = (System.Int32)ConcretizationDevice(sessionContext.Device).CapDetectionControl;
                });

                return result;
            }
            catch (PosControlException ex)
            {
                // Add an PosControlException catch phrase when it is thrown from a device common.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Same typed fault as every other method, built from the mapped error code and the
                // unchanged extended code.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                // Logged under this method's own name, from MethodBase.GetCurrentMethod, so log
                // entries show which property access failed.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Rethrown unchanged, so the stack trace from the session lookup or device call is
                // kept.
                throw;
            }
        }
        #endregion
    }
}
