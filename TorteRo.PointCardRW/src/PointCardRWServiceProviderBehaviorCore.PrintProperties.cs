/*
 * Exposes the print-related properties of a point card reader/writer device to service callers,
 * one public method per property read or write. Each method looks up the caller's session context
 * by consumer ID and hands a single property access to that session's worker thread through
 * ExecuteOnWorkerThread. Enum values and error codes pass through the Convert indexer between the
 * Microsoft.PointOfService types and the UnifiedPOS V1_4 contract types. Getters return results
 * through locals that the lambda assigns or fills, so they depend on the worker call having run
 * the lambda before it returns. A PosControlException becomes a typed FaultException carrying a
 * UposException, and any other exception is logged and rethrown unchanged.
 */
using UnifiedPOS.PointCardRW;
using Device = Microsoft.PointOfService.PointCardRW;

namespace TorteRo.PointCardRW
{
    public partial class PointCardRWServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, System.IDisposable
    {
        #region SetCharacterSet
        /// <summary>
        /// Writes the requested character set straight to the device; no range or list check
        /// happens here, so an unsupported value reaches the device and any rejection comes back as
        /// a PosControlException, handled below.
        /// </summary>
        public virtual void
            SetCharacterSet(string ConsumerID, int CharacterSet)
        {
            // The try covers both the session lookup and the worker call, so a failure in either
            // one goes through the same two handlers.
            try
            {
                // The context is resolved on every call from the consumer ID; it supplies both the
                // worker thread and the device used in the lambda, so a caller only reaches the
                // device of its own session.
                var context
                    = GetSessionContext(ConsumerID);

                // The assignment is wrapped in a lambda and run on the session's worker thread
                // rather than on the calling service thread, which keeps all device access for a
                // session on that one thread.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).CharacterSet = CharacterSet);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // Logging comes before translation, so the original exception with its own stack
                // and code is recorded even though the caller only receives the fault built below.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                // This UposException is the fault detail that service clients can read in place of
                // the device library's exception type.
                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                // The device error code is looked up in Convert and the result cast to the V1_4
                // ErrorCode; an enum cast does no range check, so whatever number Convert yields
                // becomes the code the caller sees.
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                // The extended code is passed through unmapped, so its meaning stays the one
                // defined by the device's own error values.
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                // This throw happens inside a catch clause, so the System.Exception clause of the
                // same try does not catch it; the fault is logged once and reaches the caller with
                // the original message as its reason.
                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                // Exceptions other than PosControlException get no translation; they are only
                // logged here.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                // A bare throw keeps the original stack trace, which a throw e would reset.
                throw;
            }
        }
        #endregion

        #region GetCharacterSetList
        /// <summary>
        /// Returns the character sets the device reports, in a list created here rather than the
        /// device's own collection object.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.CharacterSetList
            GetCharacterSetList(string ConsumerID)
        {
            // The list is created inside the try, before the session lookup, so a failing lookup
            // leaves nothing half-built for the caller.
            try
            {
                var value
                    = new UnifiedPOS.PointCardRW.V1_4.CharacterSetList();

                var context
                    = GetSessionContext(ConsumerID);

                // The lambda fills the outer list with AddRange; if the device reports no entries
                // the caller gets an empty list, not null.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value.AddRange(ConcretizationDevice(context.Device).CharacterSetList));

                // The list is read right after ExecuteOnWorkerThread returns, so this relies on
                // the lambda having completed by then; otherwise the list would come back empty or
                // partly filled.
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // Same handling as every method here: log, map the code through Convert, and wrap
                // it in a fault.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetFontTypefaceList
        /// <summary>
        /// Returns the typefaces the device reports, gathered the same way as the character set
        /// list: a new list filled on the worker thread.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.FontTypefaceList
            GetFontTypefaceList(string ConsumerID)
        {
            try
            {
                var value
                    = new UnifiedPOS.PointCardRW.V1_4.FontTypefaceList();

                var context
                    = GetSessionContext(ConsumerID);

                // AddRange receives the device's FontTypefaceList as read at that moment on the
                // worker thread; later changes on the device are not reflected in the returned
                // list object.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value.AddRange(ConcretizationDevice(context.Device).FontTypefaceList));

                // An empty device list yields an empty returned list.
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // A device error while reading the typefaces is reported to the client as a fault
                // with the mapped error code.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetLineChars
        /// <summary>
        /// Reads the current characters-per-line setting from the device.
        /// </summary>
        public virtual int
            GetLineChars(string ConsumerID)
        {
            try
            {
                // The local starts at 0 and is captured by the lambda; for example, if the device
                // reports 42 the lambda sets it to 42 and 42 is returned, while a lambda that had
                // not run by the return would leave 0.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                // Only the property read happens on the worker thread; the return happens on the
                // calling thread once the call comes back.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).LineChars);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // A PosControlException thrown while reading LineChars is logged here before the
                // fault is built.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region SetLineChars
        /// <summary>
        /// Writes the characters-per-line value unchanged; which values the device accepts is
        /// decided by the device, not by this method.
        /// </summary>
        public virtual void
            SetLineChars(string ConsumerID, int LineChars)
        {
            try
            {
                var context
                    = GetSessionContext(ConsumerID);

                // For example, SetLineChars with 42 runs the assignment of 42 to the device's
                // LineChars on the worker thread; a rejected value surfaces through the
                // PosControlException handler.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).LineChars = LineChars);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // A refused LineChars value ends up here and reaches the caller as a fault with
                // the mapped code.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetLineCharsList
        /// <summary>
        /// Returns the supported characters-per-line values in a new list filled on the worker
        /// thread.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.LineCharsList
            GetLineCharsList(string ConsumerID)
        {
            try
            {
                var value
                    = new UnifiedPOS.PointCardRW.V1_4.LineCharsList();

                var context
                    = GetSessionContext(ConsumerID);

                // If the device reports no values the caller still receives a list object, just an
                // empty one.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value.AddRange(ConcretizationDevice(context.Device).LineCharsList));

                // The list is returned after the worker call, so its contents are whatever
                // AddRange put in before that call returned.
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetLineHeight
        /// <summary>
        /// Reads the device's line height; the number is returned as the device reports it, with no
        /// unit conversion here.
        /// </summary>
        public virtual int
            GetLineHeight(string ConsumerID)
        {
            try
            {
                // Starts at 0; a device height of 24 would be written into this captured local by
                // the lambda and then returned as 24.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                // The read runs on the session's worker thread like every other device access in
                // this class.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).LineHeight);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region SetLineHeight
        /// <summary>
        /// Writes the line height unchanged to the device.
        /// </summary>
        public virtual void
            SetLineHeight(string ConsumerID, int LineHeight)
        {
            try
            {
                var context
                    = GetSessionContext(ConsumerID);

                // The parameter is captured by the lambda, so the value in effect is the one
                // passed to this call even though the write runs on the worker thread.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).LineHeight = LineHeight);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // A rejected height is translated into a fault with the mapped code and extended
                // code.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetLineSpacing
        /// <summary>
        /// Reads the device's line spacing as a plain integer.
        /// </summary>
        public virtual int
            GetLineSpacing(string ConsumerID)
        {
            try
            {
                // The captured local starts at 0 and holds the device value once the lambda has
                // run.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                // The read happens on the worker thread; the method returns only after
                // ExecuteOnWorkerThread comes back.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).LineSpacing);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region SetLineSpacing
        /// <summary>
        /// Writes the line spacing unchanged to the device; any range check is left to the device.
        /// </summary>
        public virtual void
            SetLineSpacing(string ConsumerID, int LineSpacing)
        {
            try
            {
                var context
                    = GetSessionContext(ConsumerID);

                // The captured parameter is assigned on the worker thread, keeping this write
                // ordered with other device calls for the same session.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).LineSpacing = LineSpacing);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetLineWidth
        /// <summary>
        /// Reads the device's line width as a plain integer.
        /// </summary>
        public virtual int
            GetLineWidth(string ConsumerID)
        {
            try
            {
                // The captured local starts at 0; a reported width of 512, for example, is stored
                // by the lambda and returned.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).LineWidth);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetMapCharacterSet
        /// <summary>
        /// Reads whether the device's character set mapping flag is on.
        /// </summary>
        public virtual bool
            GetMapCharacterSet(string ConsumerID)
        {
            try
            {
                // Starts as false, so false is what a call would return if the lambda had not
                // assigned the local.
                var value
                    = false;

                var context
                    = GetSessionContext(ConsumerID);

                // The flag is read on the worker thread and stored into the captured local.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).MapCharacterSet);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region SetMapCharacterSet
        /// <summary>
        /// Turns the device's character set mapping flag on or off by writing the bool as given.
        /// </summary>
        public virtual void
            SetMapCharacterSet(string ConsumerID, bool MapCharacterSet)
        {
            try
            {
                var context
                    = GetSessionContext(ConsumerID);

                // The bool is passed through unchanged; no mapping through Convert is needed for
                // it.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).MapCharacterSet = MapCharacterSet);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetMapMode
        /// <summary>
        /// Reads the device's mapping mode and returns it as the contract's MapMode type, which is
        /// a different enum from the device library's.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.MapMode
            GetMapMode(string ConsumerID)
        {
            try
            {
                // The default is the contract enum's zero value, which is what a call would return
                // if the lambda had not assigned the local.
                var value
                    = (UnifiedPOS.PointCardRW.V1_4.MapMode)0;

                var context
                    = GetSessionContext(ConsumerID);

                // The device's Microsoft.PointOfService MapMode is looked up in Convert and the
                // result cast to the V1_4 MapMode; the lookup and cast both run on the worker
                // thread.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = (UnifiedPOS.PointCardRW.V1_4.MapMode)Convert
                            [ConcretizationDevice(context.Device).MapMode]);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region SetMapMode
        /// <summary>
        /// Sets the device's mapping mode from the contract enum, converting it in the opposite
        /// direction from GetMapMode.
        /// </summary>
        public virtual void
            SetMapMode(string ConsumerID, UnifiedPOS.PointCardRW.V1_4.MapMode MapMode)
        {
            try
            {
                var context
                    = GetSessionContext(ConsumerID);

                // The incoming V1_4 value is looked up in Convert and cast to
                // Microsoft.PointOfService.MapMode before the assignment, because the device
                // property takes the library's enum type.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        ConcretizationDevice(context.Device).MapMode = (Microsoft.PointOfService.MapMode)Convert[MapMode]);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // A device refusal of the mapping mode is reported as a fault with the mapped
                // error code.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetMaxLine
        /// <summary>
        /// Reads the device's maximum line count as a plain integer.
        /// </summary>
        public virtual int
            GetMaxLine(string ConsumerID)
        {
            try
            {
                // The captured local starts at 0 and holds the device value once the lambda has
                // run.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).MaxLine);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetPrintHeight
        /// <summary>
        /// Reads the device's print height as a plain integer.
        /// </summary>
        public virtual int
            GetPrintHeight(string ConsumerID)
        {
            try
            {
                // Starts at 0; the lambda replaces it with the device value, for example 80, which
                // is then returned.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).PrintHeight);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetReadState
        /// <summary>
        /// Returns the read state of all six tracks, each converted from the device library's state
        /// type to the contract's PointCardReadWriteState.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteStates
            GetReadState(string ConsumerID)
        {
            try
            {
                // The result object is created on the calling thread and its fields are set inside
                // the lambda, so it is returned with all six tracks filled once the worker call
                // comes back.
                var result
                    = new UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteStates();

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // ReadState is read once into a local, so all six tracks come from that
                        // one read rather than from six separate property reads on the device.
                        var value = ConcretizationDevice(context.Device).ReadState;

                        // Each track value is looked up in Convert and cast to the contract enum;
                        // the six assignments are independent and their order does not matter.
                        result.Track1
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track1];
                        result.Track2
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track2];
                        result.Track3
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track3];
                        // Tracks 4 to 6 are converted the same way as tracks 1 to 3, so the result
                        // always has all six fields set from the same read.
                        result.Track4
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track4];
                        result.Track5
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track5];
                        result.Track6
                            = (UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState)Convert[value.Track6];
                    });

                // Returned after the worker call; if the lambda had not run, the caller would get
                // an object with only default track values.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetRecvLength
        /// <summary>
        /// Returns the received data length for each of the six tracks as a new contract object.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PointCardReceiveLengths
            GetRecvLength(string ConsumerID)
        {
            try
            {
                // Starts as null and is only assigned inside the lambda, so null would be returned
                // if the lambda had not run by the time of the return.
                UnifiedPOS.PointCardRW.V1_4.PointCardReceiveLengths result
                    = null;

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // RecvLength is read once, so all six lengths come from a single read of
                        // the device property.
                        var value = ConcretizationDevice(context.Device).RecvLength;

                        // The track lengths are assigned directly without Convert, so each
                        // contract field holds exactly the number the device reported, such as a
                        // length of 16 for a track.
                        result = new UnifiedPOS.PointCardRW.V1_4.PointCardReceiveLengths()
                        {
                            Track1 = value.Track1,
                            Track2 = value.Track2,
                            Track3 = value.Track3,
                            Track4 = value.Track4,
                            Track5 = value.Track5,
                            Track6 = value.Track6,
                        };
                    });

                // The object returned is the one built inside the lambda on the worker thread.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetSidewaysMaxChars
        /// <summary>
        /// Reads the maximum characters per line for sideways printing as a plain integer.
        /// </summary>
        public virtual int
            GetSidewaysMaxChars(string ConsumerID)
        {
            try
            {
                // The captured local starts at 0 and holds the device value once the lambda has
                // run.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).SidewaysMaxChars);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion

        #region GetSidewaysMaxLines
        /// <summary>
        /// Reads the maximum number of lines for sideways printing as a plain integer.
        /// </summary>
        public virtual int
            GetSidewaysMaxLines(string ConsumerID)
        {
            try
            {
                // Starts at 0; the lambda replaces it with the device value before it is returned.
                var value
                    = 0;

                var context
                    = GetSessionContext(ConsumerID);

                // Like every accessor in this class, the read runs on the session's worker thread
                // and its errors go through the same two handlers.
                context.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                        value = ConcretizationDevice(context.Device).SidewaysMaxLines);

                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                var exception
                    = new UnifiedPOS.PointCardRW.V1_4.UposException();
                exception.ErrorCode
                    = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                exception.ErrorCodeExtended
                    = e.ErrorCodeExtended;

                throw new System.ServiceModel.FaultException
                    <UnifiedPOS.PointCardRW.V1_4.UposException>(exception, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }
        #endregion
    }
}
