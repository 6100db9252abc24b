/*
 * Exposes a POS for .NET Cat device as the version 1.4 CAT service contract, with one session per
 * consumer ID. Each contract operation looks up the consumer's session context in the base class.
 * It then runs the device access inside the session's DeviceThread.ExecuteOnWorkerThread, maps
 * enums through the static Convert and EventConvert tables, and turns a PosControlException into a
 * FaultException carrying a UposException. A consumer calls OpenSession, then OpenDevice, then the
 * properties and methods, and finally CloseDevice and CloseSession. Device events reach the
 * consumer in one of two ways, chosen at OpenSession: they are pushed to a callback endpoint from
 * a helper thread with network retries, or they are handed to PollForUPOSEvent through the
 * session's signals, and SetEventResponse then releases the waiting event handler.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using CATEvents14 = UnifiedPOS.CATEvents.V1_4;
using POS14 = UnifiedPOS.CAT.V1_4;
using TorteRo.Common;

namespace TorteRo.CAT
{
    /// <summary>
    /// This class implements the version 1.4 CAT service contract over a POS for .NET Cat device,
    /// with one session per consumer ID.
    /// </summary>
    public class CATServiceProviderBehaviorCore : ServiceProviderBehavior, POS14.CAT
    {
        /// <summary>
        /// Description text that GetDeviceControlDescription returns as is. Only the constructor
        /// sets it, and it is never read from the device.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Version that GetDeviceControlVersion reports. It comes from the constructor rather than
        /// from the device, unlike the value GetDeviceServiceVersion builds from the service
        /// object.
        /// </summary>
        private POS14.UposVersion _deviceControlVersion;
        /// <summary>
        /// Version that GetWSPOSVersion reports. That getter is the only contract getter here that
        /// takes no consumer ID and touches no session.
        /// </summary>
        private POS14.UposVersion _wsposVersion;

        /// <summary>
        /// This constructor prevents creation without versions and a timeout check period.
        /// </summary>
        private CATServiceProviderBehaviorCore() { }

        /// <summary>
        /// This is the usable constructor. providerSessionTimeoutCheckPeriod goes to the base
        /// class, which owns the session table. The other three arguments are only stored for the
        /// version and description getters, and no other code in this class assigns those fields.
        /// </summary>
        public CATServiceProviderBehaviorCore(string deviceControlDescription, POS14.UposVersion deviceControlVersion, POS14.UposVersion wsposVersion,
                                             int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // No argument is checked, so a null description or version reaches the consumer
            // unchanged through the matching getter.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        /// <summary>
        /// Each accessor follows the same pattern. The device is touched only on the session's
        /// worker thread, POS errors become UposException faults, and everything else is logged and
        /// rethrown.
        /// </summary>
        public virtual Int32 GetOutputID(String ConsumerID)
        {
            // The try block covers the session lookup as well as the device read, so a failed
            // lookup is logged by the same catch blocks as a device error.
            try
            {
                // The lambda captures s and assigns it on the worker thread. The method returns
                // whatever s holds once ExecuteOnWorkerThread returns, so if the delegate has not
                // run by then, the caller gets 0. Every getter below relies on the same capture.
                Int32 s = 0;
                // Whatever GetSessionContext throws for an unknown or malformed ConsumerID reaches
                // the catch blocks before the device is touched.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // ConcretizationDevice throws a Closed fault while the session's Device is
                    // null, as it is after CloseDevice. That fault is not a PosControlException,
                    // so it goes through the general catch and reaches the consumer as thrown.
                    s = ConcretizationDevice(sessionContext.Device).OutputId;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // The exception is logged first, so the original exception is recorded even when
                // the code mapping on the next lines fails.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                // An error code missing from the Convert table raises KeyNotFoundException here.
                // That exception leaves the method without passing through the catch below.
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied unchanged. Only the main code goes through the
                // Convert table.
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                // This is thrown from inside a catch clause, so the general catch below does not
                // see it and does not log it a second time. The device message becomes the fault
                // reason, and the mapped codes become the typed detail.
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                // "throw;" keeps the original stack. This is also the path for faults already
                // raised by ConcretizationDevice or by the session lookup, which arrive here as
                // FaultException and leave unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports the device's CapAdditionalSecurityInformation flag.
        /// GetAdditionalSecurityInformation and SetAdditionalSecurityInformation below do not
        /// consult this flag, so any capability check is left to the device.
        /// </summary>
        public virtual Boolean GetCapAdditionalSecurityInformation(String ConsumerID)
        {
            try
            {
                // b starts as false and stays false if the worker delegate has not assigned it
                // when ExecuteOnWorkerThread returns.
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // If the session's device is not a Cat, ConcretizationDevice returns null and
                    // this read raises NullReferenceException. The general catch logs and rethrows
                    // that exception; it does not become a UposException.
                    b = ConcretizationDevice(sessionContext.Device).CapAdditionalSecurityInformation;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device supports AuthorizeCompletion. AuthorizeCompletion below
        /// forwards its call without reading this flag.
        /// </summary>
        public virtual Boolean GetCapAuthorizeCompletion(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The flag is read from the device on every call. Nothing is cached in the
                    // session context.
                    b = ConcretizationDevice(sessionContext.Device).CapAuthorizeCompletion;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with AuthorizePreSales. It is read straight from the Cat property
        /// with no mapping, because a bool needs none.
        /// </summary>
        public virtual Boolean GetCapAuthorizePreSales(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapAuthorizePreSales;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with AuthorizeRefund. It uses the same session lookup,
        /// worker-thread read and fault mapping as GetOutputID.
        /// </summary>
        public virtual Boolean GetCapAuthorizeRefund(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapAuthorizeRefund;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with AuthorizeVoid. AuthorizeVoid does not check it before
        /// calling the device.
        /// </summary>
        public virtual Boolean GetCapAuthorizeVoid(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapAuthorizeVoid;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with AuthorizeVoidPreSales. AuthorizeVoidPreSales does not check
        /// it before calling the device.
        /// </summary>
        public virtual Boolean GetCapAuthorizeVoidPreSales(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapAuthorizeVoidPreSales;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device supplies CenterResultCode. GetCenterResultCode reads that
        /// property whatever this flag says.
        /// </summary>
        public virtual Boolean GetCapCenterResultCode(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapCenterResultCode;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with CheckCard. CheckCard forwards its call without reading it.
        /// </summary>
        public virtual Boolean GetCapCheckCard(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapCheckCard;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports which daily log kinds the device offers. The device's CatLogs value is
        /// translated to the contract's CATLogs through the Convert table.
        /// </summary>
        public virtual POS14.CATLogs GetCapDailyLog(String ConsumerID)
        {
            try
            {
                // The 0 is a placeholder that the worker overwrites.
                POS14.CATLogs cl = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The table is keyed by the boxed device value, so CatLogs.Settlement gives
                    // the contract's CATLogs.Settlement. A value with no entry raises
                    // KeyNotFoundException, which the general catch logs and rethrows.
                    cl = (POS14.CATLogs)Convert[ConcretizationDevice(sessionContext.Device).CapDailyLog];
                });

                return cl;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for installment payments, read unchanged from the device.
        /// </summary>
        public virtual Boolean GetCapInstallments(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapInstallments;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device supplies PaymentDetail. GetPaymentDetail reads the property
        /// regardless.
        /// </summary>
        public virtual Boolean GetCapPaymentDetail(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapPaymentDetail;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for the TaxOthers amount that every Authorize method passes through to
        /// the device. The flag is not checked there.
        /// </summary>
        public virtual Boolean GetCapTaxOthers(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapTaxOthers;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device supplies TransactionNumber, which GetTransactionNumber below
        /// reads.
        /// </summary>
        public virtual Boolean GetCapTransactionNumber(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapTransactionNumber;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether training mode is supported. SetTrainingMode does not check this flag
        /// before it writes TrainingMode.
        /// </summary>
        public virtual Boolean GetCapTrainingMode(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapTrainingMode;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's AccountNumber string as is. Unlike AdditionalSecurityInformation
        /// and DailyLog, it goes through no wire conversion.
        /// </summary>
        public virtual String GetAccountNumber(String ConsumerID)
        {
            try
            {
                // s starts as null, so the consumer receives null if the delegate has not assigned
                // s when ExecuteOnWorkerThread returns.
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).AccountNumber;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns AdditionalSecurityInformation in the consumer's wire form.
        /// SetAdditionalSecurityInformation applies the inverse conversion with the same two
        /// session settings, so a value written and read back goes through both directions.
        /// </summary>
        public virtual String GetAdditionalSecurityInformation(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The raw device text is read first and then replaced in s by its converted
                    // form. Both steps run in the same worker delegate.
                    s = ConcretizationDevice(sessionContext.Device).AdditionalSecurityInformation;
                    // The device's text is converted to the wire form according to the session's
                    // legacy flag and code-page setting.
                    s = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, s);
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes AdditionalSecurityInformation after converting the consumer's wire form back to
        /// device text.
        /// </summary>
        public virtual void SetAdditionalSecurityInformation(String ConsumerID, String AdditionalSecurityInformation)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // This is the reverse of the conversion done in
                    // GetAdditionalSecurityInformation.
                    String s = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, AdditionalSecurityInformation);
                    // The assignment runs only after the conversion has succeeded. If
                    // ConvertARTSBinaryToString throws, the device property is left untouched.
                    ConcretizationDevice(sessionContext.Device).AdditionalSecurityInformation = s;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's ApprovalCode unchanged.
        /// </summary>
        public virtual String GetApprovalCode(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).ApprovalCode;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's AsyncMode flag.
        /// </summary>
        public virtual Boolean GetAsyncMode(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).AsyncMode;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Sets AsyncMode on the device. The value is passed through with no check against the
        /// device state.
        /// </summary>
        public virtual void SetAsyncMode(String ConsumerID, Boolean AsyncMode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A PosControlException that the device throws here is mapped to a
                    // UposException fault only if it propagates out of ExecuteOnWorkerThread to
                    // this method's catch.
                    ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CardCompanyId, which the contract names CardCompanyID.
        /// </summary>
        public virtual String GetCardCompanyID(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).CardCompanyId;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CenterResultCode string unchanged.
        /// </summary>
        public virtual String GetCenterResultCode(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).CenterResultCode;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DailyLog text in the consumer's wire form.
        /// </summary>
        public virtual String GetDailyLog(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).DailyLog;
                    // This uses the same wire conversion as AdditionalSecurityInformation.
                    s = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, s);
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's PaymentCondition mapped to the contract enum. For example, the
        /// device's Installment2 becomes the contract's Installment2.
        /// </summary>
        public virtual POS14.PaymentCondition GetPaymentCondition(String ConsumerID)
        {
            try
            {
                // The initial value is replaced by the mapped device value.
                POS14.PaymentCondition pc = POS14.PaymentCondition.ElectronicMoney;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // An unmapped device value raises KeyNotFoundException from the table. The
                    // general catch logs and rethrows it rather than turning it into a
                    // UposException.
                    pc = (POS14.PaymentCondition)Convert[ConcretizationDevice(sessionContext.Device).PaymentCondition];
                });

                return pc;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns PaymentDetail unchanged. No wire conversion is applied, although it is a string
        /// like AdditionalSecurityInformation.
        /// </summary>
        public virtual String GetPaymentDetail(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).PaymentDetail;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns PaymentMedia mapped from the device enum. SetPaymentMedia maps in the other
        /// direction through the same table.
        /// </summary>
        public virtual POS14.PaymentMedia GetPaymentMedia(String ConsumerID)
        {
            try
            {
                POS14.PaymentMedia pm = POS14.PaymentMedia.ElectronicMoney;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The read and the mapping both run on the worker thread, so a failed mapping
                    // also surfaces from within ExecuteOnWorkerThread.
                    pm = (POS14.PaymentMedia)Convert[ConcretizationDevice(sessionContext.Device).PaymentMedia];
                });

                return pm;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Maps the contract PaymentMedia to the device enum and writes it to the device.
        /// </summary>
        public virtual void SetPaymentMedia(String ConsumerID, POS14.PaymentMedia PaymentMedia)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Convert is indexed with the boxed contract value, which finds the entry
                    // whose value is the device enum. For example, the contract's Credit gives the
                    // device's PaymentMedia.Credit, and the cast then unboxes it.
                    ConcretizationDevice(sessionContext.Device).PaymentMedia = (Microsoft.PointOfService.PaymentMedia)Convert[PaymentMedia];
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's SequenceNumber as an Int32 with no conversion.
        /// </summary>
        public virtual Int32 GetSequenceNumber(String ConsumerID)
        {
            try
            {
                Int32 s = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).SequenceNumber;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's SlipNumber unchanged.
        /// </summary>
        public virtual String GetSlipNumber(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).SlipNumber;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns TrainingMode as the device reports it.
        /// </summary>
        public virtual Boolean GetTrainingMode(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).TrainingMode;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes TrainingMode to the device.
        /// </summary>
        public virtual void SetTrainingMode(String ConsumerID, Boolean TrainingMode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).TrainingMode = TrainingMode;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns TransactionNumber unchanged.
        /// </summary>
        public virtual String GetTransactionNumber(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).TransactionNumber;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the transaction type, mapped from the device's CreditTransactionType to the
        /// contract enum through Convert.
        /// </summary>
        public virtual POS14.CreditTransactionType GetTransactionType(String ConsumerID)
        {
            try
            {
                // crt starts as the zero value of the contract enum and keeps that value if the
                // delegate has not assigned it when ExecuteOnWorkerThread returns.
                POS14.CreditTransactionType crt = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    crt = (POS14.CreditTransactionType)Convert[ConcretizationDevice(sessionContext.Device).TransactionType];
                });

                return crt;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's Balance as a Decimal, with no scaling or rounding.
        /// </summary>
        public virtual Decimal GetBalance(String ConsumerID)
        {
            try
            {
                Decimal dc = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    dc = ConcretizationDevice(sessionContext.Device).Balance;
                });

                return dc;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with CashDeposit. CashDeposit forwards its call without reading
        /// it.
        /// </summary>
        public virtual Boolean GetCapCashDeposit(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapCashDeposit;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with LockTerminal.
        /// </summary>
        public virtual Boolean GetCapLockTerminal(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapLockTerminal;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether LogStatus is supported. GetLogStatus reads the property regardless.
        /// </summary>
        public virtual Boolean GetCapLogStatus(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapLogStatus;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with UnlockTerminal.
        /// </summary>
        public virtual Boolean GetCapUnlockTerminal(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapUnlockTerminal;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the dealing log status mapped through Convert. For example, the device's
        /// NearFull becomes the contract's NearFull.
        /// </summary>
        public virtual POS14.DealingLogStatus GetLogStatus(String ConsumerID)
        {
            try
            {
                POS14.DealingLogStatus dl = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    dl = (POS14.DealingLogStatus)Convert[ConcretizationDevice(sessionContext.Device).LogStatus];
                });

                return dl;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns SettledAmount as a Decimal, unchanged.
        /// </summary>
        public virtual Decimal GetSettledAmount(String ConsumerID)
        {
            try
            {
                Decimal dc = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    dc = ConcretizationDevice(sessionContext.Device).SettledAmount;
                });

                return dc;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the power reporting capability mapped to the contract enum through Convert. The
        /// table lists three device values: Advanced, None and Standard.
        /// </summary>
        public virtual POS14.PowerReporting GetCapPowerReporting(String ConsumerID)
        {
            try
            {
                POS14.PowerReporting pr = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    pr = (POS14.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });

                return pr;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for statistics reporting. RetrieveStatistics and ResetStatistics below
        /// do not check it.
        /// </summary>
        public virtual Boolean GetCapStatisticsReporting(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for UpdateStatistics. That method does not check it.
        /// </summary>
        public virtual Boolean GetCapUpdateStatistics(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CheckHealthText unchanged.
        /// </summary>
        public virtual String GetCheckHealthText(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports the device's Claimed flag for this one session. GetEncryptedClaimedConsumerID
        /// reads the same flag across all sessions.
        /// </summary>
        public virtual Boolean GetClaimed(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).Claimed;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns DeviceEnabled as the device reports it.
        /// </summary>
        public virtual Boolean GetDeviceEnabled(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes DeviceEnabled to the device without checking that Claim has been called first.
        /// The device decides whether to accept the value.
        /// </summary>
        public virtual void SetDeviceEnabled(String ConsumerID, Boolean DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns FreezeEvents as the device reports it. Release sets it to true for the length of
        /// the release and then restores it. DisposeDevice sets it to true before closing the
        /// device.
        /// </summary>
        public virtual Boolean GetFreezeEvents(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes FreezeEvents to the device. Release keeps the value set here: it saves it first
        /// and restores it at the end.
        /// </summary>
        public virtual void SetFreezeEvents(String ConsumerID, Boolean FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns PowerNotify mapped through Convert. SetPowerNotify uses the entries for the
        /// other direction.
        /// </summary>
        public virtual POS14.PowerNotification GetPowerNotify(String ConsumerID)
        {
            try
            {
                POS14.PowerNotification pn = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    pn = (POS14.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                });

                return pn;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Maps the contract PowerNotification to the device enum and writes it. For example, the
        /// contract's Enabled becomes the device's PowerNotification.Enabled.
        /// </summary>
        public virtual void SetPowerNotify(String ConsumerID, POS14.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's PowerState mapped to the contract enum. The table lists five device
        /// states: Off, Offline, OffOffline, Online and Unknown.
        /// </summary>
        public virtual POS14.PowerState GetPowerState(String ConsumerID)
        {
            try
            {
                POS14.PowerState ps = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ps = (POS14.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                });

                return ps;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the control state mapped through Convert. When the session's Device is null,
        /// ConcretizationDevice throws a Closed fault, so this getter reports Closed as a state
        /// value only for a device object that exists but is closed, such as one whose Open failed.
        /// </summary>
        public virtual POS14.ControlState GetState(String ConsumerID)
        {
            try
            {
                POS14.ControlState cs = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    cs = (POS14.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                });

                return cs;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with CompareFirmwareVersion.
        /// </summary>
        public virtual Boolean GetCapCompareFirmwareVersion(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Capability flag paired with UpdateFirmware.
        /// </summary>
        public virtual Boolean GetCapUpdateFirmware(String ConsumerID)
        {
            try
            {
                Boolean b = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    b = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });

                return b;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Works before OpenDevice, because no device is read. Unlike the getters above, it has no
        /// try block, so a failed lookup is not logged here.
        /// </summary>
        public virtual String GetDeviceControlDescription(String ConsumerID)
        {
            // The session is looked up only to validate ConsumerID. The value returned comes from
            // the constructor.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Returns the constructor's device control version. Like GetDeviceControlDescription, it
        /// needs a valid session but no open device, and it does not log lookup failures.
        /// </summary>
        public virtual POS14.UposVersion GetDeviceControlVersion(String ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Returns the service object's description as read from the device, not a value given to
        /// the constructor.
        /// </summary>
        public virtual String GetDeviceServiceDescription(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the device's System.Version into the contract's UposVersion field by field.
        /// </summary>
        public virtual POS14.UposVersion GetDeviceServiceVersion(String ConsumerID)
        {
            try
            {
                POS14.UposVersion posVersion = new POS14.UposVersion();
                // If the worker does not assign a value, version 0.0.0 is reported. Revision is
                // not carried over.
                Version swVersion = new Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A null ServiceObjectVersion would make swVersion null, and reading Build
                    // below would then raise NullReferenceException, which the general catch logs
                    // and rethrows.
                    swVersion = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });

                posVersion.Build = swVersion.Build;
                posVersion.Major = swVersion.Major;
                posVersion.Minor = swVersion.Minor;
                return posVersion;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceDescription, which the contract names
        /// PhysicalDeviceDescription.
        /// </summary>
        public virtual String GetPhysicalDeviceDescription(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceName, which the contract names PhysicalDeviceName. This value
        /// is read from the device, whereas sessionContext.DeviceName is the configured logical
        /// name that OpenDevice looks up.
        /// </summary>
        public virtual String GetPhysicalDeviceName(String ConsumerID)
        {
            try
            {
                String s = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    s = ConcretizationDevice(sessionContext.Device).DeviceName;
                });

                return s;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the encrypted ID of the first session whose device reports Claimed, or null if
        /// none does.
        /// </summary>
        public virtual String GetEncryptedClaimedConsumerID()
        {
            // Takes no consumer ID. It scans every session ID the base class reports and touches
            // each session's device on that session's own worker thread.
            try
            {
                // The ID collection is taken once, before the scan. A session removed after this
                // point is skipped through the KeyNotFoundException catch instead of ending the
                // scan.
                ICollection<string> consumerIds = GetAllSessionIDs();
                // Holds the plain, unencrypted ID of the first claimed session found. It is
                // encrypted only when returned.
                string claimedConsumerID = null;
                // Collects the IDs whose check raised InvalidOperationException, and later passes
                // skip them. Each restart therefore adds an ID not seen before, so the do loop
                // runs at most one pass more than there are IDs.
                var failedIDs = new HashSet<string>();
                // Set only by the InvalidOperationException catch. A pass that ends without that
                // exception ends the do loop.
                bool restart;
                do
                {
                    restart = false;
                    foreach (var id in consumerIds)
                    {
                        // For IDs a, b and c, where b's check throws InvalidOperationException:
                        // the first pass checks a, then b, and restarts. The second pass checks a
                        // again, skips b and checks c.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Once a claimed session is found, the rest are skipped. A restart
                            // keeps the value already found and ends at once.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }
                            // The lookup is inside the inner try, so a lookup failure for one ID
                            // does not end the whole scan. A session with a null Device makes
                            // ConcretizationDevice raise a Closed fault, which the empty
                            // FaultException catch below swallows, so that session counts as not
                            // claimed.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    // claimedConsumerID is written on the session's worker thread
                                    // and read by the next iteration's null check, so the check
                                    // depends on ExecuteOnWorkerThread having run the delegate
                                    // before it returns.
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (System.Collections.Generic.KeyNotFoundException)
                        {
                            // The session was removed after the ID list was taken, so it is
                            // skipped.
                            continue;
                        }
                        catch (InvalidOperationException)
                        {
                            // InvalidOperationException makes the scan start over from the
                            // beginning.
                            failedIDs.Add(id);
                            // The break leaves the foreach, and the while condition then starts a
                            // new pass over the same ID collection.
                            restart = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {
                            // A device that cannot report Claimed, for example one that is closed,
                            // counts as not claimed.
                            continue;
                        }
                        catch (FaultException<POS14.UposException>)
                        {
                        }
                    }
                } while (restart);
                // When no session is claimed, null is returned without calling EncryptConsumerID.
                if (claimedConsumerID != null)
                {
                    return EncryptConsumerID(claimedConsumerID);
                }

                return null;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Reached only by a PosControlException from outside the inner try, since the
                // inner catch handles those raised while a session is checked.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Registers a new session for ConsumerID. It opens no device; that is left to OpenDevice.
        /// </summary>
        public virtual void OpenSession(String ConsumerID, String EndpointAddress)
        {
            try
            {
                // This port selects the event mode. Every event handler, PollForUPOSEvent and
                // SetEventResponse test it for null.
                CATEvents14.CATEvent ConsumerEventPort = null;
                // With no endpoint address, ConsumerEventPort stays null and the session works in
                // polling mode (PollForUPOSEvent and SetEventResponse).
                if (EndpointAddress != null)
                {
                    // "CATEventPort" must name a client endpoint configuration. The address given
                    // by the consumer replaces the configured one.
                    ChannelFactory<CATEvents14.CATEvent> consumerFactory
                        = new ChannelFactory<CATEvents14.CATEvent>("CATEventPort", new EndpointAddress(EndpointAddress));
                    // The channel is created here but not opened explicitly. Nothing is sent on it
                    // until a callback handler delivers the first device event.
                    ConsumerEventPort = consumerFactory.CreateChannel();
                }

                // The context is built around the consumer's callback port, which is null in
                // polling mode.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, ConsumerEventPort);
                // These subscriptions connect the context's Service events to the overrides below,
                // which deliver each event by callback or by polling. CloseSessionResources hands
                // the same handlers to CloseSessionBase at teardown.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(this.SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(this.SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(this.SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(this.SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(this.SessionContext_ServiceStatusUpdateEvent);

                // Settings come from the ConfigDeviceBehavior on the endpoint that received this
                // call. Without it the session keeps its defaults.
                foreach (System.ServiceModel.Description.ServiceEndpoint ep in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Only endpoints whose address equals the address this call arrived on are
                    // used. If several match, the loop visits them all, and the last one that
                    // carries a ConfigDeviceBehavior supplies the settings.
                    if (ep.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        TorteRo.Common.ConfigDeviceBehavior b
                            = ep.Behaviors.Find<TorteRo.Common.ConfigDeviceBehavior>();

                        if (b != null)
                        {
                            // DeviceName is the logical name that OpenDevice passes to
                            // PosExplorer.GetDevice. A session opened on an endpoint without this
                            // behavior keeps the context's default name.
                            sessionContext.DeviceName = b.deviceName;
                            // ProviderSessionTimeout is copied as configured, without the
                            // seconds-to-milliseconds scaling applied to the two event timeouts
                            // below.
                            sessionContext.ProviderSessionTimeout = b.providerSessionTimeout;
                            // Timeouts are configured in seconds and stored in milliseconds, for
                            // example 30 becomes 30000. Zero and negative values pass through
                            // unchanged.
                            sessionContext.EventPollingTimeout = (b.eventPollingTimeout > 0) ? (b.eventPollingTimeout * 1000) : b.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = (b.eventResponseTimeout > 0) ? (b.eventResponseTimeout * 1000) : b.eventResponseTimeout;
                            // CodePageConversion is passed to every ConvertStringToARTSBinary and
                            // ConvertARTSBinaryToString call this class makes for the session.
                            sessionContext.CodePageConversion = b.codePageConversion;
                        }
                    }
                }

                // The session is registered only after its handlers and settings are in place, so
                // other calls never see it half-configured.
                AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                // ChannelFactory errors end here and are logged and rethrown, for example a
                // missing CATEventPort configuration or a malformed endpoint address. No session
                // is added, because AddSession has not run.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Opens the Cat device named by the session's DeviceName and hooks up its events. All of
        /// this runs in one worker delegate, on the same worker thread that every later device
        /// access uses.
        /// </summary>
        public virtual void OpenDevice(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A new PosExplorer is created on each call. GetDevice looks up a device of
                    // type Cat by the logical name configured in OpenSession.
                    Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
                    Microsoft.PointOfService.DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.Cat, sessionContext.DeviceName);
                    // Device is stored before Open is called. If Open then fails, the session
                    // keeps a device whose state is Closed: DisposeDevice leaves that device in
                    // place, and GetState reports it as Closed.
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    ConcretizationDevice(sessionContext.Device).Open();
                    // Handlers are attached only after Open succeeds. They are the context's own
                    // handler members, which DisposeDevice later removes by building equal
                    // delegates.
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                    ConcretizationDevice(sessionContext.Device).OutputCompleteEvent += sessionContext.DeviceOutputCompleteEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Closes and drops the device through DisposeDevice on the worker thread. The session
        /// stays registered, so OpenDevice can be called on it again.
        /// </summary>
        public virtual void CloseDevice(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // DisposeDevice returns at once when Device is null, so a repeated CloseDevice
                    // succeeds without an error.
                    DisposeDevice(sessionContext);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Tears down the device and the session's resources, then removes the ID from the session
        /// table.
        /// </summary>
        public virtual void CloseSession(String ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the ID is removed, so a failure here leaves the
                // session still registered.
                CloseSessionResources(sessionContext);
                RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards ClearOutput to the device. Session state such as a pending polled event is not
        /// touched here.
        /// </summary>
        public virtual void ClearOutput(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearOutput();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards AccessDailyLog after mapping the contract log type through Convert.
        /// SequenceNumber and Timeout are passed unchanged.
        /// </summary>
        public virtual void AccessDailyLog(String ConsumerID, Int32 SequenceNumber, POS14.CATLogs Type, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // For the type ReportingSettlement, the device receives
                    // CatLogs.ReportingSettlement. A contract value with no entry raises
                    // KeyNotFoundException before the device is called.
                    ConcretizationDevice(sessionContext.Device).AccessDailyLog(SequenceNumber, (Microsoft.PointOfService.CatLogs)Convert[Type], Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards the authorization unchanged. The sequence number, amount, other taxes and
        /// timeout reach the device as given, with no range check in this class.
        /// </summary>
        public virtual void AuthorizeCompletion(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizeCompletion(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a pre-sale authorization with the same four parameters as AuthorizeCompletion.
        /// </summary>
        public virtual void AuthorizePreSales(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizePreSales(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a refund authorization. The amount is passed as given, so its validation is
        /// left to the device.
        /// </summary>
        public virtual void AuthorizeRefund(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizeRefund(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a sales authorization with the same parameters as the other Authorize calls.
        /// </summary>
        public virtual void AuthorizeSales(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizeSales(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a void authorization with the same parameters as the other Authorize calls.
        /// </summary>
        public virtual void AuthorizeVoid(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizeVoid(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a void of a pre-sale authorization with the same parameters as the other
        /// Authorize calls.
        /// </summary>
        public virtual void AuthorizeVoidPreSales(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Decimal TaxOthers, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).AuthorizeVoidPreSales(SequenceNumber, Amount, TaxOthers, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards CheckCard with only a sequence number and a timeout.
        /// </summary>
        public virtual void CheckCard(String ConsumerID, Int32 SequenceNumber, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CheckCard(SequenceNumber, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards CashDeposit. Unlike the Authorize calls, it takes no TaxOthers amount.
        /// </summary>
        public virtual void CashDeposit(String ConsumerID, Int32 SequenceNumber, Decimal Amount, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CashDeposit(SequenceNumber, Amount, Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards LockTerminal with no arguments.
        /// </summary>
        public virtual void LockTerminal(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).LockTerminal();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards UnlockTerminal with no arguments.
        /// </summary>
        public virtual void UnlockTerminal(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).UnlockTerminal();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Maps the contract HealthCheckLevel through Convert, so Interactive becomes the device's
        /// HealthCheckLevel.Interactive, then runs the check on the worker thread.
        /// </summary>
        public virtual void CheckHealth(String ConsumerID, POS14.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claims the device with the consumer's timeout. GetEncryptedClaimedConsumerID later finds
        /// claimed sessions by reading the device's Claimed flag.
        /// </summary>
        public virtual void Claim(String ConsumerID, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Timeout is passed unchanged. Unlike the session's event timeouts, it is not
                    // scaled from seconds.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Passes a DirectIO command to the device and converts the string object in both
        /// directions with the session's legacy and code-page settings.
        /// </summary>
        public virtual POS14.DirectIOData DirectIO(String ConsumerID, Int32 Command, Int32 Data, Object Obj)
        {
            try
            {
                // Starts as an empty DirectIOData. This value is what the code below reads if the
                // delegate has not assigned a result.
                Microsoft.PointOfService.DirectIOData deviceResult = new Microsoft.PointOfService.DirectIOData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obj must be a string or null. Text is converted by the session's legacy and
                    // code-page settings before and after the call.
                    String convert = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)Obj);

                    // Only the converted string is sent as the object. Command and Data pass
                    // unchanged.
                    deviceResult = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, convert);
                });

                // The sessionContext captured here was set before the worker call, because the
                // lambda assigns it outside the worker.
                POS14.DirectIOData rs = new POS14.DirectIOData();
                rs.Data = deviceResult.Data;
                // The returned object is cast to string before conversion. If the device returns
                // another type, InvalidCastException is raised, and the general catch logs and
                // rethrows it.
                rs.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)deviceResult.Object);
                return rs;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Releases the claim while events are held back, so no handler runs between the release
        /// and the cleanup of asynchronous temporary files.
        /// </summary>
        public virtual void Release(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // EventEnabled holds the previous FreezeEvents value, which is restored after
                    // the release.
                    Boolean EventEnabled = ConcretizationDevice(sessionContext.Device).FreezeEvents;

                    // Events are frozen and running handlers drained so that none fire during the
                    // release.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Temporary files are deleted only after Release succeeds. If Release
                        // throws, the files stay, and the finally block still restores
                        // FreezeEvents.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // For example, if FreezeEvents was false before the call, events stay
                        // frozen for the release and are set back to false here, even when Release
                        // failed.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = EventEnabled;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Resets the device statistics selected by the names in StatisticsBuffer. Only each
        /// entry's Name is used; the values are ignored.
        /// </summary>
        public virtual void ResetStatistics(String ConsumerID, POS14.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Cat dev = ConcretizationDevice(sessionContext.Device);
                    List<string> statList = new List<string>();
                    // The buffer is enumerated on the worker thread, so a null StatisticsBuffer
                    // raises NullReferenceException there, and the general catch logs and rethrows
                    // it.
                    foreach (POS14.Statistic stat in StatisticsBuffer)
                    {
                        statList.Add(stat.Name);
                    }
                    // No names resets everything. One name may be a category: "" for All, "M_" for
                    // Manufacturer, "U_" for UnifiedPos; otherwise it is a single statistic.
                    // Several names are passed as a list.
                    switch (statList.Count)
                    {
                        case 0:
                            dev.ResetStatistics();
                            break;
                        case 1:
                            String name = statList[0];
                            switch (name)
                            {
                                case "":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    // Any other single name is treated as one statistic and reset
                                    // on its own with ResetStatistic.
                                    dev.ResetStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // If the names M_ and U_ are given together, this array overload
                            // receives both strings literally. The category shortcuts apply only
                            // when exactly one name is given.
                            dev.ResetStatistics(statList.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the statistics text selected by the same name rules as ResetStatistics. The
        /// result is null if the delegate has not assigned res.
        /// </summary>
        public virtual String RetrieveStatistics(String ConsumerID, POS14.StatisticList StatisticsBuffer)
        {
            try
            {
                String res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Cat dev = ConcretizationDevice(sessionContext.Device);
                    List<string> statList = new List<string>();
                    foreach (POS14.Statistic stat in StatisticsBuffer)
                    {
                        statList.Add(stat.Name);
                    }
                    // The name selection is the same as in ResetStatistics.
                    switch (statList.Count)
                    {
                        case 0:
                            res = dev.RetrieveStatistics();
                            break;
                        case 1:
                            String name = statList[0];
                            switch (name)
                            {
                                case "":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    res = dev.RetrieveStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // With two or more names, the array overload returns a single string
                            // covering all of the listed names.
                            res = dev.RetrieveStatistics(statList.ToArray());
                            break;
                    }
                });

                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a device Statistic object from each name and value pair in the buffer and applies
        /// them to the device.
        /// </summary>
        public virtual void UpdateStatistics(String ConsumerID, POS14.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Cat dev = ConcretizationDevice(sessionContext.Device);
                    List<Microsoft.PointOfService.Statistic> statList = new List<Microsoft.PointOfService.Statistic>();
                    foreach (POS14.Statistic stat in StatisticsBuffer)
                    {
                        statList.Add(new Microsoft.PointOfService.Statistic(stat.Name, stat.Value));
                    }
                    // The name rules match ResetStatistics, except that an empty list goes to the
                    // array overload and each entry carries its own value.
                    switch (statList.Count)
                    {
                        case 0:
                            dev.UpdateStatistics(statList.ToArray());
                            break;
                        case 1:
                            // For a single entry named U_ with the value 0, the category overload
                            // sets all UnifiedPos statistics to 0. Other single names update only
                            // that statistic.
                            Microsoft.PointOfService.Statistic stat = statList[0];
                            switch (stat.Name)
                            {
                                case "":
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    dev.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }
                            break;
                        default:
                            dev.UpdateStatistics(statList.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Compares the device firmware with the file named by FirmwareFileName and returns the
        /// device's result mapped through Convert.
        /// </summary>
        public virtual POS14.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is returned as it is if neither the callback nor the worker delegate
                // assigns result.
                POS14.CompareFirmwareResult result = POS14.CompareFirmwareResult.Unknown;

                // The firmware location is turned into a temporary file for the duration of the
                // callback.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (string tempFileName) =>
                {
                    // The session lookup is inside the callback, so it runs only when the helper
                    // invokes the callback with the temporary file name.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // The temporary file is recorded so that closing the device deletes it.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // A device result of Newer reaches the consumer as the contract's Newer.
                        // The file name is recorded before the device call, so it stays recorded
                        // even if the comparison throws.
                        result = (POS14.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });

                return result;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Updates the device firmware from FirmwareFileName through the same temporary-file
        /// helper. It passes false where CompareFirmwareVersion passes true.
        /// </summary>
        public virtual void UpdateFirmware(String ConsumerID, String FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (string tempFileName) =>
                {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // As in CompareFirmwareVersion, the temporary file is recorded before the
                        // device call, so it stays recorded even if the update fails.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                POS14.UposException uposEx = new POS14.UposException();
                uposEx.ErrorCode = (POS14.ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<POS14.UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the constructor's value. No ConsumerID is taken, so this can be called before
        /// OpenSession.
        /// </summary>
        public virtual POS14.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        /// <summary>
        /// Delivers a device data event either through the session's callback port or to a waiting
        /// PollForUPOSEvent.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The sender is the session context whose ServiceDataEvent OpenSession subscribed
                // to.
                ISessionContext sessionContext = sender as ISessionContext;
                // This flag stays set for the whole time the handler runs, and the finally block
                // always clears it, including when an exception occurs.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // The mode is fixed per session. A port given at OpenSession means callback
                // delivery; null means polling.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Callback mode. The consumer is notified from a new thread, and the device's
                    // event thread blocks on Join until that thread ends. Timeouts and unreachable
                    // endpoints are retried until the session is closed; any other exception ends
                    // the attempt.
                    Thread thread = new Thread(() => 
                    {
                        // The port is cast to the CAT event contract on the new thread. A port of
                        // another type gives null.
                        CATEvents14.CATEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                // Only these two exception types count as network failures to
                                // retry. Anything else, including a fault returned by the
                                // consumer, ends the attempt.
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    // IsClosed is checked after each failed attempt. Nothing
                                    // counts the attempts, so closing the session is what stops
                                    // retrying against an unreachable consumer.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    // There is no delay between attempts. The next call starts as
                                    // soon as this message is logged.
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    // Join keeps the calling thread, the one that raised the event, waiting until
                    // the notification attempt ends, so this handler returns only after the
                    // consumer was reached or the retries stopped.
                    thread.Join();
                }
                else
                {
                    // Polling mode. The event is published for PollForUPOSEvent, and the device
                    // thread is held until SetEventResponse signals or EventResponseTimeout
                    // passes.
                    sessionContext.DeviceEventArgs = e;
                    // DeviceEventArgs is stored before the signal, so a poll woken by the signal
                    // reads this event's args.
                    sessionContext.DeviceEventHappened.Signal();
                    // The wait's result is ignored. For a data event, nothing is written back, and
                    // the handler simply continues after a response or the timeout.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed object is logged and swallowed like any other exception, so nothing
                // from the try block propagates back to the code that raised the event.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers a DirectIO event and writes the consumer's reply back into the same event args,
        /// in both callback and polling mode.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The same callback and retry scheme as the data event. The consumer's
                    // returned Data and Obj are written back into the event args so the device
                    // sees the reply.
                    Thread thread = new Thread(() => 
                    {
                        // As in the data event, the port is cast to the event contract on the
                        // helper thread before the retry loop.
                        CATEvents14.CATEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // retry is reset at the top of each attempt, so a successful call
                                // or a non-network error ends the loop.
                                retry = false;
                                // Obj must be a string or null. Any other type raises
                                // InvalidCastException, which ends this attempt without a retry.
                                String convert = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)e.Object);

                                // The source is the device's ToString text. EventId, TimeStamp,
                                // EventNumber and Data are passed unchanged.
                                CATEvents14.DirectIOData response =
                                    consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                    e.EventNumber, e.Data, convert);

                                // The reply is written into e before this thread ends. Because the
                                // event thread waits on Join, the reply is in place when the
                                // handler returns.
                                e.Data = response.Data;
                                // The consumer's object goes back through the inverse conversion,
                                // mirroring the outgoing conversion above.
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)response.Obj);
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    // A timeout or a missing endpoint leaves e unchanged for this
                                    // attempt. The next attempt sends the original args again.
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    // The caller is held until the reply has been written or the retries have
                    // stopped.
                    thread.Join();
                }
                else
                {
                    // As in the data event, the args are published before the signal, so
                    // PollForUPOSEvent builds its DirectIOEvent from them.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The reply is applied only when SetEventResponse signalled in time. On
                    // timeout the args keep the values the device supplied.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The reply stored by SetEventResponse is the POS14.DirectIOData taken
                        // from the consumer's response.
                        POS14.DirectIOData devDirectIOData = sessionContext.DeviceEventResponse as POS14.DirectIOData;
                        // Data is copied unchanged, and the object is converted back to device
                        // text with the session's settings.
                        e.Data = devDirectIOData.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)devDirectIOData.Obj);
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
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers a device error event and sets the device's error response from the consumer's
        /// answer.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The consumer's ErrorResponse is mapped back through EventConvert and becomes
                    // the device's chosen response.
                    Thread thread = new Thread(() =>
                    {
                        // The same helper-thread and retry scheme as the other handlers, with the
                        // reply written into e.ErrorResponse.
                        CATEvents14.CATEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                // Error code, locus and current response are mapped to the event
                                // contract through EventConvert. A value with no entry raises
                                // KeyNotFoundException. That is not a network error, so the
                                // attempt ends without a retry.
                                CATEvents14.ErrorResponse errResp = consumerEventPort.ErrorEvent(
                                    sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (CATEvents14.ErrorCode)EventConvert[e.ErrorCode],
                                    e.ErrorCodeExtended, (CATEvents14.ErrorLocus)EventConvert[e.ErrorLocus], (CATEvents14.ErrorResponse)EventConvert[e.ErrorResponse]);

                                // For a reply of Retry, the device receives ErrorResponse.Retry.
                                // EventConvert has entries for all three event-contract responses.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errResp];                        
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // A closed session can no longer answer, so the error is
                                        // cleared instead of retried.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    // Any other failure ends the loop and leaves e.ErrorResponse
                                    // as the device set it.
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    // The args are published before the signal, so PollForUPOSEvent builds its
                    // ErrorEvent from this error.
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The reply is stored by SetEventResponse as a POS14.ErrorResponse.
                        // EventConvert holds a POS14-to-device entry for each of its three values.
                        POS14.ErrorResponse devErrResp = (POS14.ErrorResponse)sessionContext.DeviceEventResponse;
                        // For a stored Retry, EventConvert gives the device's ErrorResponse.Retry,
                        // which becomes the handler's answer.
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[devErrResp];
                    }
                    else
                    {
                        // With no reply within EventResponseTimeout, the error is cleared.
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
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers an output-complete event carrying the device's OutputId.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Output-complete events are notified one way only, so nothing is written back
                    // to the args.
                    Thread thread = new Thread(() => 
                    {
                        CATEvents14.CATEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                // OutputId, EventId and TimeStamp are passed unchanged, and the
                                // source is the device's ToString text.
                                consumerEventPort.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // The args are published before the signal. The wait's result is ignored,
                    // because nothing is written back for this event.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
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
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers a status update carrying the device's Status code unchanged.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Status updates are notified one way only, so nothing is written back to the
                    // args.
                    Thread thread = new Thread(() => 
                    {
                        CATEvents14.CATEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                // Status is an integer passed as is. Nothing in this class
                                // interprets it.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                                                    e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The handler waits up to EventResponseTimeout even though no reply is
                    // applied. The calling thread is therefore held until the consumer
                    // acknowledges the event or the time runs out.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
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
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Waits up to EventPollingTimeout for the next device event of a polling-mode session. It
        /// returns the event as a CATEvent, or null when the wait ends without one.
        /// </summary>
        public virtual POS14.CATEvent PollForUPOSEvent(String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Polling is only valid for sessions opened without a callback endpoint.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }
                // If a poll is already waiting, it is woken through OtherPollForUPOSEvent and this
                // call waits up to EventPollingTimeout for it to finish, so at most one poll waits
                // for device events.
                lock (sessionContext)
                {
                    // For example, poll A is waiting when poll B arrives. B signals
                    // OtherPollForUPOSEventCalled. A wakes with result 1, returns null and signals
                    // PreviousPollForUPOSEventEnded in its finally block. B then goes on to its
                    // own wait.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The wait's result is not checked. If the earlier poll does not finish
                        // within EventPollingTimeout, this call still goes on to wait for events.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // This is set outside the lock, after the handover, and the finally block of the
                // try below clears it again.
                sessionContext.IsPollingNow = true;
                // The result is 0 for a device event, 1 when another poll preempted this one, and
                // anything else for a timeout.
                int r = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                                                                      sessionContext.EventPollingTimeout);
                try
                {
                    // Wait is returned by TimeOut?
                    if (r != 0)
                    {
                        // For a preempted poll, the null return leaves any event that arrives
                        // later to the newer poll.
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // The pending event args are converted to the matching CATEvent member. Which
                    // member is filled tells the consumer the event kind.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        POS14.CATEvent directIOEvent = new POS14.CATEvent();
                        //ServiceCode:DirectIO
                        directIOEvent.DirectIOEvent = new POS14.DirectIOEvent();
                        // The source is the device's ToString text, the same value the callback
                        // mode sends.
                        directIOEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        directIOEvent.DirectIOEvent.EventID = e.EventId;
                        directIOEvent.DirectIOEvent.TimeStamp = e.TimeStamp;
                        directIOEvent.DirectIOEvent.EventNumber = e.EventNumber;
                        directIOEvent.DirectIOEvent.Data = e.Data;
                        // The object is converted to the wire form in the same way as on the
                        // DirectIO callback path.
                        directIOEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)e.Object);
                        return directIOEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        POS14.CATEvent dataEvent = new POS14.CATEvent();
                        //ServiceCode:Data
                        return dataEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        POS14.CATEvent errorEvent = new POS14.CATEvent();
                        //ServiceCode:Error
                        errorEvent.ErrorEvent = new POS14.ErrorEvent();
                        errorEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        errorEvent.ErrorEvent.EventID = e.EventId;
                        errorEvent.ErrorEvent.TimeStamp = e.TimeStamp;
                        // Error code, locus and response are mapped through EventConvert, the same
                        // table the callback mode uses.
                        errorEvent.ErrorEvent.ErrorCode = (POS14.ErrorCode)EventConvert[e.ErrorCode];
                        errorEvent.ErrorEvent.ErrorCodeExtended = e.ErrorCodeExtended;
                        errorEvent.ErrorEvent.ErrorLocus = (POS14.ErrorLocus)EventConvert[e.ErrorLocus];
                        // The response reported here is the device's current choice. The
                        // consumer's answer comes back through SetEventResponse as an
                        // ErrorEventResponse.
                        errorEvent.ErrorEvent.ErrorResponse = (POS14.ErrorResponse)EventConvert[e.ErrorResponse];
                        return errorEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        POS14.CATEvent outputCompleteEvent = new POS14.CATEvent();
                        //ServiceCode:OutputComplete
                        outputCompleteEvent.OutputCompleteEvent = new POS14.OutputCompleteEvent();
                        outputCompleteEvent.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        outputCompleteEvent.OutputCompleteEvent.EventID = e.EventId;
                        outputCompleteEvent.OutputCompleteEvent.TimeStamp = e.TimeStamp;
                        // OutputId is passed unchanged, as the device reported it.
                        outputCompleteEvent.OutputCompleteEvent.OutputID = e.OutputId;
                        return outputCompleteEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        POS14.CATEvent statusUpdateEvent = new POS14.CATEvent();
                        //ServiceCode:StatusUpdate
                        statusUpdateEvent.StatusUpdateEvent = new POS14.StatusUpdateEvent();
                        statusUpdateEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        statusUpdateEvent.StatusUpdateEvent.EventID = e.EventId;
                        statusUpdateEvent.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        // Status is passed as the device's integer code, unchanged.
                        statusUpdateEvent.StatusUpdateEvent.Status = e.Status;
                        return statusUpdateEvent;
                    }
                    else
                    {
                        // This is reached when DeviceEventArgs is null or holds a type other than
                        // the five checked above.
                        throw new FaultException<POS14.UposException>(
                            new POS14.UposException { ErrorCode = POS14.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    sessionContext.IsPollingNow = false;
                    // A poll that was preempted (r == 1) signals that it has ended, which releases
                    // the newer poll blocked above. So does one that a newer poll preempted after it
                    // had already woken; Wait(0) also clears that takeover signal.
                    if (r == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Faults such as the bi-direction rejection are logged and rethrown unchanged.
                // This method has no PosControlException mapping because it makes no device call.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Accepts the consumer's answer to the pending polled event and releases the device-event
        /// handler that is waiting for it.
        /// </summary>
        public virtual void SetEventResponse(String ConsumerID, POS14.CATEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }
                // A response is accepted only for the event currently pending, of the same kind
                // and with the same EventID. Otherwise it fails with Illegal and the handler keeps
                // waiting.
                if (Response.DirectIOEventResponse != null)
                {
                    // A DirectIO response is accepted only while the pending args are DirectIO
                    // args.
                    Microsoft.PointOfService.DirectIOEventArgs devEventArg = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (devEventArg == null)
                    {
                        throw new FaultException<POS14.UposException>(
                            new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    // For example, a response with EventID 7 is rejected while the pending
                    // DirectIO event has EventId 8. No signal is sent, so the handler keeps
                    // waiting until its timeout.
                    if (Response.DirectIOEventResponse.EventID != devEventArg.EventId)
                    {
                        throw new FaultException<POS14.UposException>(
                                new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The whole DirectIOData is stored. The DirectIO handler casts
                    // DeviceEventResponse back to POS14.DirectIOData after it wakes.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs devEventArg = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (devEventArg == null)
                    {
                        throw new FaultException<POS14.UposException>(
                            new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != devEventArg.EventId)
                    {
                        throw new FaultException<POS14.UposException>(
                                new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Only the ErrorResponse enum is stored. The error handler unboxes it as
                    // POS14.ErrorResponse and maps it through EventConvert.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    // Output-complete and status-update responses carry no data. They are checked
                    // only so that they release the handler.
                    Microsoft.PointOfService.OutputCompleteEventArgs devEventArg = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                    if (devEventArg == null)
                    {
                        throw new FaultException<POS14.UposException>(
                            new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.OutputCompleteEventResponse.EventID != devEventArg.EventId)
                    {
                        throw new FaultException<POS14.UposException>(
                                new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs devEventArg = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (devEventArg == null)
                    {
                        throw new FaultException<POS14.UposException>(
                            new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != devEventArg.EventId)
                    {
                        throw new FaultException<POS14.UposException>(
                                new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with none of the four members set is rejected with Illegal.
                    throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // This signal releases the device-event handler waiting in polling mode.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                // Validation faults are logged here before they reach the consumer.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// This only forwards to the base class.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// When throwWhenExistId is true the ID must be new, as when opening a session; otherwise
        /// it must belong to an active session. A malformed ID always fails.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, Boolean throwWhenExistId)
        {
            // The format check runs first, so a malformed ID reports "Invalid sessionID" whichever
            // way throwWhenExistId is set.
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<POS14.UposException>(
                    new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }

            // For an ID already in the table, true gives "Duplicated sessionID" and false passes.
            // For an unknown but well-formed ID, true passes and false gives "Not Active
            // sessionID".
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is closed first, then the base teardown runs with the data-event slot passed
        /// as null.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device is disposed first, so its events are frozen and its running handlers
            // drained before CloseSessionBase receives the context's Service handlers.
            DisposeDevice(sessionContext);

            CloseSessionBase(sessionContext, null,
                             SessionContext_ServiceDirectIOEvent,
                             SessionContext_ServiceErrorEvent,
                             SessionContext_ServiceOutputCompleteEvent,
                             SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Calling this again, or on a closed device, does nothing. The order is to freeze events,
        /// wait for running handlers, close, unhook handlers, drop the device, then delete
        /// temporary files.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // Device is null when it was never opened or was already disposed.
            if (sessionContext.Device == null)
            {
                return;
            }

            Microsoft.PointOfService.Cat dev = ConcretizationDevice(sessionContext.Device);

            // A device that exists but is Closed, such as one whose Open failed in OpenDevice, is
            // left in the session as it is.
            if (dev.State == Microsoft.PointOfService.ControlState.Closed)
            {
                return;
            }

            // Events are frozen before closing, so no new event starts while the device shuts
            // down.
            dev.FreezeEvents = true;
            WaitForEventHandlerReturned(sessionContext);
            dev.Close();
            // The removal builds new delegates. They match the ones OpenDevice added, because
            // delegate equality compares target and method.
            dev.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
            dev.ErrorEvent -= new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
            dev.OutputCompleteEvent -= new Microsoft.PointOfService.OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
            dev.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
            // Clearing Device makes every later accessor fail with the Closed fault from
            // ConcretizationDevice. It also makes a repeated DisposeDevice return at the first
            // check.
            sessionContext.Device = null;
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// A null device means the device is closed and is reported to the consumer as a Closed
        /// fault. A device that is not a Cat gives null.
        /// </summary>
        protected virtual Microsoft.PointOfService.Cat ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<POS14.UposException>(
                        new POS14.UposException { ErrorCode = POS14.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
            }

            // The as-cast returns null rather than throwing, so a device that is not a Cat
            // surfaces later as a NullReferenceException at the first member access.
            return device as Microsoft.PointOfService.Cat;
        }

        protected virtual CATEvents14.CATEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // A null port, or one of another type, gives null. The callback thread then fails with
            // NullReferenceException, which is not a network error, so it is not retried.
            return deviceEvent as CATEvents14.CATEvent;
        }

        /// <summary>
        /// This table maps device and POS14 enums in both directions. Keys are boxed enums whose
        /// equality includes the enum type, so same-named values of different types stay distinct.
        /// A duplicate key would fail when the type is initialised.
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>()
	    {
            {Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.CAT.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.CAT.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.CAT.V1_4.PowerReporting.Standard},
            {UnifiedPOS.CAT.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.CAT.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.CAT.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.CAT.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.CAT.V1_4.PowerNotification.Enabled},
            {UnifiedPOS.CAT.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.CAT.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Off, UnifiedPOS.CAT.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.CAT.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.CAT.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online, UnifiedPOS.CAT.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.CAT.V1_4.PowerState.Unknown},
            {UnifiedPOS.CAT.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.CAT.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.CAT.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.CAT.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.CAT.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.CAT.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.CAT.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error, UnifiedPOS.CAT.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.CAT.V1_4.ControlState.Idle},
            {UnifiedPOS.CAT.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.CAT.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.CAT.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.CAT.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.CAT.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.CAT.V1_4.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.CAT.V1_4.HealthCheckLevel.Interactive},
            {UnifiedPOS.CAT.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.CAT.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            {UnifiedPOS.CAT.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.CAT.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.CAT.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.CAT.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.CAT.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.CAT.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.CAT.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.CAT.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.CAT.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.CAT.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.CAT.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.CAT.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.CAT.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.CAT.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.CAT.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.CAT.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.CAT.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.CAT.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.CAT.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.CAT.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.CAT.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.CAT.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.CatLogs.None, UnifiedPOS.CAT.V1_4.CATLogs.None},
            {Microsoft.PointOfService.CatLogs.Reporting, UnifiedPOS.CAT.V1_4.CATLogs.Reporting},
            {Microsoft.PointOfService.CatLogs.ReportingSettlement, UnifiedPOS.CAT.V1_4.CATLogs.ReportingSettlement},
            {Microsoft.PointOfService.CatLogs.Settlement, UnifiedPOS.CAT.V1_4.CATLogs.Settlement},
            {UnifiedPOS.CAT.V1_4.CATLogs.None, Microsoft.PointOfService.CatLogs.None},
            {UnifiedPOS.CAT.V1_4.CATLogs.Reporting, Microsoft.PointOfService.CatLogs.Reporting},
            {UnifiedPOS.CAT.V1_4.CATLogs.ReportingSettlement, Microsoft.PointOfService.CatLogs.ReportingSettlement},
            {UnifiedPOS.CAT.V1_4.CATLogs.Settlement, Microsoft.PointOfService.CatLogs.Settlement},
            {Microsoft.PointOfService.DealingLogStatus.Full, UnifiedPOS.CAT.V1_4.DealingLogStatus.Full},
            {Microsoft.PointOfService.DealingLogStatus.NearFull, UnifiedPOS.CAT.V1_4.DealingLogStatus.NearFull},
            {Microsoft.PointOfService.DealingLogStatus.Ok, UnifiedPOS.CAT.V1_4.DealingLogStatus.Ok},
            {UnifiedPOS.CAT.V1_4.DealingLogStatus.Full, Microsoft.PointOfService.DealingLogStatus.Full},
            {UnifiedPOS.CAT.V1_4.DealingLogStatus.NearFull, Microsoft.PointOfService.DealingLogStatus.NearFull},
            {UnifiedPOS.CAT.V1_4.DealingLogStatus.Ok, Microsoft.PointOfService.DealingLogStatus.Ok},
            {Microsoft.PointOfService.PaymentCondition.Bonus1, UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus1},
            {Microsoft.PointOfService.PaymentCondition.Bonus2, UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus2},
            {Microsoft.PointOfService.PaymentCondition.Bonus3, UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus3},
            {Microsoft.PointOfService.PaymentCondition.Bonus4, UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus4},
            {Microsoft.PointOfService.PaymentCondition.Bonus5, UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus5},
            {Microsoft.PointOfService.PaymentCondition.BonusCombination1, UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination1},
            {Microsoft.PointOfService.PaymentCondition.BonusCombination2, UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination2},
            {Microsoft.PointOfService.PaymentCondition.BonusCombination3, UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination3},
            {Microsoft.PointOfService.PaymentCondition.BonusCombination4, UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination4},
            {Microsoft.PointOfService.PaymentCondition.Debit, UnifiedPOS.CAT.V1_4.PaymentCondition.Debit},
            {Microsoft.PointOfService.PaymentCondition.ElectronicMoney, UnifiedPOS.CAT.V1_4.PaymentCondition.ElectronicMoney},
            {Microsoft.PointOfService.PaymentCondition.Installment1, UnifiedPOS.CAT.V1_4.PaymentCondition.Installment1},
            {Microsoft.PointOfService.PaymentCondition.Installment2, UnifiedPOS.CAT.V1_4.PaymentCondition.Installment2},
            {Microsoft.PointOfService.PaymentCondition.Installment3, UnifiedPOS.CAT.V1_4.PaymentCondition.Installment3},
            {Microsoft.PointOfService.PaymentCondition.Lump, UnifiedPOS.CAT.V1_4.PaymentCondition.Lump},
            {Microsoft.PointOfService.PaymentCondition.Revolving, UnifiedPOS.CAT.V1_4.PaymentCondition.Revolving},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus1, Microsoft.PointOfService.PaymentCondition.Bonus1},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus2, Microsoft.PointOfService.PaymentCondition.Bonus2},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus3, Microsoft.PointOfService.PaymentCondition.Bonus3},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus4, Microsoft.PointOfService.PaymentCondition.Bonus4},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Bonus5, Microsoft.PointOfService.PaymentCondition.Bonus5},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination1, Microsoft.PointOfService.PaymentCondition.BonusCombination1},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination2, Microsoft.PointOfService.PaymentCondition.BonusCombination2},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination3, Microsoft.PointOfService.PaymentCondition.BonusCombination3},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.BonusCombination4, Microsoft.PointOfService.PaymentCondition.BonusCombination4},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Debit, Microsoft.PointOfService.PaymentCondition.Debit},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.ElectronicMoney, Microsoft.PointOfService.PaymentCondition.ElectronicMoney},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Installment1, Microsoft.PointOfService.PaymentCondition.Installment1},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Installment2, Microsoft.PointOfService.PaymentCondition.Installment2},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Installment3, Microsoft.PointOfService.PaymentCondition.Installment3},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Lump, Microsoft.PointOfService.PaymentCondition.Lump},
            {UnifiedPOS.CAT.V1_4.PaymentCondition.Revolving, Microsoft.PointOfService.PaymentCondition.Revolving},
            {Microsoft.PointOfService.PaymentMedia.Credit, UnifiedPOS.CAT.V1_4.PaymentMedia.Credit},
            {Microsoft.PointOfService.PaymentMedia.Debit, UnifiedPOS.CAT.V1_4.PaymentMedia.Debit},
            {Microsoft.PointOfService.PaymentMedia.ElectronicMoney, UnifiedPOS.CAT.V1_4.PaymentMedia.ElectronicMoney},
            {Microsoft.PointOfService.PaymentMedia.Unspecified, UnifiedPOS.CAT.V1_4.PaymentMedia.Unspecified},
            {UnifiedPOS.CAT.V1_4.PaymentMedia.Credit, Microsoft.PointOfService.PaymentMedia.Credit},
            {UnifiedPOS.CAT.V1_4.PaymentMedia.Debit, Microsoft.PointOfService.PaymentMedia.Debit},
            {UnifiedPOS.CAT.V1_4.PaymentMedia.ElectronicMoney, Microsoft.PointOfService.PaymentMedia.ElectronicMoney},
            {UnifiedPOS.CAT.V1_4.PaymentMedia.Unspecified, Microsoft.PointOfService.PaymentMedia.Unspecified},
            {Microsoft.PointOfService.CreditTransactionType.CashDeposit, UnifiedPOS.CAT.V1_4.CreditTransactionType.CashDeposit},
            {Microsoft.PointOfService.CreditTransactionType.CheckCard, UnifiedPOS.CAT.V1_4.CreditTransactionType.CheckCard},
            {Microsoft.PointOfService.CreditTransactionType.Completion, UnifiedPOS.CAT.V1_4.CreditTransactionType.Completion},
            {Microsoft.PointOfService.CreditTransactionType.PreSales, UnifiedPOS.CAT.V1_4.CreditTransactionType.PreSales},
            {Microsoft.PointOfService.CreditTransactionType.Refund, UnifiedPOS.CAT.V1_4.CreditTransactionType.Refund},
            {Microsoft.PointOfService.CreditTransactionType.Sales, UnifiedPOS.CAT.V1_4.CreditTransactionType.Sales},
            {Microsoft.PointOfService.CreditTransactionType.Void, UnifiedPOS.CAT.V1_4.CreditTransactionType.Void},
            {Microsoft.PointOfService.CreditTransactionType.VoidPreSales, UnifiedPOS.CAT.V1_4.CreditTransactionType.VoidPreSales},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.CashDeposit, Microsoft.PointOfService.CreditTransactionType.CashDeposit},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.CheckCard, Microsoft.PointOfService.CreditTransactionType.CheckCard},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.Completion, Microsoft.PointOfService.CreditTransactionType.Completion},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.PreSales, Microsoft.PointOfService.CreditTransactionType.PreSales},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.Refund, Microsoft.PointOfService.CreditTransactionType.Refund},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.Sales, Microsoft.PointOfService.CreditTransactionType.Sales},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.Void, Microsoft.PointOfService.CreditTransactionType.Void},
            {UnifiedPOS.CAT.V1_4.CreditTransactionType.VoidPreSales, Microsoft.PointOfService.CreditTransactionType.VoidPreSales},
        };

        /// <summary>
        /// Event enums are mapped in both directions.
        /// POS14.ErrorResponse is mapped only toward the device, for replies received by polling.
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>()
	    {
            {Microsoft.PointOfService.ErrorCode.Busy, CATEvents14.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, CATEvents14.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, CATEvents14.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, CATEvents14.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, CATEvents14.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, CATEvents14.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, CATEvents14.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, CATEvents14.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, CATEvents14.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, CATEvents14.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, CATEvents14.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, CATEvents14.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, CATEvents14.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, CATEvents14.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, CATEvents14.ErrorCode.Timeout},
            {CATEvents14.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {CATEvents14.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {CATEvents14.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {CATEvents14.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {CATEvents14.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {CATEvents14.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {CATEvents14.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {CATEvents14.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {CATEvents14.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {CATEvents14.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {CATEvents14.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {CATEvents14.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {CATEvents14.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {CATEvents14.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {CATEvents14.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.ErrorLocus.Input, CATEvents14.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData, CATEvents14.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output, CATEvents14.ErrorLocus.Output},
            {CATEvents14.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
            {CATEvents14.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
            {CATEvents14.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
            {Microsoft.PointOfService.ErrorResponse.Clear, CATEvents14.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput, CATEvents14.ErrorResponse.ContinueInput},
            {Microsoft.PointOfService.ErrorResponse.Retry, CATEvents14.ErrorResponse.Retry},
            {CATEvents14.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {CATEvents14.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {CATEvents14.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
            {POS14.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {POS14.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {POS14.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
        };

        /// <summary>
        /// The explicit interface method forwards to the base generator.
        /// </summary>
        String POS14.CAT.GenerateConsumerID()
        {
            // Being an explicit implementation, this method can be called only through the
            // POS14.CAT interface. It returns whatever the base class generator produces.
            return GenerateConsumerID();
        }
    }
}
