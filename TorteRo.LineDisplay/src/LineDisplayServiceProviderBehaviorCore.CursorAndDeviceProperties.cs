/*
 * Exposes a line display's cursor, window, brightness, geometry, glyph and character-mapping
 * properties as service operations. Each method looks up the caller's session with
 * GetSessionContext(ConsumerID). It then reads or writes one property of the object
 * ConcretizationDevice returns for that session's device, inside a delegate passed to
 * session.DeviceThread.ExecuteOnWorkerThread. Getters copy the result out through a captured
 * local, and some convert device types into UnifiedPOS contract types. Every method logs a failure
 * with LogWriteLineException: a PosControlException becomes a FaultException carrying a contract
 * UposException, while any other exception is rethrown unchanged.
 */
namespace TorteRo.LineDisplay
{
    using Microsoft.PointOfService;
    using System;
    using System.ServiceModel;

    using TorteRo.Common;
    using UnifiedPOS.LineDisplay.V1_4;
    public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Selects the device's current window by assigning CurrentWindow on the device thread.
        /// This method does no range check, so the int reaches the device property exactly as the
        /// client sent it.
        /// </summary>
        public virtual void SetCurrentWindow(string ConsumerID, int CurrentWindow)
        {
            try
            {
                // The session lookup sits inside the try, so a failed lookup is logged like a
                // device error. If it throws a PosControlException, the client gets the same typed
                // fault.
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                // The property access runs on the session's device thread, not the calling service
                // thread. The anonymous delegate captures session and the CurrentWindow parameter
                // by closure, which is how the argument reaches that thread.
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    ConcretizationDevice(session.Device).CurrentWindow = CurrentWindow; 
                });
            }
            catch (PosControlException ex)
            {
                // GetCurrentMethod supplies this method's name to the log entry, so each entry
                // shows which property operation failed.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                // The device-side error code is translated through the Convert indexer and the
                // result cast to the contract ErrorCode enum. ErrorCodeExtended, on the next line,
                // is copied unchanged, so device-specific detail reaches the client as is.
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                // A typed FaultException lets a WCF client catch FaultException<UposException> and
                // read the codes from its Detail. ex.Message becomes the fault reason, and the
                // original exception object itself is not sent.
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                // This catch has to stay below the PosControlException catch: C# rejects a catch
                // for a base type placed ahead of one for a derived type. That order is what
                // routes device errors to the fault path and everything else here.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace. Such exceptions leave this method
                // untranslated rather than as a typed UposException fault.
                throw;
            }
        }
        /// <summary>
        /// Returns the cursor's column. The result passes through two locals: Value is captured and
        /// written by the delegate, then copied into CursorColumn, which is returned only when no
        /// exception escaped.
        /// </summary>
        public virtual int GetCursorColumn(string ConsumerID)
        {
            // Every failure path below throws, so this 0 is only returned if the delegate never
            // wrote Value.
            int CursorColumn = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Writing the captured local is the only way the delegate hands its result
                    // back to the calling thread.
                    Value = ConcretizationDevice(session.Device).CursorColumn;
                });
                // Value is read after ExecuteOnWorkerThread returns, so the result is whatever the
                // delegate stored by then. If it had not run, this copies the initial 0.
                CursorColumn = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return CursorColumn;
        }
        /// <summary>
        /// Moves the cursor to the given column. The value is not compared with GetDeviceColumns or
        /// the window size, so any int is forwarded.
        /// </summary>
        public virtual void SetCursorColumn(string ConsumerID, int CursorColumn)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The CursorColumn parameter shares its name with the device property and is
                    // captured by the delegate. Renaming one side needs care to keep the
                    // assignment pointing the right way.
                    ConcretizationDevice(session.Device).CursorColumn = CursorColumn;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the cursor's row with the same two-local pattern as GetCursorColumn. Row and
        /// column come from separate calls, each with its own trip to the device thread, so a
        /// position read as two calls is not taken in one step.
        /// </summary>
        public virtual int GetCursorRow(string ConsumerID)
        {
            // Returned as 0 only if the delegate left Value unset; failures throw instead.
            int CursorRow = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).CursorRow;
                });
                // The copy happens only after the worker call returns without throwing.
                CursorRow = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return CursorRow;
        }
        /// <summary>
        /// Sets the cursor row. Like SetCursorColumn, it forwards the int with no check against
        /// GetDeviceRows.
        /// </summary>
        public virtual void SetCursorRow(string ConsumerID, int CursorRow)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Runs on the device thread and captures the CursorRow parameter by closure.
                    ConcretizationDevice(session.Device).CursorRow = CursorRow;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The device holds CursorType as the DisplayCursors enum, but this contract method returns
        /// int. The delegate therefore casts the enum to its numeric value, and the client receives
        /// that number.
        /// </summary>
        public virtual int GetCursorType(string ConsumerID)
        {
            int CursorType = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The (int) cast yields the enum member's underlying number, the same number
                    // SetCursorType casts back.
                    Value = (int)ConcretizationDevice(session.Device).CursorType;
                });
                CursorType = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return CursorType;
        }
        /// <summary>
        /// Takes the cursor type as an int from the contract and turns it back into DisplayCursors
        /// on the device thread.
        /// </summary>
        public virtual void SetCursorType(string ConsumerID, int CursorType)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // A C# cast from int to an enum does not check that the number names a defined
                    // member. Any int the client sends therefore reaches the device property
                    // unchanged.
                    ConcretizationDevice(session.Device).CursorType = (Microsoft.PointOfService.DisplayCursors)CursorType;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the device's CursorUpdate flag. The false initializer is only returned if the
        /// delegate never ran; errors throw rather than fall through.
        /// </summary>
        public virtual bool GetCursorUpdate(string ConsumerID)
        {
            bool CursorUpdate = false;
            try
            {
                bool Value = false;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // A bool needs no conversion between the device property and the contract,
                    // unlike CursorType and MarqueeFormat.
                    Value = ConcretizationDevice(session.Device).CursorUpdate;
                });
                CursorUpdate = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return CursorUpdate;
        }
        /// <summary>
        /// Writes the CursorUpdate flag on the device thread. The bool parameter is captured by the
        /// delegate and assigned as is.
        /// </summary>
        public virtual void SetCursorUpdate(string ConsumerID, bool CursorUpdate)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    ConcretizationDevice(session.Device).CursorUpdate = CursorUpdate;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Copies the device's custom glyph ranges into a contract CustomGlyphList, one
        /// RangeOfCharacters per device range, in the order the device array lists them.
        /// </summary>
        public virtual UnifiedPOS.LineDisplay.V1_4.CustomGlyphList GetCustomGlyphList(string ConsumerID)
        {
            // Stays null only on paths that throw, so a caller that gets a return value never gets
            // null from this method.
            UnifiedPOS.LineDisplay.V1_4.CustomGlyphList CustomGlyphList = null;
            try
            {
                // The list is created before the worker call. A device reporting zero ranges
                // therefore yields an empty list rather than null.
                UnifiedPOS.LineDisplay.V1_4.CustomGlyphList Value = new UnifiedPOS.LineDisplay.V1_4.CustomGlyphList();
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The device array is read once, and the loop works on this single snapshot of
                    // the property.
                    Microsoft.PointOfService.RangeOfCharacters[] thisValue = ConcretizationDevice(session.Device).CustomGlyphList;
                    {
                        foreach (Microsoft.PointOfService.RangeOfCharacters deviceRange in thisValue)
                        {
                            UnifiedPOS.LineDisplay.V1_4.RangeOfCharacters contractRange = new UnifiedPOS.LineDisplay.V1_4.RangeOfCharacters();
                            // From and To are each cast to int, keeping their numeric values: a
                            // device range whose bounds have values 224 and 229 becomes a contract
                            // range with From 224 and To 229.
                            contractRange.From = (int)deviceRange.From;
                            contractRange.To = (int)deviceRange.To;
                            // Entries are appended inside the delegate. The caller only sees Value
                            // once ExecuteOnWorkerThread has returned.
                            Value.Add(contractRange);
                        }
                    }
                });
                CustomGlyphList = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return CustomGlyphList;
        }
        /// <summary>
        /// Reads the device's brightness as a plain int, with no scaling or conversion between the
        /// device value and the contract value.
        /// </summary>
        public virtual int GetDeviceBrightness(string ConsumerID)
        {
            int DeviceBrightness = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).DeviceBrightness;
                });
                DeviceBrightness = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return DeviceBrightness;
        }
        /// <summary>
        /// Forwards the brightness with no range check. The setter does not read the value back, so
        /// GetDeviceBrightness is the way to see what the device holds afterward.
        /// </summary>
        public virtual void SetDeviceBrightness(string ConsumerID, int DeviceBrightness)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The DeviceBrightness parameter, captured by the delegate, is assigned to the
                    // device property of the same name.
                    ConcretizationDevice(session.Device).DeviceBrightness = DeviceBrightness;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reports the display's column count. SetCursorColumn does not compare against it, so
        /// callers placing text can use this value as the bound.
        /// </summary>
        public virtual int GetDeviceColumns(string ConsumerID)
        {
            int DeviceColumns = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Read on the device thread like every other property in this class.
                    Value = ConcretizationDevice(session.Device).DeviceColumns;
                });
                DeviceColumns = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return DeviceColumns;
        }
        /// <summary>
        /// Reports the device's descriptor count as an int, copied through the captured Value like
        /// the other int getters.
        /// </summary>
        public virtual int GetDeviceDescriptors(string ConsumerID)
        {
            int DeviceDescriptors = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).DeviceDescriptors;
                });
                DeviceDescriptors = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return DeviceDescriptors;
        }
        /// <summary>
        /// Reports the display's row count. It is the counterpart of GetDeviceColumns and serves as
        /// the bound for SetCursorRow, which this class does not enforce itself.
        /// </summary>
        public virtual int GetDeviceRows(string ConsumerID)
        {
            int DeviceRows = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The read happens on the device thread, and the result crosses back through
                    // the captured Value.
                    Value = ConcretizationDevice(session.Device).DeviceRows;
                });
                DeviceRows = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return DeviceRows;
        }
        /// <summary>
        /// Reports how many windows the device supports. SetCurrentWindow forwards its argument
        /// without comparing it to this count.
        /// </summary>
        public virtual int GetDeviceWindows(string ConsumerID)
        {
            int DeviceWindows = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).DeviceWindows;
                });
                DeviceWindows = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return DeviceWindows;
        }
        /// <summary>
        /// Reports the glyph height as an int, read on the device thread with no conversion.
        /// </summary>
        public virtual int GetGlyphHeight(string ConsumerID)
        {
            int GlyphHeight = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).GlyphHeight;
                });
                GlyphHeight = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return GlyphHeight;
        }
        /// <summary>
        /// Reports the glyph width. Together with GetGlyphHeight, it gives the glyph size through
        /// two separate device-thread calls.
        /// </summary>
        public virtual int GetGlyphWidth(string ConsumerID)
        {
            int GlyphWidth = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).GlyphWidth;
                });
                GlyphWidth = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return GlyphWidth;
        }
        /// <summary>
        /// Reads the InterCharacterWait setting as an int, passed through unchanged.
        /// </summary>
        public virtual int GetInterCharacterWait(string ConsumerID)
        {
            int InterCharacterWait = 0;
            try
            {
                int Value = 0;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Only the captured Value is written here; InterCharacterWait is assigned on
                    // the calling thread once the worker call returns.
                    Value = ConcretizationDevice(session.Device).InterCharacterWait;
                });
                InterCharacterWait = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return InterCharacterWait;
        }
        /// <summary>
        /// Writes InterCharacterWait with no range check. Zero or negative values reach the device
        /// property as given.
        /// </summary>
        public virtual void SetInterCharacterWait(string ConsumerID, int InterCharacterWait)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    ConcretizationDevice(session.Device).InterCharacterWait = InterCharacterWait;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the MapCharacterSet flag. The false initializer is returned only if the delegate
        /// never set Value.
        /// </summary>
        public virtual bool GetMapCharacterSet(string ConsumerID)
        {
            bool MapCharacterSet = false;
            try
            {
                bool Value = false;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    Value = ConcretizationDevice(session.Device).MapCharacterSet;
                });
                MapCharacterSet = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return MapCharacterSet;
        }
        /// <summary>
        /// Sets the MapCharacterSet flag on the device thread, with the same error translation as
        /// the other setters.
        /// </summary>
        public virtual void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet)
        {
            try
            {
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The bool parameter is captured by closure and assigned directly.
                    ConcretizationDevice(session.Device).MapCharacterSet = MapCharacterSet;
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Unlike the int getters, this one translates the device's MarqueeFormat through the
        /// Convert indexer before casting it to the contract DisplayMarqueeFormat. The method thus
        /// uses Convert for both error codes and marquee formats.
        /// </summary>
        public virtual UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat GetMarqueeFormat(string ConsumerID)
        {
            // Left unassigned on purpose: C# definite assignment accepts this because every path
            // either assigns it from Value or throws before the return.
            UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat MarqueeFormat;
            try
            {
                // Place is the value returned only if the delegate never overwrote Value; device
                // errors throw instead.
                UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat Value = UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat.Place;
                Common.ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The Convert indexer is looked up with the device's enum value, and its
                    // result is cast to the contract enum. The mapping therefore decides which
                    // contract format the client sees.
                    Value = (UnifiedPOS.LineDisplay.V1_4.DisplayMarqueeFormat)Convert[ConcretizationDevice(session.Device).MarqueeFormat];
                });
                MarqueeFormat = Value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.LineDisplay.V1_4.UposException uex = new UnifiedPOS.LineDisplay.V1_4.UposException();
                // The same Convert indexer, this time looked up with the device error code, fills
                // the fault's ErrorCode.
                uex.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uex.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uex, ex.Message);
            }
            catch (System.Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            // Reached only when no exception escaped, so the returned format always comes from the
            // device or the Place fallback.
            return MarqueeFormat;
        }
        #endregion
    }
}
