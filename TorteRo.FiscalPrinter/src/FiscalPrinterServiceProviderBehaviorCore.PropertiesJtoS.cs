/*
 * Exposes a fiscal printer's properties, JrnEmpty through SlpNearEnd, as service operations keyed
 * by a consumer ID, with one getter or setter per property. Every method first looks up the
 * caller's session context. It then hands the property access, as a lambda, to that context's
 * DeviceThread.ExecuteOnWorkerThread, and the result comes back through a captured local. Enum
 * values cross between the Microsoft.PointOfService types and the UnifiedPOS contract types
 * through the Convert indexer. A PosControlException is logged and turned into a FaultException
 * carrying a UposException; any other exception is logged and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;

using UnifiedPOS.FiscalPrinter.V1_4;

using TorteRo.Common;

using ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode;
using FiscalMessageType = UnifiedPOS.FiscalPrinter.V1_4.FiscalMessageType;
using FiscalPrinterState = UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterState;
using PaymentLineList = UnifiedPOS.FiscalPrinter.V1_4.PaymentLinesList;

namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
    {
        /// <summary>
        /// Reads JrnEmpty for the session of ConsumerID. The worker-thread lambda assigns the
        /// captured local, and the method returns whatever that local holds once
        /// ExecuteOnWorkerThread returns, so false comes back if the lambda has not run by then.
        /// </summary>
        public virtual bool GetJrnEmpty(string ConsumerID)
        {
            try
            {
                var res = false;
                // ConsumerID is passed unchanged to GetSessionContext; an unknown or null ID is
                // dealt with there, and anything it throws is handled by the catch clauses below.
                var context = GetSessionContext(ConsumerID);
                // The lambda captures the variable context rather than a device, so context.Device
                // and ConcretizationDevice are evaluated when the lambda runs, on the worker
                // thread, together with the property read.
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).JrnEmpty);
                return res;
            }
            catch (PosControlException e)
            {
                 // The handler for PosControlException must come before the one for Exception,
                 // because C# rejects a catch clause for a derived type placed after one for its
                 // base type.
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                // The library's error code is looked up in Convert and cast to the contract
                // ErrorCode, while ErrorCodeExtended is copied as a plain number; an exception
                // with ErrorCodeExtended 201 reaches the client as UposException.ErrorCodeExtended
                // 201.
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // Wrapping the UposException in FaultException<UposException> sends it to the WCF
                // client as the typed fault detail, with the original exception message as the
                // fault reason.
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is logged under the same method name and rethrown with a
                // bare throw, which keeps its original stack trace.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads JrnNearEnd with the same round trip as GetJrnEmpty. Each flag is fetched by its
        /// own call and its own ExecuteOnWorkerThread pass, so a client that needs both gets two
        /// readings that may be taken at different moments.
        /// </summary>
        public virtual bool GetJrnNearEnd(string ConsumerID)
        {
            try
            {
                var res = false;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).JrnNearEnd);
                return res;
            }
            catch (PosControlException e)
            {
                 // MethodBase.GetCurrentMethod() is evaluated here in the outer method, not inside
                 // the lambda, so the log entry is attributed to GetJrnNearEnd itself.
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
                   
        /// <summary>
        /// Returns MessageLength as the device reports it, with no conversion or range check. A
        /// failed read surfaces as a fault, not as the initial 0.
        /// </summary>
        public virtual int GetMessageLength(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).MessageLength);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads MessageType and translates the library enum into the contract FiscalMessageType.
        /// </summary>
        public virtual FiscalMessageType GetMessageType(string ConsumerID)
        {
            try
            {
                // An enum variable accepts the literal 0 without a cast, so 0 serves as the
                // placeholder until the lambda assigns the converted value.
                FiscalMessageType res = 0;
                var context = GetSessionContext(ConsumerID);
                // The device value is looked up in Convert inside the lambda and the result is
                // cast, so the lookup runs on the same path as the property read.
                context.DeviceThread.ExecuteOnWorkerThread(() => res = (FiscalMessageType)Convert[ConcretizationDevice(context.Device).MessageType]);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The reverse of GetMessageType: the contract value is looked up in Convert, cast to the
        /// library's FiscalMessageType and then assigned. Like every setter here it returns
        /// nothing, and success is signalled only by the absence of a fault.
        /// </summary>
        public virtual void SetMessageType(string ConsumerID, FiscalMessageType MessageType)
        {
            try
            {
                var context = GetSessionContext(ConsumerID);
                // The library enum has to be written with its full namespace, because the
                // ErrorCode-style alias at the top makes the short name FiscalMessageType mean the
                // contract type.
                context.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(context.Device).MessageType = (Microsoft.PointOfService.FiscalMessageType)Convert[MessageType]);
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns NumHeaderLines unchanged as an int; a client that sizes header text from it
        /// relies on the device's count alone.
        /// </summary>
        public virtual int GetNumHeaderLines(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).NumHeaderLines);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns NumTrailerLines in the same way as GetNumHeaderLines; the two counts are
        /// separate device reads.
        /// </summary>
        public virtual int GetNumTrailerLines(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).NumTrailerLines);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }
        
        /// <summary>
        /// Returns NumVatRates unchanged. Any rate table the client builds from this count comes
        /// from this single device reading.
        /// </summary>
        public virtual int GetNumVatRates(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).NumVatRates);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the PostLine string exactly as the device supplies it. The placeholder is null,
        /// so a null result is passed on to the client as null.
        /// </summary>
        public virtual string GetPostLine(string ConsumerID)
        {
            try
            {
                string res = null;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).PostLine);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The PostLine argument is captured by the lambda and assigned without validation or
        /// trimming here, so any length or content rule is enforced only by the device.
        /// </summary>
        public virtual void SetPostLine(string ConsumerID, string PostLine)
        {
            try
            {
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(context.Device).PostLine = PostLine);
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A new PaymentLineList is created before the worker call and filled by AddRange inside
        /// the lambda. The caller therefore receives a fresh instance owned by this call, not the
        /// device's own collection, and it is empty rather than null when the device reports no
        /// lines.
        /// </summary>
        public virtual PaymentLineList GetPredefinedPaymentLines(string ConsumerID)
        {
            try
            {
                var res = new PaymentLineList();
                var context = GetSessionContext(ConsumerID);
                // AddRange runs on the worker thread and mutates a list created on the calling
                // thread; the list is read only after ExecuteOnWorkerThread returns.
                context.DeviceThread.ExecuteOnWorkerThread(() => {res.AddRange(ConcretizationDevice(context.Device).PredefinedPaymentLines);
                });
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Counterpart of GetPostLine for PreLine: the same null placeholder, and the string is
        /// returned as the device gives it.
        /// </summary>
        public virtual string GetPreLine(string ConsumerID)
        {
            try
            {
                string res = null;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).PreLine);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Counterpart of SetPostLine: PreLine is passed through to the device unchanged.
        /// </summary>
        public virtual void SetPreLine(string ConsumerID, string PreLine)
        {
            try
            {
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(context.Device).PreLine = PreLine);
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads PrinterState and translates the library enum into the contract FiscalPrinterState
        /// through Convert.
        /// </summary>
        public virtual FiscalPrinterState GetPrinterState(string ConsumerID)
        {
            try
            {
                // The placeholder is Offline rather than 0, so Offline is what would be returned
                // if the lambda had not assigned res.
                FiscalPrinterState res = FiscalPrinterState.Offline;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = (FiscalPrinterState)Convert[ConcretizationDevice(context.Device).PrinterState]);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
                
        /// <summary>
        /// Returns QuantityDecimalPlaces unchanged. Clients that scale quantities by this value
        /// need it to match the device's setting at the time of the call, because it is read fresh
        /// on every call.
        /// </summary>
        public virtual int GetQuantityDecimalPlaces(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).QuantityDecimalPlaces);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }
        
        /// <summary>
        /// Returns QuantityLength unchanged; together with QuantityDecimalPlaces it describes how
        /// the device formats quantities, but the two are read in separate calls.
        /// </summary>
        public virtual int GetQuantityLength(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).QuantityLength);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the receipt-station RecEmpty flag through the same worker-thread round trip used
        /// for the journal flags.
        /// </summary>
        public virtual bool GetRecEmpty(string ConsumerID)
        {
            try
            {
                var res = false;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).RecEmpty);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }
        
        /// <summary>
        /// Returns RecNearEnd. A read failure reaches the client as a fault, never as a default
        /// false, unless the lambda returns without assigning.
        /// </summary>
        public virtual bool GetRecNearEnd(string ConsumerID)
        {
            try
            {
                var res = false;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).RecNearEnd);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns RemainingFiscalMemory as an int, passed on without conversion or bounds check.
        /// </summary>
        public virtual int GetRemainingFiscalMemory(string ConsumerID)
        {
            try
            {
                var res = 0;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).RemainingFiscalMemory);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }
        
        /// <summary>
        /// Returns ReservedWord as the device supplies it; null is possible and is passed on
        /// unchanged.
        /// </summary>
        public virtual string GetReservedWord(string ConsumerID)
        {
            try
            {
                string res = null;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).ReservedWord);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        
        /// <summary>
        /// Returns SlpEmpty for the slip station. It is read on demand like the other paper flags,
        /// and nothing here caches it.
        /// </summary>
        public virtual bool GetSlpEmpty(string ConsumerID)
        {
            try
            {
                var res = false;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).SlpEmpty);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns SlpNearEnd. Because the method is virtual, a subclass can override it, but an
        /// override that bypasses ExecuteOnWorkerThread would no longer go through the session's
        /// DeviceThread.
        /// </summary>
        public virtual bool GetSlpNearEnd(string ConsumerID)
        {
            try
            {
                // false is only a placeholder; the value the client sees is the one the lambda
                // assigns.
                var res = false;
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() => res = ConcretizationDevice(context.Device).SlpNearEnd);
                return res;
            }
            catch (PosControlException e)
            {
                 LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                // As in every method in this class, non-PosControlException errors are not turned
                // into a UposException fault; they are logged and rethrown as they are.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
    }
}
