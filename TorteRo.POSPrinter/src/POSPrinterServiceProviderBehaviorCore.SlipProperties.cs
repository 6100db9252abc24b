/*
 * Exposes the receipt cartridge settings and the slip station properties of a POS printer as
 * service operations, each called with a consumer id. Every method first resolves the caller's
 * session context. It then runs the device property access through that session's DeviceThread
 * with ExecuteOnWorkerThread, and moves the value out through a local captured by the lambda. Enum
 * values and error codes go through the Convert indexer to map between the
 * Microsoft.PointOfService types and the UnifiedPOS service types. A PosControlException is logged
 * and rethrown as a FaultException<UposException>; any other exception is logged and rethrown
 * unchanged.
 */
namespace TorteRo.POSPrinter
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.ServiceModel;
    using Microsoft.PointOfService;
    using UnifiedPOS.POSPrinter.V1_4;
    using TorteRo.Common;
    using ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode;
    using PrinterCartridgeStates = UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates;
    using PrinterSide = UnifiedPOS.POSPrinter.V1_4.PrinterSide;
    using Rotation = UnifiedPOS.POSPrinter.V1_4.Rotation;

    /// <summary>
    /// POSPrinter ServiceProviderBehavior class
    /// </summary>
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, POSPrinter
    {
        /// <summary>
        /// Corresponds to the POSPrinter.get_RecCartridgeState method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The PrinterCartridgeStates.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual PrinterCartridgeStates GetRecCartridgeState(string ConsumerID)
        {           
            // The try covers both the session lookup and the device call. A failure to resolve
            // ConsumerID therefore goes through the same two catch paths as a device error.
            try
            {
            // Starts at 0 so the method always has a defined value to return. The lambda
            // overwrites it with the device reading.
            PrinterCartridgeStates result = 0;
                // GetSessionContext resolves the caller's session from ConsumerID. Its Device and
                // DeviceThread are used as a pair, so the property is read on the thread belonging
                // to that session's device.
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The device reports the state as the library enum. The Convert indexer maps it,
                // and the result is cast to the service-side PrinterCartridgeStates. Assigning to
                // the captured local is the only way the value leaves the lambda.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = (PrinterCartridgeStates)Convert[this.ConcretizationDevice(sessionContext.Device).RecCartridgeState]);
                // result is read after ExecuteOnWorkerThread returns. It holds the device value
                // only if that call has finished running the lambda by then; otherwise the initial
                // 0 is returned.
                return result;
        }
            catch (PosControlException e)
            {
                // MethodInfo.GetCurrentMethod names this method in the log entry. If a subclass
                // override calls into this base method, the entry still names the base method.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // The library exception is translated into a service fault, so a remote caller
                // receives a typed UposException detail instead of a library exception type.
                var uposException = new UposException();
                // The library error code passes through the same Convert indexer as the property
                // values, then is cast to the service ErrorCode enum.
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                // The extended code is copied unchanged as a plain integer.
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // The exception's message becomes the fault reason. The exception object itself is
                // not attached, so its stack trace stays in the log only.
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                // This handler sees only exceptions that are not PosControlException. The
                // FaultException thrown by the handler above does not land here, because one catch
                // block never handles an exception thrown from a sibling catch block.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A bare throw keeps the original stack trace. Non-device failures, such as an
                // unknown consumer id, reach the service host as they are rather than as a
                // UposException fault.
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_RecCurrentCartridge method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The current cartridge id.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetRecCurrentCartridge(string ConsumerID)
        {           
            try
            {
                // Defaults to 0 for the same reason as in GetRecCartridgeState: the lambda's
                // assignment is the only source of the real value.
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Unlike the cartridge state, this value does not go through Convert. The
                // library's PrinterColors value is cast straight to int, so the caller receives
                // the enum's underlying number.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = (int)this.ConcretizationDevice(sessionContext.Device).RecCurrentCartridge);
                return result;
            }
            catch (PosControlException e)
            {
                // Device errors take the same translation path as every other method here: log,
                // convert the code, then wrap it in a FaultException.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.set_RecCurrentCartridge method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <param name="RecCurrentCartridge">The current cartridge id.</param>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual void SetRecCurrentCartridge(string ConsumerID, int RecCurrentCartridge)
        {           
            try
            {
                // A setter has nothing to return, so no local is captured; the assignment inside
                // the lambda is the method's only effect.
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The int is cast directly to Microsoft.PointOfService.PrinterColors, the exact
                // reverse of the cast in GetRecCurrentCartridge. A value read from that getter can
                // therefore be passed back unchanged. No range check happens here. If the device
                // rejects the value with a PosControlException, the caller gets a fault.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => this.ConcretizationDevice(sessionContext.Device).RecCurrentCartridge = (Microsoft.PointOfService.PrinterColors)RecCurrentCartridge);
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                // Anything other than a device error, including a failed session lookup, is logged
                // and passed up unchanged.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLineChars method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The number of the type of characters that can be displayed on one line.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpLineChars(string ConsumerID)
        {   
            try
            {
                // Plain integer property, so the default 0 stands in only until the lambda assigns
                // the device value.
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // No conversion is needed for an int. Both this getter and SetSlpLineChars go
                // through the session's device, so a get after a set with the same consumer id
                // queries the device that received the set.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLineChars);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.set_SlpLineChars method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <param name="SlpLineChars">The number of the type of characters that can be displayed on one line.</param>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual void SetSlpLineChars(string ConsumerID, int SlpLineChars)
        {
            try
            {
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The requested character count is forwarded unchanged. Any check against the
                // supported widths is left to the device object. If that check raises a
                // PosControlException, it comes back to the caller as a fault.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => this.ConcretizationDevice(sessionContext.Device).SlpLineChars = SlpLineChars);
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLineCharsList method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The List of number of the type of characters that can be displayed on one line.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual LineCharsList GetSlpLineCharsList(string ConsumerID)
        {
            try
            {
                // The list is created before the session lookup and filled in place inside the
                // lambda, so no captured assignment is needed. The caller receives this new
                // LineCharsList rather than the device's own collection.
                var result = new LineCharsList();
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The device's values are appended to result in the device's order. If the device
                // reports no entries, the method returns the empty list created above.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result.AddRange(this.ConcretizationDevice(sessionContext.Device).SlpLineCharsList));
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLineHeight method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The line height of the slip station in dots.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpLineHeight(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Copied as is. The value is in dots, the same unit SetSlpLineHeight sends.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLineHeight);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.set_SlpLineHeight method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <param name="SlpLineHeight">The line height of the slip station in dots.</param>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual void SetSlpLineHeight(string ConsumerID, int SlpLineHeight)
        {
            try
            {
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Height and spacing are set by separate calls, each with its own worker-thread
                // dispatch. A caller changing both makes two independent requests. If the second
                // one faults, the first has already been applied.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => this.ConcretizationDevice(sessionContext.Device).SlpLineHeight = SlpLineHeight);
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLineSpacing method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The distance between the start of a line and the start of the next line in dots.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpLineSpacing(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Read fresh from the device on every call; this class keeps no cached copy.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLineSpacing);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.set_SlpLineSpacing method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <param name="SlpLineSpacing">The distance between the start of a line and the start of the next line in dots.</param>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual void SetSlpLineSpacing(string ConsumerID, int SlpLineSpacing)
        {
            try
            {
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Forwarded without validation, in dots. A device-side rejection becomes a
                // FaultException<UposException>, like every setter here.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => this.ConcretizationDevice(sessionContext.Device).SlpLineSpacing = SlpLineSpacing);
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLineWidth method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The horizontal number of dots available in a line on the slip station.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpLineWidth(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // A plain integer copy of the device's dot width for a slip line.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLineWidth);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLetterQuality method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>Whether or not the slip station is in the letter-quality print mode.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual bool GetSlpLetterQuality(string ConsumerID)
        {
            try
            {
                // false is what the caller gets if the lambda has not assigned a value by the time
                // the worker call returns.
                bool result = false;
                var sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLetterQuality);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.set_SlpLetterQuality method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <param name="SlpLetterQuality">Whether or not the slip station is in the letter-quality print mode.</param>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual void SetSlpLetterQuality(string ConsumerID, bool SlpLetterQuality)
        {
            try
            {
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The bool is forwarded as is. The mode change takes effect only through the
                // assignment on the device's worker thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => this.ConcretizationDevice(sessionContext.Device).SlpLetterQuality = SlpLetterQuality);
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpEmpty method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>Whether or not the slip station is in the empty state.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual bool GetSlpEmpty(string ConsumerID)
        {
            try
            {
                // Default false, overwritten by the lambda with the device's current empty flag.
                bool result = false;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The flag is sampled at call time on the worker thread. Two calls may disagree if
                // the slip state changes between them.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpEmpty);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpNearEnd method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>Whether or not the slip station is in the near-end state.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual bool GetSlpNearEnd(string ConsumerID)
        {
            try
            {
                bool result = false;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Same on-demand read as GetSlpEmpty. The near-end and empty flags are fetched by
                // separate calls, so a caller reading both gets two independent samples.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpNearEnd);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpSidewaysMaxLines method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The maximum number of lines that can be printed using sideways printing.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpSidewaysMaxLines(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Plain integer copy; no conversion or bounds logic at this layer.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpSidewaysMaxLines);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpSidewaysMaxChars method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The maximum number of characters that can be printed using sideways printing.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpSidewaysMaxChars(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Plain integer copy, read from the same device as the other slip properties in
                // this class.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpSidewaysMaxChars);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpMaxLines method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The maximum number of lines in a slip form.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpMaxLines(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Plain integer copy of the device's maximum slip line count.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpMaxLines);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpLinesNearEndToEnd method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The number of lines available between the near-end sensor and the print head.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual int GetSlpLinesNearEndToEnd(string ConsumerID)
        {
            try
            {
                int result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // Plain integer copy; 0 is returned only if the lambda has not assigned a value.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = this.ConcretizationDevice(sessionContext.Device).SlpLinesNearEndToEnd);
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpBarCodeRotationList method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The available bar code rotations.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual RotationList GetSlpBarCodeRotationList(string ConsumerID)
        {
            try
            {
                // Created empty up front and filled inside the lambda. A device that reports no
                // rotations yields an empty list.
                var result = new RotationList();
                var sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        {
                            // The foreach declares each element as
                            // Microsoft.PointOfService.Rotation, so each item from the device's
                            // list is cast to that type as it is enumerated.
                            foreach (Microsoft.PointOfService.Rotation rotation in
                                this.ConcretizationDevice(sessionContext.Device).SlpBarCodeRotationList)
                            {
                                // Each library rotation is mapped through Convert and cast to the
                                // service Rotation. The device's order is kept, and one entry is
                                // produced per device entry.
                                result.Add((Rotation)Convert[rotation]);
                            }
                        });
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                // A PosControlException thrown partway through the loop discards result entirely.
                // The caller gets only the fault, never a partly filled list.
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpBitmapRotationList method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The available bitmap rotations.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual RotationList GetSlpBitmapRotationList(string ConsumerID)
        {
            try
            {
                // Built the same way as GetSlpBarCodeRotationList, but from the bitmap rotation
                // list.
                var result = new RotationList();
                var sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        {
                            // Explicitly typed foreach again; each element is cast to the library
                            // Rotation before conversion.
                            foreach (Microsoft.PointOfService.Rotation rotation in
                                this.ConcretizationDevice(sessionContext.Device).SlpBitmapRotationList)
                            {
                                // Converted one by one through the Convert indexer. Duplicates in
                                // the device list, if any, are copied through unchanged.
                                result.Add((Rotation)Convert[rotation]);
                            }
                        });
                return result;
            }

            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Corresponds to the POSPrinter.get_SlpPrintSide method.
        /// </summary>
        /// <param name="ConsumerID">The consumer Id.</param>
        /// <returns>The printable sides.</returns>
        /// <exception cref="FaultException&lt;TDetail&gt;">The FaultException return.</exception>
        public virtual PrinterSide GetSlpPrintSide(string ConsumerID)
        {
            try
            {
            // Starts at 0, the value returned if the lambda does not assign one.
            PrinterSide result = 0;
                var sessionContext = this.GetSessionContext(ConsumerID);
                // The device reports the side as the library enum. The Convert indexer maps it,
                // and the result is cast to the service PrinterSide before leaving the worker
                // thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => result = (PrinterSide)Convert[this.ConcretizationDevice(sessionContext.Device).SlpPrintSide]);
                return result;
        }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                var uposException = new UposException();
                uposException.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                uposException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(uposException, e.Message);
            }

            catch (Exception e)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
    }
}
