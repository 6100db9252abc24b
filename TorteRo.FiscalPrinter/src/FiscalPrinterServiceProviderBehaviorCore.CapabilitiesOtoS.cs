/*
 * Answers boolean capability queries of a UnifiedPOS fiscal printer service contract, from
 * CapOnlyVoidLastItem to CapSlpFiscalDocument, by reading the matching property of the device that
 * belongs to the caller's session. Each getter looks up the session from ConsumerID. It then hands
 * a delegate to that session's DeviceThread through ExecuteOnWorkerThread, and the delegate reads
 * the device property into a captured local. That value is copied back and returned. A
 * PosControlException is logged and turned into a typed WCF FaultException carrying a
 * UposException with a translated error code; any other exception is logged and rethrown
 * unchanged.
 */
#region Using directives

using System;
using System.Reflection;
using System.ServiceModel;

using Microsoft.PointOfService;
using TorteRo;
using TorteRo.Common;

#endregion

namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter
    {
        /// <summary>
        /// Returns the device's CapOnlyVoidLastItem for the session named by ConsumerID, and is
        /// virtual so a subclass can replace a single query. Every getter below repeats these same
        /// steps, so a change to threading, logging or error mapping has to be made in each one.
        /// </summary>
        public virtual bool GetCapOnlyVoidLastItem(string ConsumerID)
        {
            // Assigned only on the success path. The final return still compiles because both
            // catch clauses end in a throw, so no path reaches it with the variable unassigned.
            bool retValue;
            try
            {
                // Starts as false because the compiler cannot prove the anonymous delegate runs,
                // and a captured local must be definitely assigned before it is read after the
                // call. If the delegate never ran, false is what the caller would get.
                bool result = false;
                // The device and the thread used to reach it both come from this context. A
                // different ConsumerID therefore reads a different session's device.
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Writes the captured local from inside the delegate, so the value travels
                    // back to this method through the closure rather than through a return value.
                    // Example: a device reporting true sets result to true here, and that true is
                    // what the method returns.
                    result = ConcretizationDevice(sessionContext.Device).CapOnlyVoidLastItem;
                });
                // Read right after ExecuteOnWorkerThread returns, so the method relies on the
                // delegate having finished by this point. Otherwise the initial false would be
                // returned.
                retValue = result;
            }
            catch (PosControlException e)
            {
                // MethodInfo.GetCurrentMethod is the inherited MethodBase.GetCurrentMethod.
                // Because it is called in this method's catch clause and not inside the delegate,
                // the log entry names GetCapOnlyVoidLastItem.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                // Convert is indexed by the library's error code, and the result is cast to the
                // contract's ErrorCode enum. The fault therefore carries the contract's numbering,
                // not the library's.
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                // Thrown as a typed WCF fault so a client can catch FaultException<UposException>
                // and read ErrorCode and ErrorCodeExtended, with e.Message as the fault reason. An
                // exception thrown from a catch clause is not caught by a sibling catch of the
                // same try, so the catch (Exception) below does not log it a second time.
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                // Any other failure, such as one raised by GetSessionContext or by the worker
                // call, lands here. It is logged and passed on without being wrapped in a typed
                // fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A bare throw rethrows the same exception object with its original stack trace,
                // which throw e would replace.
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapOrderAdjustmentFirst through the same session, worker-thread and fault path as
        /// GetCapOnlyVoidLastItem. Only the property read inside the delegate differs.
        /// </summary>
        public virtual bool GetCapOrderAdjustmentFirst(string ConsumerID)
        {
            bool retValue;
            try
            {
                // Must stay initialised here: removing the false makes the read on the later line
                // a compile error, because the assignment sits inside a delegate.
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device is passed through ConcretizationDevice before the property is
                    // read. Every getter in this part goes through that same call.
                    result = ConcretizationDevice(sessionContext.Device).CapOrderAdjustmentFirst;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                // Logging happens before the fault is built. If building the fault threw, the
                // original exception would already be recorded.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPackageAdjustment using the pattern described for GetCapOnlyVoidLastItem.
        /// </summary>
        public virtual bool GetCapPackageAdjustment(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapPackageAdjustment;
                });
                // Copies the bool by value. The method returns whatever result held when
                // ExecuteOnWorkerThread came back.
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                // ErrorCodeExtended is copied as is and is not translated through Convert. Only
                // ErrorCode is remapped.
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPercentAdjustment. A PosControlException that reaches this method's catch
        /// surfaces to the client as a typed fault; any other exception surfaces as itself.
        /// </summary>
        public virtual bool GetCapPercentAdjustment(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Example: a device reporting false for CapPercentAdjustment leaves result
                    // false, and the client receives false, the same value a delegate that never
                    // ran would produce.
                    result = ConcretizationDevice(sessionContext.Device).CapPercentAdjustment;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPositiveAdjustment for the caller's session.
        /// </summary>
        public virtual bool GetCapPositiveAdjustment(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                // GetSessionContext runs inside the try. A failure to find the session is
                // therefore logged by one of the two catch clauses before it propagates.
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapPositiveAdjustment;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A new UposException is created for each failure, so no fault data is shared
                // between calls or sessions.
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPositiveSubtotalAdjustment, which is kept separate from CapPositiveAdjustment
        /// above; each is read from its own device property.
        /// </summary>
        public virtual bool GetCapPositiveSubtotalAdjustment(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Reads only the subtotal variant; the value does not depend on
                    // CapPositiveAdjustment in this code.
                    result = ConcretizationDevice(sessionContext.Device).CapPositiveSubtotalAdjustment;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPostPreLine using the same steps as the other getters.
        /// </summary>
        public virtual bool GetCapPostPreLine(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapPostPreLine;
                });
                // Reaching this line means the worker call returned without throwing. That is the
                // only way retValue gets a value.
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPowerLossReport from the session's device.
        /// </summary>
        public virtual bool GetCapPowerLossReport(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device property is only ever touched inside the delegate here, never on
                    // the calling thread directly; a new getter should keep that shape.
                    result = ConcretizationDevice(sessionContext.Device).CapPowerLossReport;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapPredefinedPaymentLines from the session's device.
        /// </summary>
        public virtual bool GetCapPredefinedPaymentLines(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapPredefinedPaymentLines;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                // The cast assumes the value from Convert fits the contract's ErrorCode enum. A
                // cast to an enum does not check that the number names a defined member.
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapReceiptNotPaid from the session's device.
        /// </summary>
        public virtual bool GetCapReceiptNotPaid(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // As in each getter, the delegate takes no arguments; it reaches
                    // sessionContext and result by capture.
                    result = ConcretizationDevice(sessionContext.Device).CapReceiptNotPaid;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapRecEmptySensor, the first of three receipt-station queries that follow one
        /// another here.
        /// </summary>
        public virtual bool GetCapRecEmptySensor(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapRecEmptySensor;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapRecNearEndSensor. It is queried independently of CapRecEmptySensor, so the two
        /// values can differ.
        /// </summary>
        public virtual bool GetCapRecNearEndSensor(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapRecNearEndSensor;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapRecPresent from the session's device.
        /// </summary>
        public virtual bool GetCapRecPresent(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The result reflects only this session's device, since sessionContext was
                    // resolved from this call's ConsumerID.
                    result = ConcretizationDevice(sessionContext.Device).CapRecPresent;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapRemainingFiscalMemory as a bool, so it only reports whether that capability
        /// exists; no memory amount passes through this method.
        /// </summary>
        public virtual bool GetCapRemainingFiscalMemory(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapRemainingFiscalMemory;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapReservedWord from the session's device.
        /// </summary>
        public virtual bool GetCapReservedWord(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapReservedWord;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                // The same Convert lookup serves every getter here, so changing it changes the
                // fault codes reported by all of them.
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSetCurrency from the session's device.
        /// </summary>
        public virtual bool GetCapSetCurrency(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapSetCurrency;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSetHeader; CapSetTrailer further down follows the same steps.
        /// </summary>
        public virtual bool GetCapSetHeader(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapSetHeader;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// The contract method is spelled GetCapSetPOSID while the device property it reads is
        /// CapSetPosId. A rename on either side has to keep this pairing.
        /// </summary>
        public virtual bool GetCapSetPOSID(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Returns the device's CapSetPosId unchanged; no conversion happens between
                    // the device value and the contract's bool.
                    result = ConcretizationDevice(sessionContext.Device).CapSetPosId;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// As with the POS ID getter, the contract spells this StoreFiscalID while the device
        /// property is CapSetStoreFiscalId.
        /// </summary>
        public virtual bool GetCapSetStoreFiscalID(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapSetStoreFiscalId;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSetTrailer from the session's device.
        /// </summary>
        public virtual bool GetCapSetTrailer(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapSetTrailer;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSetVatTable from the session's device.
        /// </summary>
        public virtual bool GetCapSetVatTable(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Returns only whether the device supports setting the VAT table; no table
                    // data is read here.
                    result = ConcretizationDevice(sessionContext.Device).CapSetVatTable;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSlpEmptySensor, the slip-station counterpart of the receipt empty-sensor query
        /// above.
        /// </summary>
        public virtual bool GetCapSlpEmptySensor(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    result = ConcretizationDevice(sessionContext.Device).CapSlpEmptySensor;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Reads CapSlpFiscalDocument from the session's device.
        /// </summary>
        public virtual bool GetCapSlpFiscalDocument(string ConsumerID)
        {
            bool retValue;
            try
            {
                bool result = false;
                TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);

                //NON_STANDARD_HANDLING
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Like every other getter in this part, this is a single property read on the
                    // worker thread with no caching. Each client call queries the device again.
                    result = ConcretizationDevice(sessionContext.Device).CapSlpFiscalDocument;
                });
                retValue = result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.FiscalPrinter.V1_4.UposException faultInfo = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                faultInfo.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                faultInfo.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(faultInfo, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            // Reached only when the try block completed, so retValue always holds the value read
            // from the device at this point.
            return retValue;
        }
    }
}
