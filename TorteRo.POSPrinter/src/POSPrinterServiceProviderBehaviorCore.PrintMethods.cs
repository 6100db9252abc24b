/*
 * Exposes the printing and device-control operations of a UnifiedPOS POSPrinter service contract
 * by forwarding each request to a Microsoft.PointOfService PosPrinter held in a per-consumer
 * session context. Every method first resolves the ISessionContext for its ConsumerID. Apart from
 * CloseSession, each method then runs the device call through that context's
 * DeviceThread.ExecuteOnWorkerThread. Enum arguments are mapped between the contract's types and
 * the library's types through the Convert indexer, and text arguments are decoded with
 * ConvertARTSBinaryToString and then passed through ConvertTextToLocalLineBreakChar. Failures are
 * logged. A PosControlException becomes a FaultException carrying a UposException with a mapped
 * error code, and other exceptions are rethrown unchanged.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Microsoft.PointOfService;
using UnifiedPOS.POSPrinter.V1_4;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
        /// <summary>
        /// Releases the session's device by running DisposeDevice on the session's worker thread,
        /// which receives the whole context rather than only context.Device. This method does not
        /// remove the session context; CloseSession does that.
        /// </summary>
        public virtual void CloseDevice(
                string ConsumerID)
        {
            try
            {
                // GetSessionContext is inside the try, so any exception it raises for this
                // ConsumerID goes through the same two catch blocks as one from the device work.
                ISessionContext context = GetSessionContext(ConsumerID);
                // Every device action in this class is wrapped this way, so a new operation added
                // here should follow the same pattern and reach the device through the session's
                // DeviceThread like the rest.
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    DisposeDevice(context);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                // The current method is logged through reflection before the error is translated,
                // so the log keeps the original PosControlException even though the client only
                // receives the fault built below.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                // Convert maps the library's ErrorCode to the contract's ErrorCode, while
                // ErrorCodeExtended is copied unchanged on the next line, so device-specific
                // extended codes reach the client as they are.
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                // Throwing the typed FaultException lets the WCF contract carry the UposException
                // as the fault detail, with pe.Message as the fault reason.
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                // A bare throw rethrows the same exception object with its stack trace intact, so
                // any non-POS exception leaves the method unchanged after being logged.
                throw;
            }
        }
        /// <summary>
        /// Ends a consumer's session without using the worker thread. CloseSessionResources runs
        /// first while the context is still registered, and RemoveSessionContext drops the
        /// ConsumerID only if that call returns normally.
        /// </summary>
        public virtual void CloseSession(
                string ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // If CloseSessionResources throws, the next line is skipped and the context stays
                // registered, so a later call with the same ConsumerID still resolves it.
                CloseSessionResources(context);
                // The base qualifier makes this call the ServiceProviderBehavior implementation,
                // even if this class or a subclass declares its own RemoveSessionContext.
                base.RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Forwards ClearPrintArea with no arguments. ConcretizationDevice yields a
        /// Microsoft.PointOfService.PosPrinter for context.Device, as the typed local in
        /// PrintBitmap shows.
        /// </summary>
        public virtual void ClearPrintArea(
                string ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // The lambda closes over context, so it reads context.Device when it runs on the
                // worker thread, not when the delegate is created.
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).ClearPrintArea();
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Control is translated through Convert inside the lambda, so the mapping itself happens
        /// on the worker thread together with the device call.
        /// </summary>
        public virtual void PageModePrint(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PageModePrintControl Control)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).PageModePrint((Microsoft.PointOfService.PageModePrintControl)Convert[Control]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Timeout is passed on as the same integer with no check here, so any limits on its value
        /// are those of the PosPrinter call.
        /// </summary>
        public virtual void BeginInsertion(
                string ConsumerID,
                int Timeout)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).BeginInsertion(Timeout);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Mirrors BeginInsertion: the same context lookup, the same unchecked Timeout, and the
        /// same error translation, with only the device method differing.
        /// </summary>
        public virtual void BeginRemoval(
                string ConsumerID,
                int Timeout)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).BeginRemoval(Timeout);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Side goes through the Convert indexer, unlike the integer parameters of CutPaper,
        /// MarkFeed and RotatePrint, which are either cast or passed directly.
        /// </summary>
        public virtual void ChangePrintSide(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterSide Side)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).ChangePrintSide((Microsoft.PointOfService.PrinterSide)Convert[Side]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Percentage reaches the device unchanged, so a value of 90 arrives as 90. Any check of
        /// its range is left to the device call.
        /// </summary>
        public virtual void CutPaper(
                string ConsumerID,
                int Percentage)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).CutPaper(Percentage);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Finishes what BeginInsertion started. No state is kept in this class between the two
        /// calls, so their pairing rests with the device.
        /// </summary>
        public virtual void EndInsertion(
                string ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).EndInsertion();
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Finishes what BeginRemoval started. As with EndInsertion, this code tracks nothing
        /// between the begin and end calls.
        /// </summary>
        public virtual void EndRemoval(
                string ConsumerID)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).EndRemoval();
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Type arrives as a plain int and is cast straight to PrinterMarkFeeds, not mapped through
        /// Convert. An integer k becomes the enum value with underlying value k, and a value that
        /// matches no named member is still passed on, since C# enum casts do not validate.
        /// </summary>
        public virtual void MarkFeed(
                string ConsumerID,
                int Type)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).MarkFeed((Microsoft.PointOfService.PrinterMarkFeeds)Type);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Builds the barcode request on the worker thread. Data is decoded and its line breaks
        /// adjusted, Station and TextPosition are mapped through Convert, and Symbology is cast
        /// directly from its integer.
        /// </summary>
        public virtual void PrintBarCode(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string Data,
                int Symbology,
                int Height,
                int Width,
                int Alignment,
                UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition TextPosition)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The session's IsLegacySO and CodePageConversion are handed to the decoding
                    // along with Data, so the decoding takes the session's settings rather than
                    // shared values.
                    string LocalData = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data);
                    // Height, Width and Alignment pass through unchanged. Line-break conversion is
                    // applied to the decoded text, after ConvertARTSBinaryToString, not to the raw
                    // Data.
                    ConcretizationDevice(context.Device).PrintBarCode((Microsoft.PointOfService.PrinterStation)Convert[Station], ConvertTextToLocalLineBreakChar(LocalData), (Microsoft.PointOfService.BarCodeSymbology)Symbology, Height, Width, Alignment, (Microsoft.PointOfService.BarCodeTextPosition)Convert[TextPosition]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Unlike the other print calls, this method resolves the PosPrinter on the calling thread
        /// and hands FileName to UriToTempFileHelper. The helper's callback receives a temporary
        /// file name, and only then is the print scheduled on the worker thread.
        /// </summary>
        public virtual void PrintBitmap(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string FileName,
                int Width,
                int Alignment)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // The device is needed here, before any worker-thread call, because its AsyncMode
                // is read as an argument to the helper.
                Microsoft.PointOfService.PosPrinter device = ConcretizationDevice(context.Device);
                // The second argument is the negation of AsyncMode: when AsyncMode is false the
                // helper gets true, and when it is true the helper gets false. SetBitmap passes
                // true in every case.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                        FileName,
                        !device.AsyncMode,
                        new UriToTempFileHelper.TargetMethod(tempFileName =>
                        {
                            context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // The temporary name is added to
                                // TempFileNamesForDeleteWhenCloseDevice before PrintBitmap is
                                // called, so the name is recorded even when the device call
                                // throws.
                                context.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // The device receives the temporary file name supplied by the
                                // helper, not the FileName sent by the client.
                                device.PrintBitmap((Microsoft.PointOfService.PrinterStation)Convert[Station], tempFileName, Width, Alignment);
                            }));
                        })
                );
            }
            catch (NotSupportedException nse)
            {
                // A NotSupportedException from anywhere in the try becomes an Illegal
                // UposException with ErrorCodeExtended 0, since it has no POS error code to map.
                // This catch must stay above catch (Exception), because C# rejects a catch clause
                // that an earlier, broader clause already covers.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), nse);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = global::UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal;
                ue.ErrorCodeExtended = 0;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, nse.Message);
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ei)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ei);
                throw;
            }
        }
        /// <summary>
        /// Follows the same text path as PrintNormal: decode Data with the session's settings,
        /// convert line breaks, and map Station. Only the PosPrinter method called differs.
        /// </summary>
        public virtual void PrintImmediate(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string Data)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    string LocalData = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data);
                    ConcretizationDevice(context.Device).PrintImmediate((Microsoft.PointOfService.PrinterStation)Convert[Station], ConvertTextToLocalLineBreakChar(LocalData));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Decoding and line-break conversion both run inside the worker lambda, so Data is
        /// transformed on the device thread immediately before the PosPrinter call.
        /// </summary>
        public virtual void PrintNormal(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string Data)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    string LocalData = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data);
                    ConcretizationDevice(context.Device).PrintNormal((Microsoft.PointOfService.PrinterStation)Convert[Station], ConvertTextToLocalLineBreakChar(LocalData));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Data1 and Data2 are each decoded and line-break converted separately, using the same
        /// session settings, and both results are passed to a single PrintTwoNormal call for the
        /// mapped Station.
        /// </summary>
        public virtual void PrintTwoNormal(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string Data1,
                string Data2)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    string LocalData1 = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data1);
                    string LocalData2 = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data2);
                    ConcretizationDevice(context.Device).PrintTwoNormal((Microsoft.PointOfService.PrinterStation)Convert[Station], ConvertTextToLocalLineBreakChar(LocalData1), ConvertTextToLocalLineBreakChar(LocalData2));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Rotation is cast directly to PrintRotation, as MarkFeed does with Type. Its integer
        /// value is carried over unchanged, without mapping through Convert.
        /// </summary>
        public virtual void RotatePrint(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                int Rotation)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).RotatePrint((Microsoft.PointOfService.PrinterStation)Convert[Station], (Microsoft.PointOfService.PrintRotation)Rotation);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Follows PrintBitmap's temp-file path, but passes true as the helper flag regardless of
        /// AsyncMode. BitmapNumber is forwarded unchanged.
        /// </summary>
        public virtual void SetBitmap(
                string ConsumerID,
                int BitmapNumber,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string FileName,
                int Width,
                int Alignment)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // The device is resolved on the calling thread and captured by the nested lambdas,
                // so the worker thread uses this instance rather than calling ConcretizationDevice
                // again.
                Microsoft.PointOfService.PosPrinter device = ConcretizationDevice(context.Device);
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                        FileName,
                        true,
                        new UriToTempFileHelper.TargetMethod(tempFileName =>
                        {
                            context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // As in PrintBitmap, the temporary name is recorded in the
                                // session's list before the device call, so it is kept even if
                                // SetBitmap throws.
                                context.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                device.SetBitmap(BitmapNumber, (Microsoft.PointOfService.PrinterStation)Convert[Station], tempFileName, Width, Alignment);
                            }));
                        })
                );
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                // This method has no separate NotSupportedException handler, so any other
                // exception, NotSupportedException included, is logged and rethrown unchanged.
                // PrintBitmap, by contrast, turns a NotSupportedException into an Illegal fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Data goes through the same decoding and line-break conversion as printed text before it
        /// is passed to SetLogo with the Location mapped through Convert.
        /// </summary>
        public virtual void SetLogo(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterLogoLocation Location,
                string Data)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    string LocalData = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data);
                    ConcretizationDevice(context.Device).SetLogo((Microsoft.PointOfService.PrinterLogoLocation)Convert[Location], ConvertTextToLocalLineBreakChar(LocalData));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Station and Control are both mapped through Convert. No transaction state is kept here,
        /// so matching the start and end of a transaction rests with the device.
        /// </summary>
        public virtual void TransactionPrint(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                UnifiedPOS.POSPrinter.V1_4.PrinterTransactionControl Control)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).TransactionPrint((Microsoft.PointOfService.PrinterStation)Convert[Station], (Microsoft.PointOfService.PrinterTransactionControl)Convert[Control]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
        /// <summary>
        /// Runs the same text conversion as PrintNormal before asking the device to validate, so
        /// validation receives the same text a PrintNormal call with this Data and Station would
        /// send.
        /// </summary>
        public virtual void ValidateData(
                string ConsumerID,
                UnifiedPOS.POSPrinter.V1_4.PrinterStation Station,
                string Data)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    string LocalData = ConvertARTSBinaryToString(context.IsLegacySO, context.CodePageConversion, Data);
                    ConcretizationDevice(context.Device).ValidateData((Microsoft.PointOfService.PrinterStation)Convert[Station], ConvertTextToLocalLineBreakChar(LocalData));
                }));
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UnifiedPOS.POSPrinter.V1_4.UposException ue = new global::UnifiedPOS.POSPrinter.V1_4.UposException();
                ue.ErrorCode = (global::UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[pe.ErrorCode];
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(ue, pe.Message);
            }
            catch (Exception ue)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ue);
                throw;
            }
        }
    }
}
