namespace TorteRo.FiscalPrinter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using TorteRo.Common;
    using UnifiedPOS.FiscalPrinter.V1_4;

    public partial class FiscalPrinterServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, System.IDisposable
        {

        #region [расширениефункцияфабрика    ]
        /// <summary>
        /// 日時を取得する
        /// 
        /// WSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <returns>Date</returns>
        /// 
        /// <eventxref cref="Provider_GetDate" />
        public virtual System.DateTime GetDate(
           string ConsumerID)
        {
            try
            {
                // DateTime.MinValue is what the caller would get back if the delegate never
                // assigned res; on a normal return the worker has already written the device date.
                System.DateTime res = DateTime.MinValue;

                // Every call resolves the caller's session by ConsumerID first, so a bad or
                // expired consumer key fails here before any device work is queued, and that
                // failure goes out through the general catch rather than as a UposException fault.
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The device call runs inside the delegate on the session's worker thread, so
                    // the result can only reach the caller through a captured local that is
                    // written there and read after ExecuteOnWorkerThread returns.
                    res = this.ConcretizationDevice(accessor.Device).GetDate();
                }
                );
                // The return depends on ExecuteOnWorkerThread having finished the delegate before
                // it returns; if that call were made asynchronous, res would still hold its
                // starting value here.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // The exception is logged before it is translated, so the log keeps the device's
                // own error code and message even when the fault carries a converted code.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                // The device error code is mapped to the service contract's ErrorCode through the
                // Convert table; a code with no entry in that table would fail at this lookup
                // instead of being reported as the device error.
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                // The extended code is passed through unchanged, since it is device specific and
                // has no counterpart in the contract enumeration.
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // Wrapping in FaultException<UposException> is what lets a WCF client receive the
                // error code as a typed fault; a plain exception would reach the client as a
                // generic fault without the code.
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // Any other exception is rethrown as is, keeping its stack trace; it is not turned
                // into a typed UposException fault.
                throw;
            }
        }
        /// <summary>
        /// Gets the specified data from the current fiscal day registers.Takes VAT number and data field as parameter
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="VatID">VAT ID</param>
        /// <param name="OptArgs">Data items</param>
        /// 
        /// <returns>Totalizer</returns>
        /// 
        /// <eventxref cref="Provider_GetTotalizer" />
        public virtual System.String GetTotalizer(
           string ConsumerID,
           System.Int32 VatID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalTotalizer OptArgs)
        {
            try
            {
                // Null is returned only if the worker never assigns res; otherwise the device's
                // totalizer string is returned as it comes.
                System.String res = null;

                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The contract's FiscalTotalizer value is mapped through the Convert table and
                    // not cast directly, so the two enumerations need not share numeric values; a
                    // value missing from the table fails at the lookup.
                    res = this.ConcretizationDevice(accessor.Device)
                    .GetTotalizer(
                       VatID,
                       (Microsoft.PointOfService.FiscalTotalizer)FiscalPrinterServiceProviderBehaviorCore.Convert[OptArgs]
                    );
                }
                );
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the VAT data.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="VatID">VAT ID</param>
        /// <param name="OptArgs">VatEntry item</param>
        /// 
        /// <returns>VAT data</returns>
        /// 
        /// <eventxref cref="Provider_GetVatEntry" />
        public virtual System.Int32 GetVatEntry(
           string ConsumerID,
           System.Int32 VatID,
           System.Int32 OptArgs)
        {
            try
            {
                // Zero is the value returned only if the delegate does not run to completion; a
                // real VAT entry comes from the device.
                System.Int32 res = 0;

                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // VatID and OptArgs are passed to the device exactly as received, with no
                    // range check at this layer, so out-of-range values are rejected, if at all,
                    // by the device as a PosControlException.
                    res = this.ConcretizationDevice(accessor.Device)
                    .GetVatEntry(
                       VatID,
                       OptArgs
                    );
                }
                );
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints the last document.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintDuplicateReceipt" />
        public virtual void PrintDuplicateReceipt(
           string ConsumerID)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The duplicate is printed by the device for whatever document it last
                    // printed; this layer keeps no receipt state of its own.
                    this.ConcretizationDevice(accessor.Device).PrintDuplicateReceipt();
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a line that is part of a fiscal document.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="DocumentLine">Data items</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintFiscalDocumentLine" />
        public virtual void PrintFiscalDocumentLine(
           string ConsumerID,
           string DocumentLine)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The document line goes to the device unchanged, without the
                    // ConvertARTSBinaryToString or ProcessEscapeSequence conversion that
                    // PrintNormal and PrintFixedOutput apply.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintFiscalDocumentLine(
                       DocumentLine
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints fixed output.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="DocumentType">Document type.</param>
        /// <param name="LineNumber">Line number.</param>
        /// <param name="Data">Data items.</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintFixedOutput" />
        public virtual void PrintFixedOutput(
           string ConsumerID,
           System.Int32 DocumentType,
           System.Int32 LineNumber,
           string Data)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // Only the Data text passes through ProcessEscapeSequence; DocumentType and LineNumber go to the
                    // device unchanged.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintFixedOutput(
                       DocumentType,
                       LineNumber,
                                               ProcessEscapeSequence(Data)
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints normal output.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Station">Station to print.</param>
        /// <param name="Data">Data items</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintNormal" />
        public virtual void PrintNormal(
           string ConsumerID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterStations Station,
           string Data)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // ConvertARTSBinaryToString runs first with the session's legacy flag and code
                    // page setting, and its result is then passed through ProcessEscapeSequence, so
                    // the two conversions apply in this order for every PrintNormal call.
                    String kpBuffer =
                    ConvertARTSBinaryToString(accessor.IsLegacySO, accessor.CodePageConversion, Data);
                    // Station is converted through the Convert table into the device's
                    // FiscalPrinterStations, so a station value with no mapping fails here before
                    // anything is printed.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintNormal(
                       (Microsoft.PointOfService.FiscalPrinterStations)FiscalPrinterServiceProviderBehaviorCore.
                       Convert[Station], 
                       ProcessEscapeSequence(kpBuffer)
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a Periodic Totals Report.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Date1">Date1</param>
        /// <param name="Date2">Date2</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintPeriodicTotalsReport" />
        public virtual void PrintPeriodicTotalsReport(
           string ConsumerID,
           System.DateTime Date1,
           System.DateTime Date2)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // Both dates are passed through unchanged; their order and range are left for
                    // the device to check.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintPeriodicTotalsReport(
                       Date1,
                       Date2
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a Power Loss Report.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintPowerLossReport" />
        public virtual void PrintPowerLossReport(
           string ConsumerID)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    this.ConcretizationDevice(accessor.Device).PrintPowerLossReport();
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This method prints a fiscal receipt line that contains a cash amount.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Amount">Cash amount</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecCash" />
        public virtual void PrintRecCash(
           string ConsumerID,
           decimal Amount)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The decimal amount is handed straight to the device without rounding or
                    // scaling at this layer.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecCash(
                       Amount
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This method prints a fiscal receipt line that contains the sale of a good or service. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the sale</param>
        /// <param name="Price">Item price</param>
        /// <param name="Quantity">Quantity of items sold</param>
        /// <param name="VatInfo">VAT rate</param>
        /// <param name="UnitPrice">Price per UnitName</param>
        /// <param name="UnitName">Description of the UnitName</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItem" />
        public virtual void PrintRecItem(
           string ConsumerID,
           string Description,
           decimal Price,
           System.Int32 Quantity,
           System.Int32 VatInfo,
           decimal UnitPrice,
           string UnitName)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // All sale fields, including Quantity and VatInfo as plain integers, reach the
                    // device in the order received; none are validated or converted here.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItem(
                       Description,
                       Price,
                       Quantity,
                       VatInfo,
                       UnitPrice,
                       UnitName
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints an adjustment (void or markup) to the last line item. May print multiple lines.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="AdjustmentType">Type of adjustment</param>
        /// <param name="Description">Text describing the adjustment</param>
        /// <param name="Amount">Item value</param>
        /// <param name="VatInfo">VAT rate</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItemAdjustment" />
        public virtual void PrintRecItemAdjustment(
           string ConsumerID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustment AdjustmentType,
           string Description,
           decimal Amount,
           System.Int32 VatInfo)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // Only the adjustment type is converted through the Convert table;
                    // description, amount and VAT id are passed on as given.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItemAdjustment(
                       (Microsoft.PointOfService.FiscalAdjustment)FiscalPrinterServiceProviderBehaviorCore.Convert[AdjustmentType],
                       Description,
                       Amount,
                       VatInfo
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Voids an adjustment to the last line item. May print multiple lines.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="AdjustmentType">Type of adjustment.</param>
        /// <param name="Description">Text describing the void adjustment.</param>
        /// <param name="Amount">Item value.</param>
        /// <param name="VatInfo">VAT rate.</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItemAdjustmentVoid" />
        public virtual void PrintRecItemAdjustmentVoid(
           string ConsumerID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustment AdjustmentType,
           string Description,
           decimal Amount,
           System.Int32 VatInfo)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The void is built from the same fields as PrintRecItemAdjustment, so callers
                    // have to repeat the values of the adjustment being voided for the device to
                    // match it.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItemAdjustmentVoid(
                       (Microsoft.PointOfService.FiscalAdjustment)FiscalPrinterServiceProviderBehaviorCore.Convert[AdjustmentType],
                       Description,
                       Amount,
                       VatInfo
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a line that contains the sale of an item whose price is not determined this way (for example, by weighing or measuring), similar to the PrintRecItem method. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the sale</param>
        /// <param name="Price">Total item price</param>
        /// <param name="Quantity">Quantity of items sold in millis</param>
        /// <param name="VatInfo">VAT rate</param>
        /// <param name="UnitPrice">Price per unit</param>
        /// <param name="UnitName">Description of the UnitName</param>
        /// <param name="SpecialTax">Special tax amount</param>
        /// <param name="SpecialTaxName">Special tax name</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItemFuel" />
        public virtual void PrintRecItemFuel(
           string ConsumerID,
           string Description,
           decimal Price,
           System.Int32 Quantity,
           System.Int32 VatInfo,
           decimal UnitPrice,
           string UnitName,
           decimal SpecialTax,
           string SpecialTaxName)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // Quantity is passed on as an integer count, so any fractional quantity has to
                    // be encoded by the caller before the call; this layer does not scale it.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItemFuel(
                       Description,
                       Price,
                       Quantity,
                       VatInfo,
                       UnitPrice,
                       UnitName,
                       SpecialTax,
                       SpecialTaxName
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Voids the PrintRecItemFuel method. The parameters should be the same as PrintRecItemFuel. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the sale</param>
        /// <param name="Price">Total item price</param>
        /// <param name="VatInfo">VAT rate</param>
        /// <param name="SpecialTax">Special tax amount</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItemFuelVoid" />
        public virtual void PrintRecItemFuelVoid(
           string ConsumerID,
           string Description,
           decimal Price,
           System.Int32 VatInfo,
           decimal SpecialTax)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The fuel void takes fewer fields than PrintRecItemFuel; quantity, unit price
                    // and names are not sent.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItemFuelVoid(
                       Description,
                       Price,
                       VatInfo,
                       SpecialTax
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Voids the PrintRecItem method. The parameters should be the same as PrintRecItem. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the sale</param>
        /// <param name="Price">Total item price</param>
        /// <param name="Quantity">Quantity of items sold</param>
        /// <param name="VatInfo">VAT rate</param>
        /// <param name="UnitPrice">Price per unit</param>
        /// <param name="UnitName">Description of the unit</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecItemVoid" />
        public virtual void PrintRecItemVoid(
           string ConsumerID,
           string Description,
           decimal Price,
           System.Int32 Quantity,
           System.Int32 VatInfo,
           decimal UnitPrice,
           string UnitName)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The void carries the same field set as PrintRecItem and forwards it
                    // unchanged, so any matching against the earlier sale is left to the device.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecItemVoid(
                       Description,
                       Price,
                       Quantity,
                       VatInfo,
                       UnitPrice,
                       UnitName
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a miscellaneous line that is not an item sale but is a message to the customer.
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Message">Text to print.</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecMessage" />
        public virtual void PrintRecMessage(
           string ConsumerID,
           string Message)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The message text is forwarded without the code page conversion used by
                    // PrintNormal.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecMessage(
                       Message
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a record of "paid outs" or "not paid rendered" in a receipt. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the cash movement</param>
        /// <param name="Amount">Cash amount</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecNotPaid" />
        public virtual void PrintRecNotPaid(
           string ConsumerID,
           string Description,
           decimal Amount)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // Description and amount are forwarded as given; no sign or range check is
                    // made here.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecNotPaid(
                       Description,
                       Amount
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints an adjustment to the last set of one or more line items. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="AdjustmentType">Type of adjustment</param>
        /// <param name="Description">Text describing the adjustment</param>
        /// <param name="VatAdjustments">VatInfo and adjustment amount list</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecPackageAdjustment" />
        public virtual void PrintRecPackageAdjustment(
           string ConsumerID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustmentType AdjustmentType,
           string Description,
           UnifiedPOS.FiscalPrinter.V1_4.VatInfoList VatAdjustments)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The contract's VAT list is copied into the device's VatInfo type entry by
                    // entry on the worker thread, keeping the caller's order; an empty list gives
                    // an empty device list, and a null list fails in the foreach.
                    List<Microsoft.PointOfService.VatInfo> deviceVatAdjustments = new List<Microsoft.PointOfService.VatInfo>();
                    foreach (UnifiedPOS.FiscalPrinter.V1_4.VatInfo vatInfo in VatAdjustments)
                    {
                        // Each entry keeps its ID and Amount; no entries are merged, dropped or
                        // checked for duplicate IDs.
                        deviceVatAdjustments.Add(new Microsoft.PointOfService.VatInfo(vatInfo.ID, vatInfo.Amount));
                    }
                    // The adjustment type is mapped through the Convert table for
                    // FiscalAdjustmentType, a different enumeration from the FiscalAdjustment used
                    // for item adjustments.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecPackageAdjustment(
                       (Microsoft.PointOfService.FiscalAdjustmentType)FiscalPrinterServiceProviderBehaviorCore.Convert[AdjustmentType], 
                       Description,
                       deviceVatAdjustments
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Voids an adjustment to the previous set of line items. 
        /// 
        /// ファイルWSPOS仕様書参照
        /// </summary>
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="AdjustmentType">Type of adjustment.</param>
        /// <param name="VatAdjustments">VatInfo and adjustment amount list</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecPackageAdjustVoid" />
        public virtual void PrintRecPackageAdjustVoid(
           string ConsumerID,
           UnifiedPOS.FiscalPrinter.V1_4.FiscalAdjustmentType AdjustmentType,
           UnifiedPOS.FiscalPrinter.V1_4.VatInfoList VatAdjustments)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // As in PrintRecPackageAdjustment, the list is rebuilt in the device type; a
                    // null VatAdjustments throws on the worker thread and comes back through the
                    // general catch.
                    List<Microsoft.PointOfService.VatInfo> deviceVatAdjustments = new List<Microsoft.PointOfService.VatInfo>();
                    foreach (UnifiedPOS.FiscalPrinter.V1_4.VatInfo vatInfo in VatAdjustments)
                    {
                        deviceVatAdjustments.Add(new Microsoft.PointOfService.VatInfo(vatInfo.ID, vatInfo.Amount));
                    }
                    // No description is sent with this void; only the mapped adjustment type and
                    // the converted VAT list reach the device.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecPackageAdjustVoid(
                       (Microsoft.PointOfService.FiscalAdjustmentType)FiscalPrinterServiceProviderBehaviorCore.Convert[AdjustmentType],
                       deviceVatAdjustments
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Prints a refund line in a receipt.
        /// </summary>
        /// 
        /// <param name="ConsumerID">Consumer identification key</param>
        /// 
        /// <param name="Description">Text describing the refund</param>
        /// <param name="Amount">Refund amount</param>
        /// <param name="VatInfo">VAT rate</param>
        /// 
        /// 
        /// <eventxref cref="Provider_PrintRecRefund" />
        public virtual void PrintRecRefund(
           string ConsumerID,
           string Description,
           decimal Amount,
           System.Int32 VatInfo)
        {
            try
            {
                ISessionContext accessor = this.GetSessionContext(ConsumerID);
                // современныйスレッドワーカーが実行されます
                accessor.DeviceThread.ExecuteOnWorkerThread(
                delegate()
                {
                    // The refund goes through as it is, with no check that Amount is positive and
                    // no reference to an earlier sale at this layer.
                    this.ConcretizationDevice(accessor.Device)
                    .PrintRecRefund(
                       Description,
                       Amount,
                       VatInfo
                    );
                }
                );
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                //通知_ a_発生_した_  例外
                UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)FiscalPrinterServiceProviderBehaviorCore.Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposException, e.Message);
            }
            catch (Exception e)
            {
                //通知_ a_発生_した_  例外
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

    }
}
