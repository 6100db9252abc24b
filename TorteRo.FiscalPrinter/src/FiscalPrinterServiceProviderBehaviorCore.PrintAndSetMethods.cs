/*
 * Exposes the receipt, refund, report and settings operations of a fiscal printer as service
 * calls, each keyed by a consumer ID. Every method looks up the caller's session context. It then
 * passes a delegate to that session's DeviceThread, which makes the matching call on the device
 * object returned by ConcretizationDevice. Contract enums and error codes are translated to and
 * from the Microsoft.PointOfService types through the Convert indexer. A PosControlException is
 * logged and turned into a typed FaultException carrying an UposException; any other exception is
 * logged and rethrown unchanged.
 */
using System;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior,
        UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter
    {
        #region FiscalPrinter Members


        /// <summary>
        /// Voids an earlier refund line for the caller's session. Description, Amount and VatInfo
        /// pass through untouched: a call with Amount 5.00m and VatInfo 2 reaches the device object
        /// as exactly 5.00m and 2.
        /// </summary>
        public virtual void PrintRecRefundVoid(string ConsumerID, string Description, decimal Amount,
                                                int VatInfo)
        {
            // The try covers both the session lookup and the worker-thread dispatch, so a failure
            // in either one reaches the same two handlers below.
            try
            {
                // The lookup runs on the calling thread, outside the delegate; only the device
                // work is handed to the session's DeviceThread.
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // The lambda captures ctx and the arguments, and ConcretizationDevice is evaluated
                // inside it, so the device object is also resolved on the worker thread. The
                // handlers below see a device error only if ExecuteOnWorkerThread lets it surface
                // on this thread.
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device)
                    .PrintRecRefundVoid(Description, Amount, VatInfo));
            }
            catch (PosControlException fex)
            {
                // GetCurrentMethod is called in this method's own body, not in the lambda, so the
                // log entry names PrintRecRefundVoid.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                // The library error code is mapped through the Convert indexer and cast to the
                // contract's ErrorCode. If that lookup itself throws, its exception leaves this
                // handler instead of the fault.
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                // The extended code is copied as is, with no mapping, so device-specific values
                // reach the client exactly as the device object reported them.
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                // A typed FaultException lets a WCF client catch FaultException<UposException> and
                // read ErrorCode and ErrorCodeExtended. The exception message becomes the fault
                // reason, while the stack trace is kept only in the log.
                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                // This general handler must stay after the PosControlException one, because C#
                // rejects a catch clause that an earlier clause already covers.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace, and any exception other than a
                // PosControlException reaches the caller unwrapped.
                throw;
            }
        }

        /// <summary>
        /// Prints a subtotal line. Amount is a decimal passed as given, so this layer does no
        /// rounding or scaling.
        /// </summary>
        public virtual void PrintRecSubtotal(string ConsumerID, decimal Amount)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // The device call runs through the session's DeviceThread, the same dispatch path
                // every other member here uses.
                ctx.DeviceThread.ExecuteOnWorkerThread(
                     () => ConcretizationDevice(ctx.Device).PrintRecSubtotal(Amount));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Applies a subtotal adjustment. AdjustmentType is the contract enum and is translated
        /// before the device object sees it.
        /// </summary>
        public virtual void PrintRecSubtotalAdjustment(string ConsumerID,
                                                       UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustment AdjustmentType,
                                                       string Description, decimal Amount)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // Convert[AdjustmentType] is evaluated inside the lambda, so the enum lookup runs
                // on the worker thread, and a failed lookup takes the same path back as a device
                // error would.
                ctx.DeviceThread.ExecuteOnWorkerThread(
                                    () => ConcretizationDevice(ctx.Device)
                                              .PrintRecSubtotalAdjustment((Microsoft.PointOfService.FiscalAdjustment)Convert[AdjustmentType], Description, Amount));
            }
            catch (PosControlException fex)
            {
                // As in the other handlers, a PosControlException becomes a fault whose ErrorCode
                // is the mapped value and whose reason is the exception message.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reverses a subtotal adjustment. It carries only the adjustment type and an amount, with
        /// no description, and the type is translated through Convert as in
        /// PrintRecSubtotalAdjustment.
        /// </summary>
        public virtual void PrintRecSubtotalAdjustVoid(string ConsumerID,
                                                       UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustment AdjustmentType, decimal Amount)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // Both arguments are read when the lambda runs, not when it is created. They are
                // parameters that are never reassigned here, so the values used are the ones the
                // caller passed.
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device)
                    .PrintRecSubtotalAdjustVoid((Microsoft.PointOfService.FiscalAdjustment)Convert[AdjustmentType], Amount));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The contract member is spelled PrintRecTaxID while the device method is PrintRecTaxId,
        /// so renaming either side means changing this call by hand.
        /// </summary>
        public virtual void PrintRecTaxID(string ConsumerID, string TaxID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // TaxID is forwarded as a string with no trimming or checks here, so an empty or
                // null value reaches the device object unchanged.
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).PrintRecTaxId(TaxID));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Totals the receipt with a payment. Total and Payment travel separately: with Total
        /// 100.00m and Payment 120.00m both numbers are forwarded unchanged, and no difference is
        /// computed in this method.
        /// </summary>
        public virtual void PrintRecTotal(string ConsumerID, decimal Total, decimal Payment, string Description)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // The lambda returns nothing, so ExecuteOnWorkerThread is used here only for the
                // device call's effect; no result flows back to the caller.
                ctx.DeviceThread.ExecuteOnWorkerThread(
                    () => ConcretizationDevice(ctx.Device).PrintRecTotal(Total, Payment, Description));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Voids the whole receipt with a description. Unlike the item and adjustment voids, it
        /// carries no amount.
        /// </summary>
        public virtual void PrintRecVoid(string ConsumerID, string Description)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).PrintRecVoid(Description));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Prints a report between StartNum and EndNum. Both stay strings, so their format is
        /// interpreted only by the device object.
        /// </summary>
        public virtual void PrintReport(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.ReportType ReportType,
                                        string StartNum, string EndNum)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // ReportType is mapped through the Convert indexer to the library's ReportType
                // before the call, in the same way as the adjustment and currency enums.
                ctx.DeviceThread.ExecuteOnWorkerThread(
                    () => ConcretizationDevice(ctx.Device)
                              .PrintReport((Microsoft.PointOfService.ReportType)Convert[ReportType], StartNum, EndNum));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Takes nothing beyond the consumer ID, so the whole call is the session lookup plus one
        /// device call.
        /// </summary>
        public virtual void PrintXReport(string ConsumerID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).PrintXReport());
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Has the same shape as PrintXReport; the two differ only in the device method invoked.
        /// </summary>
        public virtual void PrintZReport(string ConsumerID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).PrintZReport());
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Resets the device object for this session through the same dispatch path. The only
        /// argument is the consumer ID that selects the session.
        /// </summary>
        public virtual void ResetPrinter(string ConsumerID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).ResetPrinter());
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Switches the fiscal currency used by the session's device object.
        /// </summary>
        public virtual void SetCurrency(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalCurrency NewCurrency)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                // NewCurrency is mapped with Convert[NewCurrency] and cast to
                // Microsoft.PointOfService.FiscalCurrency inside the worker-thread lambda, not on
                // the calling thread.
                ctx.DeviceThread.ExecuteOnWorkerThread(
                     () => ConcretizationDevice(ctx.Device).SetCurrency((Microsoft.PointOfService.FiscalCurrency)Convert[NewCurrency]));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Date is passed by value with its Kind kept. No time-zone conversion happens here, so a
        /// UTC value reaches the device object as UTC.
        /// </summary>
        public virtual void SetDate(string ConsumerID, DateTime Date)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).SetDate(Date));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// LineNumber, Text and DoubleWidth go straight through, and this layer does no range check
        /// on LineNumber. A value of 0 or 99 reaches the device object unchanged; if that object
        /// throws a PosControlException for it, the caller gets it as a fault.
        /// </summary>
        public virtual void SetHeaderLine(string ConsumerID, int LineNumber, string Text, bool DoubleWidth)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(
                    () => ConcretizationDevice(ctx.Device).SetHeaderLine(LineNumber, Text, DoubleWidth));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The contract's POSID and CashierID are passed to SetPosId in that order, so swapping the
        /// two parameters here would swap the values the device object receives.
        /// </summary>
        public virtual void SetPOSID(string ConsumerID, string POSID, string CashierID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(
                              () => ConcretizationDevice(ctx.Device).SetPosId(POSID, CashierID));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ID is forwarded to SetStoreFiscalId without checks. As with the tax ID call, the casing
        /// differs between the contract name and the device method.
        /// </summary>
        public virtual void SetStoreFiscalID(string ConsumerID, string ID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).SetStoreFiscalId(ID));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Mirrors SetHeaderLine for trailer lines: the same three arguments, passed through with
        /// no range checks.
        /// </summary>
        public virtual void SetTrailerLine(string ConsumerID, int LineNumber, string Text, bool DoubleWidth)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(
                            () => ConcretizationDevice(ctx.Device).SetTrailerLine(LineNumber, Text, DoubleWidth));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Takes no VAT data. It only triggers SetVatTable on the device object, so the values that
        /// method applies are not supplied by this call.
        /// </summary>
        public virtual void SetVatTable(string ConsumerID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).SetVatTable());
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// VatID is an int and VatValue a string, both passed unchanged. The string is not parsed
        /// here, so a value such as "19.00" reaches the device object as text.
        /// </summary>
        public virtual void SetVatValue(string ConsumerID, int VatID, string VatValue)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(
                                           () => ConcretizationDevice(ctx.Device).SetVatValue(VatID, VatValue));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Checks an item name against a VAT ID on the device object. The method returns nothing,
        /// so apart from a normal return the caller can see only an exception.
        /// </summary>
        public virtual void VerifyItem(string ConsumerID, string ItemName, int VatID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).VerifyItem(ItemName, VatID));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Refunds an item, forwarding all six values in order. With Amount 9.00m, Quantity 3 and
        /// UnitAmount 3.00m, the device object gets exactly those, and nothing here checks that
        /// Quantity times UnitAmount equals Amount.
        /// </summary>
        public virtual void PrintRecItemRefund(string ConsumerID, string Description, decimal Amount, int Quantity, int VatInfo, decimal UnitAmount, string UnitName)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device)
                    .PrintRecItemRefund(Description, Amount, Quantity, VatInfo, UnitAmount, UnitName));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Has the same argument list and order as PrintRecItemRefund but is forwarded to
        /// PrintRecItemRefundVoid; the two wrappers differ only in the device method called.
        /// </summary>
        public virtual void PrintRecItemRefundVoid(string ConsumerID, string Description, decimal Amount, int Quantity, int VatInfo, decimal UnitAmount, string UnitName)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device)
                    .PrintRecItemRefundVoid(Description, Amount, Quantity, VatInfo, UnitAmount, UnitName));
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Clears pending output for the session's device object. Like every member here it returns
        /// nothing, so the caller learns of a failure only from a fault or a rethrown exception.
        /// </summary>
        public virtual void ClearOutput(string ConsumerID)
        {
            try
            {
                ISessionContext ctx = GetSessionContext(ConsumerID);
                ctx.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(ctx.Device).ClearOutput());
            }
            catch (PosControlException fex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), fex);
                UnifiedPOS.FiscalPrinter.V1_4.UposException uex = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[fex.ErrorCode];
                uex.ErrorCodeExtended = fex.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    uex, new System.ServiceModel.FaultReason(fex.Message));
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion
    }
}
