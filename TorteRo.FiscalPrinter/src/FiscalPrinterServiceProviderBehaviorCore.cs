/*
 * Exposes a fiscal printer device to WS-POS consumers over WCF by forwarding each remote call to
 * the device object held in that consumer's session. Each getter here takes the same path: it
 * looks up the session context by consumer ID, runs a closure on the session's device thread that
 * reads one property from the device, and returns the value the closure captured.
 * ConcretizationDevice adapts the device before the read. A PosControlException is logged and
 * turned into a typed FaultException<UposException> whose error code goes through the Convert
 * table; any other exception is logged and rethrown unchanged. The class is partial. The
 * constructor keeps its description and versions in private fields and passes the session timeout
 * period to ServiceProviderBehavior.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.FiscalPrinter.V1_4;
using TorteRo.Common;
using ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode;

namespace TorteRo.FiscalPrinter
{
    /// <summary>
    /// Implements the FiscalPrinter service provider behavior by calling the underlying device control on the session's worker thread.
    /// </summary>
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
    {
        /// <summary>
        /// The parameterless constructor is private, so outside code must use the public one. When
        /// this one runs, the three fields keep their default null values and the base class is
        /// built through its own parameterless constructor.
        /// </summary>
        private FiscalPrinterServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// The session timeout check period goes straight to the ServiceProviderBehavior base,
        /// whose constructor runs before the field assignments below. The other arguments are
        /// stored without any check, so null values are kept as given.
        /// </summary>
        public FiscalPrinterServiceProviderBehaviorCore(string deviceControlDescription,
            UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // These three assignments are the only work the constructor does itself; the getters
            // below do not read the fields.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        /// <summary>
        /// Returns the device's OutputId for the caller's session. This is the reference form of
        /// the pattern every getter in this class repeats: resolve the session, read on the device
        /// thread, return the captured value, and translate or rethrow failures.
        /// </summary>
        public virtual System.Int32 GetOutputID(string ConsumerID)
        {
            try
            {
                // returnValue starts at 0 and is captured by the lambda below. The method returns
                // whatever the closure stored before ExecuteOnWorkerThread came back, or 0 if the
                // closure never assigned it.
                System.Int32 returnValue = default(System.Int32);
                // The session lookup sits inside the try, so an exception thrown while resolving
                // ConsumerID is logged by the same catch blocks as a failure on the device itself.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The property read is wrapped in a WorkerThreadHolder.TargetMethod delegate and
                // handed to the session's DeviceThread, rather than done directly on the WCF
                // request thread. This way every access to sessionContext.Device goes through that
                // holder.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // ConcretizationDevice turns the session's stored Device into a type that
                    // exposes the fiscal printer properties, and OutputId is read from the result.
                    returnValue = ConcretizationDevice(sessionContext.Device).OutputId;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                // Inside a catch of the outer method, MethodInfo.GetCurrentMethod() yields
                // GetOutputID itself and not the lambda, so the log line names the public
                // operation that failed.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A new UposException is built for each fault, so no error state carries over
                // between calls or consumers.
                UposException uposException = new UposException();
                // The control's ErrorCode is used as an index into Convert, and the stored value
                // is cast to the WS-POS ErrorCode aliased above. The consumer therefore sees the
                // counterpart Convert holds for that code, not the raw control value.
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                // ErrorCodeExtended is copied as it is, with no lookup, unlike ErrorCode one line
                // above.
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // FaultException<UposException> sends the UposException as a typed SOAP fault
                // detail that WCF clients can catch by type. The control's message becomes the
                // fault reason text.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                // This catch comes after the PosControlException one because C# requires the more
                // specific type first. Any other exception is logged and then rethrown with a bare
                // throw, which keeps the original stack trace but adds no UposException detail for
                // the consumer.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapAdditionalHeader for the caller's session, using the same
        /// lookup, device-thread read and fault translation as GetOutputID.
        /// </summary>
        public virtual System.Boolean GetCapAdditionalHeader(string ConsumerID)
        {
            try
            {
                // Here the default is false, so a false result cannot be told apart from a closure
                // that never assigned the flag.
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapAdditionalHeader;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapAdditionalLines for the caller's session, with error handling
        /// identical to GetOutputID.
        /// </summary>
        public virtual System.Boolean GetCapAdditionalLines(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The flag is read on the device thread, through the adapted device object
                    // ConcretizationDevice returns.
                    returnValue = ConcretizationDevice(sessionContext.Device).CapAdditionalLines;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapAdditionalTrailer, read through the session's device thread.
        /// </summary>
        public virtual System.Boolean GetCapAdditionalTrailer(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapAdditionalTrailer;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                // e.ErrorCode here is the Microsoft.PointOfService code; only after the Convert
                // lookup and cast does it become the WS-POS value placed in the fault.
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapAmountAdjustment for the caller's session; the flag is copied
        /// out of the closure and returned once ExecuteOnWorkerThread completes.
        /// </summary>
        public virtual System.Boolean GetCapAmountAdjustment(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                // An unknown or expired ConsumerID is handled by GetSessionContext. Whatever it
                // throws is logged by one of the two catch blocks below.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapAmountAdjustment;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapChangeDue through the same session lookup and device-thread read
        /// as the other getters.
        /// </summary>
        public virtual System.Boolean GetCapChangeDue(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapChangeDue;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // The fault carries both the converted code and the untouched extended code, so a
                // consumer can inspect either one.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapCheckTotal for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapCheckTotal(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapCheckTotal;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapCoverSensor for the caller's session, with failures translated
        /// exactly as in GetOutputID.
        /// </summary>
        public virtual System.Boolean GetCapCoverSensor(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapCoverSensor;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapDoubleWidth for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapDoubleWidth(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapDoubleWidth;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                // The exception object is passed to the logger before the rethrow, so it is
                // recorded even though this method does not handle it.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapDuplicateReceipt, read on the session's device thread.
        /// </summary>
        public virtual System.Boolean GetCapDuplicateReceipt(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapDuplicateReceipt;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapEmptyReceiptIsVoidable for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapEmptyReceiptIsVoidable(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Only this one property is read inside the closure; no other device state is
                    // touched by this call.
                    returnValue = ConcretizationDevice(sessionContext.Device).CapEmptyReceiptIsVoidable;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapFiscalReceiptStation for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapFiscalReceiptStation(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapFiscalReceiptStation;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapFiscalReceiptType for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapFiscalReceiptType(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapFiscalReceiptType;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapFixedOutput for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapFixedOutput(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapFixedOutput;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                // The log entry names CapFixedOutput's getter, because GetCurrentMethod runs in
                // this outer method and not in the lambda.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapHasVatTable for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapHasVatTable(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapHasVatTable;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapIndependentHeader for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapIndependentHeader(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapIndependentHeader;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapItemList for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapItemList(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapItemList;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapJrnEmptySensor for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapJrnEmptySensor(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapJrnEmptySensor;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapJrnNearEndSensor for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapJrnNearEndSensor(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapJrnNearEndSensor;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapJrnPresent for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapJrnPresent(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapJrnPresent;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapMultiContractor for the caller's session.
        /// </summary>
        public virtual System.Boolean GetCapMultiContractor(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapMultiContractor;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapNonFiscalMode for the caller's session, following the same path
        /// as every other getter in this class.
        /// </summary>
        public virtual System.Boolean GetCapNonFiscalMode(string ConsumerID)
        {
            try
            {
                System.Boolean returnValue = default(System.Boolean);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    returnValue = ConcretizationDevice(sessionContext.Device).CapNonFiscalMode;
                }));

                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // As in each getter, the PosControlException message is passed on as the fault
                // reason, while the error codes travel in the UposException detail.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Holds the device control description given to the public constructor; it is null when
        /// the private constructor was used.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Holds the device control version given to the public constructor.
        /// </summary>
        private UposVersion _deviceControlVersion;
        /// <summary>
        /// Holds the WS-POS version given to the public constructor.
        /// </summary>
        private UposVersion _wsposVersion;
    }
}
