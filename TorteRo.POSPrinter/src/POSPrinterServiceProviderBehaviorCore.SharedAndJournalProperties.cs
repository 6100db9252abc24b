/*
 * Exposes the printer's shared status and mapping properties and its journal-station settings
 * through the UnifiedPOS V1_4 POSPrinter service contract, forwarding each get or set to a
 * Microsoft.PointOfService printer device. Each method looks up the caller's session from
 * ConsumerID and runs the device access inside a lambda passed to that session's
 * DeviceThread.ExecuteOnWorkerThread. Getters read back a local that the lambda captured. Enum
 * values cross between the contract's enums and the library's enums through the Convert indexer,
 * in both directions; ints, bools and strings pass unchanged. A PosControlException is logged and
 * turned into a FaultException<UposException> that carries the mapped error code, the extended
 * code and the message, while any other exception is logged and rethrown as it is.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using UnifiedPOS.POSPrinter.V1_4;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
        #region Support for Properties (Property of the POSPrinter)

        /// <summary>
        /// Reads the device's error level and returns it as the contract's PrinterErrorLevel. The
        /// same session lookup, worker-thread call and two-stage catch are repeated in every getter
        /// and setter below.
        /// </summary>
        public virtual PrinterErrorLevel GetErrorLevel(string ConsumerID)
        {
            // default(PrinterErrorLevel) is the enum's zero value. It is returned only if the
            // lambda never ran its assignment, because an exception from the device leaves through
            // a catch block instead.
            PrinterErrorLevel result = default(PrinterErrorLevel);
            try
            {
                // GetSessionContext sits inside the try, so a PosControlException raised while
                // resolving ConsumerID becomes a fault in the same way as a device error.
                ISessionContext session = GetSessionContext(ConsumerID);
                // The device is touched only inside this lambda, so each read and write goes
                // through the session's worker thread. Returning result afterwards relies on
                // ExecuteOnWorkerThread having run the lambda before it returns.
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Convert maps the library's error-level value to the contract's value, and
                    // the explicit cast turns the indexer's result into PrinterErrorLevel.
                    result = (PrinterErrorLevel) Convert[ConcretizationDevice(session.Device).ErrorLevel]; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // GetCurrentMethod names GetErrorLevel here, not the lambda, because the catch
                // runs in the outer method. MethodInfo.GetCurrentMethod and the MethodBase form in
                // the next catch are the same inherited static call.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                // The fault detail is built fresh from the library exception, so the client
                // receives the contract's UposException type and not the library's exception type.
                UposException ex = new UposException();
                // The library error code goes through the same Convert indexer used for property
                // values and is then cast to the contract's ErrorCode.
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                // The extended code is copied unchanged, so a device-specific detail value reaches
                // the client exactly as the device reported it.
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                // The typed fault carries the original message as its reason, so a WCF client can
                // catch FaultException<UposException> and read Detail. This constructor attaches
                // no inner exception.
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                // Failures of any type other than PosControlException are only logged here, with
                // no translation.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees the real failure type instead of a UposException fault.
                throw;
            }
            // Reached only when nothing was thrown, so result holds the converted device value.
            return result;
        }

        /// <summary>
        /// Returns the device's error station after mapping it through Convert to the contract's
        /// PrinterStation.
        /// </summary>
        public virtual PrinterStation GetErrorStation(string ConsumerID)
        {
            // As in GetErrorLevel, this zero-valued default survives only if the assignment in the
            // lambda does not run.
            PrinterStation result = default(PrinterStation);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = (PrinterStation) Convert[ConcretizationDevice(session.Device).ErrorStation]; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// No Convert mapping is involved here, so the device's error string is returned as read.
        /// </summary>
        public virtual string GetErrorString(string ConsumerID)
        {
            string result = default(string);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A null error string from the device is returned to the client as null.
                    result = ConcretizationDevice(session.Device).ErrorString; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Copies the device's typeface entries into a new contract-typed FontTypefaceList, so the
        /// reply has the contract's list type and not the device's collection.
        /// </summary>
        public virtual FontTypefaceList GetFontTypefaceList(string ConsumerID)
        {
            // The list is created before the try, so a normal return never yields null. A device
            // that reports no typefaces produces an empty list.
            FontTypefaceList result = new FontTypefaceList();
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // AddRange appends to the list captured from the outer method. The lambda
                    // never replaces result, so the reference returned below is the one created
                    // above.
                    result.AddRange(ConcretizationDevice(session.Device).FontTypefaceList); 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// FlagWhenIdle is a plain bool and needs no mapping. A false reply can come from the
        /// device or from default(bool).
        /// </summary>
        public virtual bool GetFlagWhenIdle(string ConsumerID)
        {
            bool result = default(bool);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).FlagWhenIdle; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Setters return nothing, so the only sign that the device rejected a value is the fault
        /// or exception thrown from the catch blocks.
        /// </summary>
        public virtual void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // On the right-hand side, the unqualified FlagWhenIdle is the method's
                    // parameter captured by the lambda, not the device property on the left, so
                    // the client's argument is what gets stored.
                    ConcretizationDevice(session.Device).FlagWhenIdle = FlagWhenIdle;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's MapCharacterSet flag unchanged.
        /// </summary>
        public virtual bool GetMapCharacterSet(string ConsumerID)
        {
            bool result = default(bool);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).MapCharacterSet; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Writes the client's MapCharacterSet flag to the device. The parameter shadows nothing
        /// here, because the device property is reached through member access.
        /// </summary>
        public virtual void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The value is assigned on the worker thread, and any PosControlException the
                    // device raises for it leaves through the first catch as a fault.
                    ConcretizationDevice(session.Device).MapCharacterSet = MapCharacterSet;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's map mode and maps it through Convert to the contract's MapMode.
        /// </summary>
        public virtual MapMode GetMapMode(string ConsumerID)
        {
            MapMode result = default(MapMode);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The cast targets the contract's MapMode, because only the contract namespace
                    // is imported and the library enum is not in scope by its short name.
                    result = (MapMode) Convert[ConcretizationDevice(session.Device).MapMode]; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Inside this method the parameter is named MapMode, the same as the contract enum type,
        /// so unqualified MapMode in the body refers to the argument value.
        /// </summary>
        public virtual void SetMapMode(string ConsumerID, MapMode MapMode)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Convert maps the contract value to the library enum, which is written out in
                    // full because only the contract namespace is imported and the short name here
                    // denotes the parameter.
                    ConcretizationDevice(session.Device).MapMode = (Microsoft.PointOfService.MapMode) Convert[MapMode];
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's RotateSpecial setting and maps it to the contract's Rotation, which
        /// is spelled out in full in the signature.
        /// </summary>
        public virtual UnifiedPOS.POSPrinter.V1_4.Rotation GetRotateSpecial(string ConsumerID)
        {
            // The fallback is Normal rather than default(Rotation), so an unassigned
            // result still names a defined rotation.
            UnifiedPOS.POSPrinter.V1_4.Rotation result = Rotation.Normal;
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Convert translates the library's rotation value into the contract's value.
                    // The explicit cast gives the indexer's result the contract type before it
                    // replaces the Normal fallback.
                    result = (UnifiedPOS.POSPrinter.V1_4.Rotation) Convert[ConcretizationDevice(session.Device).RotateSpecial]; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Writes the client's rotation to the device after mapping the contract enum to the
        /// library's Rotation.
        /// </summary>
        public virtual void SetRotateSpecial(string ConsumerID, UnifiedPOS.POSPrinter.V1_4.Rotation RotateSpecial)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The library enum is fully qualified because the short name Rotation resolves
                    // to the contract's type through the using directive.
                    ConcretizationDevice(session.Device).RotateSpecial = (Microsoft.PointOfService.Rotation) Convert[RotateSpecial];
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Journal-station properties below are plain ints and bools, so no Convert mapping occurs
        /// in either direction.
        /// </summary>
        public virtual int GetJrnLineChars(string ConsumerID)
        {
            int result = 0;
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The device count passes straight through.
                    result = ConcretizationDevice(session.Device).JrnLineChars; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// No range check is made here, so a line-character count the device rejects comes back to
        /// the client as the fault built in the first catch.
        /// </summary>
        public virtual void SetJrnLineChars(string ConsumerID, int JrnLineChars)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The captured parameter is assigned on the worker thread, like every other
                    // device write in this file.
                    ConcretizationDevice(session.Device).JrnLineChars = JrnLineChars;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the journal's supported line-character counts, copied into a new contract-typed
        /// LineCharsList.
        /// </summary>
        public virtual LineCharsList GetJrnLineCharsList(string ConsumerID)
        {
            // Created before the try, so the reply is an empty list when the device reports no
            // entries, and never null on a normal return.
            LineCharsList result = new LineCharsList();
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // AddRange fills the captured list on the worker thread. The outer method
                    // returns that same list once the call comes back.
                    result.AddRange(ConcretizationDevice(session.Device).JrnLineCharsList); 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads the journal line height unchanged. The zero initial value is returned only if the
        /// assignment in the lambda does not run.
        /// </summary>
        public virtual int GetJrnLineHeight(string ConsumerID)
        {
            int result = 0;
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).JrnLineHeight; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards the requested journal line height unchanged, and any device rejection is
        /// translated by the catch blocks.
        /// </summary>
        public virtual void SetJrnLineHeight(string ConsumerID, int JrnLineHeight)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(session.Device).JrnLineHeight = JrnLineHeight;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the journal line spacing unchanged from the device.
        /// </summary>
        public virtual int GetJrnLineSpacing(string ConsumerID)
        {
            int result = 0;
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).JrnLineSpacing; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards the requested journal line spacing unchanged, and the device's own validation
        /// decides whether it is accepted.
        /// </summary>
        public virtual void SetJrnLineSpacing(string ConsumerID, int JrnLineSpacing)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(session.Device).JrnLineSpacing = JrnLineSpacing;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the journal line width unchanged. Zero is returned only if the lambda's assignment
        /// does not run.
        /// </summary>
        public virtual int GetJrnLineWidth(string ConsumerID)
        {
            int result = 0;
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).JrnLineWidth; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads the journal letter-quality flag unchanged from the device.
        /// </summary>
        public virtual bool GetJrnLetterQuality(string ConsumerID)
        {
            bool result = default(bool);
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(session.Device).JrnLetterQuality; 
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards the client's letter-quality flag to the journal, with the same session lookup
        /// and fault translation as the other setters.
        /// </summary>
        public virtual void SetJrnLetterQuality(string ConsumerID, bool JrnLetterQuality)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The right-hand JrnLetterQuality is the captured parameter, and the left-hand
                    // one is the device property reached through member access.
                    ConcretizationDevice(session.Device).JrnLetterQuality = JrnLetterQuality;
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ex = new UposException();
                ex.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(ex, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Support for Properties (Property of the POSPrinter)
    }
}
