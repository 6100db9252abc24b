/*
 * Exposes the Electronic Journal device's properties as remote getter and setter operations for a
 * UnifiedPOS service, each keyed by a consumer ID. Every method first looks up that consumer's
 * session context. It then runs a lambda on the session's device thread, which passes the stored
 * device through ConcretizationDevice and reads or writes one property. Reads hand their value out
 * through a captured local, since the lambda returns nothing. Point-of-sale exceptions are logged
 * and turned into a typed UposException fault with a mapped error code; any other exception is
 * logged and rethrown unchanged.
 */
namespace TorteRo.ElectronicJournal
{
    using System;
    using Microsoft.PointOfService;
    using System.ServiceModel;
    using System.Reflection;
    using TorteRo.Common;
    using UnifiedPOS.ElectronicJournal.V1_4;
    using ErrorCode = UnifiedPOS.ElectronicJournal.V1_4.ErrorCode;
    using PowerReporting = UnifiedPOS.ElectronicJournal.V1_4.PowerReporting;

    /// <summary>
    /// ElectronicJournalServiceProviderBehaviorCore
    /// </summary>
    public partial class ElectronicJournalServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
    {
        #region "Function Define"

        /// <summary>
        /// UPOS(WSPOS): FlagWhenIdle
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.FlagWhenIdle"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.FlagWhenIdle"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetFlagWhenIdle(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetFlagWhenIdle(string ConsumerID)
        {
            // Assigned only on the success path. Both catch blocks end in a throw, so the compiler
            // treats it as definitely assigned at the return.
            bool value;
            try
            {
                // The initializer is required. C# does not count an assignment made inside a
                // lambda toward definite assignment, so reading result after the worker call needs
                // this starting value. It is also what the caller gets, false, if the lambda
                // stores nothing.
                bool result = false;
                // The session lookup sits inside the try. A PosControlException from the lookup is
                // therefore translated into a fault exactly like one raised by the device.
                var context = GetSessionContext(ConsumerID);
                // The property is read on the session's device thread, not the calling service
                // thread. ConcretizationDevice yields the type that exposes FlagWhenIdle. The
                // value goes into the captured local because the lambda given to
                // ExecuteOnWorkerThread has no return value.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).FlagWhenIdle);
                // Copies whatever the lambda stored by the time ExecuteOnWorkerThread returned.
                value = result;
            }
            catch (PosControlException paramExp)
            {
                // GetCurrentMethod is called in the catch block, not inside the lambda, so the log
                // entry names the enclosing method, here GetFlagWhenIdle.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                // Convert is indexed with the POS for .NET error code, and the entry found is cast
                // to the UnifiedPOS ErrorCode alias. The alias at the top of the file selects the
                // UnifiedPOS enum over the Microsoft.PointOfService one of the same name, since
                // both namespaces are imported.
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                // The extended code is copied without mapping, so the client receives the
                // device-specific detail exactly as the device reported it.
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                // FaultException<UposException> lets WCF send the detail object as a typed fault
                // that a client can catch by type. The original exception message becomes the
                // fault reason.
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                // This clause must come after the PosControlException clause, because C# rejects a
                // specific catch placed after a general one. It also does not catch the
                // FaultException thrown by the clause above, since an exception thrown inside one
                // catch block is never handled by a sibling catch of the same try.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                // The bare throw keeps the original stack trace. Such exceptions leave as they
                // are, not as a UposException fault.
                throw;
            }
            // Reached only when no exception escaped the try.
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): FlagWhenIdle
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.FlagWhenIdle"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.FlagWhenIdle"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="FlagWhenIdle">ElectronicJournal value</param>
        /// <example>
        /// If(GetFlagWhenIdle(ConsumerID) = true)
        /// {
        ///     SetFlagWhenIdle(ConsumerID, false);
        /// }
        /// else(GetFlagWhenIdle(ConsumerID) = false)
        /// {
        ///     SetFlagWhenIdle(ConsumerID, true);
        /// }
        /// </example>
        public virtual void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle)
        {
            // A setter returns nothing, so no captured local or definite-assignment initializer is
            // needed. The session lookup and the error handling are the same as in the getters.
            try
            {
                var context = GetSessionContext(ConsumerID);
                // The parameter has the same name as the device property. Inside the lambda,
                // FlagWhenIdle refers to the captured parameter, and the device property is
                // reached only through the ConcretizationDevice result.
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                 {
                     ConcretizationDevice(context.Device).FlagWhenIdle = FlagWhenIdle;
                 });
            }
            catch (PosControlException paramExp)
            {
                // A PosControlException from the write is reported the same way as a read failure,
                // with the same error-code mapping and the same fault type.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                // Nothing is rolled back here. If the device raised the exception partway through
                // a write, the fault only reports it.
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
        }
        
        /// <summary>
        /// UPOS(WSPOS): MediumFreeSpace
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.MediumFreeSpace"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.MediumFreeSpace"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        public virtual decimal GetMediumFreeSpace(string ConsumerID)
        {
            // Same definite-assignment pattern as the boolean getters, with a decimal result.
            decimal value;
            try
            {
                // default(decimal) is 0m, and that is the value returned if the lambda stores
                // nothing.
                decimal result = default(decimal);
                var context = GetSessionContext(ConsumerID);
                // The device value is returned as a decimal without scaling or unit conversion in
                // this method.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).MediumFreeSpace);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                // The lookup runs after the log call above. If indexing Convert throws, that
                // exception leaves the method unwrapped, though the log entry has already been
                // written.
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            // Each call reads the device afresh. This method keeps no copy between calls.
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): MediumID
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.MediumId"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.MediumID"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        public virtual string GetMediumID(string ConsumerID)
        {
            string value;
            try
            {
                // Starts as null. The device's value, null included, is passed back unchanged.
                string result = null;
                var context = GetSessionContext(ConsumerID);
                // The POS for .NET property is spelled MediumId while the service operation uses
                // MediumID. Only the names differ; the string is returned exactly as read.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).MediumId);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                // The logged method name is GetMediumID, the service-side name, not the device
                // property name.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): MediumIsAvailable
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.MediumIsAvailable"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.MediumIsAvailable"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        public virtual bool GetMediumIsAvailable(string ConsumerID)
        {
            bool value;
            try
            {
                // false is returned if the lambda stores nothing, the same as a device reporting
                // that no medium is available.
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // Read directly from the device on every call. Two calls in a row can differ if
                // the device's state changes between them.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).MediumIsAvailable);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): MediumSize
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.MediumSize"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.MediumSize"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        public virtual decimal GetMediumSize(string ConsumerID)
        {
            decimal value;
            try
            {
                // 0m is the fallback here, as with the free-space getter.
                decimal result = default(decimal);
                var context = GetSessionContext(ConsumerID);
                // The size is passed through as a decimal, with no check against the free-space
                // value.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).MediumSize);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): Station
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Station"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.Station"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetStation(ConsumerID) = WSPOS.ElectronicJournalStations.JournalStation)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual int GetStation(string ConsumerID)
        {
            int value;
            try
            {
                // The service contract carries the station as an int, so 0 is the fallback if the
                // lambda stores nothing.
                int result = 0;
                var context = GetSessionContext(ConsumerID);
                // The Microsoft.PointOfService ElectronicJournalStations value is cast straight to
                // its underlying integer, not looked up in Convert. The client therefore sees the
                // POS for .NET numbering; a member whose value is n arrives as n.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = (int)ConcretizationDevice(context.Device).Station);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                // The station getter maps errors through Convert like every other method, even
                // though the station value itself bypasses that table.
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): Station
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Station"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.Station"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="Station">ElectronicJournal value</param>
        /// <example>
        /// SetStation(ConsumerID, (int)WSPOS.ElectronicJournalStations.JournalStation);
        /// </example>
        public virtual void SetStation(string ConsumerID, int Station)
        {
            try
            {
                // Unlike CapPowerReporting, the incoming station number is not translated through
                // Convert. The caller's int must already use the POS for .NET numbering.
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // A C# cast from int to enum does not check that the value is a defined
                    // member. Any integer passed in reaches the device's Station setter, and this
                    // method adds no range check. A PosControlException the device raises for it
                    // takes the fault path below.
                    ConcretizationDevice(context.Device).Station = (Microsoft.PointOfService.ElectronicJournalStations)Station;
                });
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
        }

        /// <summary>
        /// UPOS(WSPOS): StorageEnabled
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.StorageEnabled"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.StorageEnabled"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetStorageEnabled(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetStorageEnabled(string ConsumerID)
        {
            bool value;
            try
            {
                // false is the fallback if the lambda stores nothing.
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // A plain bool is passed through with no mapping.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).StorageEnabled);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): StorageEnabled
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.StorageEnabled"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.StorageEnabled"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="StorageEnabled">ElectronicJournal value</param>
        /// <example>
        /// If(GetStorageEnabled(ConsumerID) = true)
        /// {
        ///     SetStorageEnabled(ConsumerID, false);
        /// }
        /// else(GetStorageEnabled(ConsumerID) = false)
        /// {
        ///     SetStorageEnabled(ConsumerID, true);
        /// }
        /// </example>
        public virtual void SetStorageEnabled(string ConsumerID, bool StorageEnabled)
        {
            try
            {
                // Looked up on each call, so a consumer with no session context fails here before
                // any device work is queued.
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                 {
                     // The captured parameter StorageEnabled is written to the device property of
                     // the same name on the worker thread.
                     ConcretizationDevice(context.Device).StorageEnabled = StorageEnabled;
                 });
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
        }

        /// <summary>
        /// UPOS(WSPOS): Suspended
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Suspended"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.Suspended"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetSuspended(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetSuspended(string ConsumerID)
        {
            bool value;
            try
            {
                // false is the fallback if the lambda stores nothing.
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // Suspended is only read here; no setter for it appears among these operations.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).Suspended);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): WaterMark
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Watermark"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.WaterMark"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetWaterMark(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetWaterMark(string ConsumerID)
        {
            bool value;
            try
            {
                // false is the fallback if the lambda stores nothing.
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // The service operation's name WaterMark maps to the device property Watermark;
                // only the capitalization differs.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).Watermark);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): WaterMark
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Watermark"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.WaterMark"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="WaterMark">ElectronicJournal value</param>
        /// <example>
        /// If(GetWaterMark(ConsumerID) = true)
        /// {
        ///     SetWaterMark(ConsumerID, false);
        /// }
        /// else(GetWaterMark(ConsumerID) = false)
        /// {
        ///     SetWaterMark(ConsumerID, true);
        /// }
        /// </example>
        public virtual void SetWaterMark(string ConsumerID, bool WaterMark)
        {
            try
            {
                // The session context is looked up before the write is queued, as in every other
                // setter.
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The captured parameter WaterMark is assigned to the device's Watermark
                    // property. The lambda body is a block, so nothing is returned from it.
                    ConcretizationDevice(context.Device).Watermark = WaterMark;
                });
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
        }

        /// <summary>
        /// UPOS(WSPOS): CapPowerReporting
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.CapPowerReporting"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.CapPowerReporting"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            PowerReporting value;
            try
            {
                // (PowerReporting)0 is the zero value of the UnifiedPOS PowerReporting enum. It is
                // used as the fallback whatever member, if any, has that number.
                PowerReporting result = (PowerReporting)0;
                var context = GetSessionContext(ConsumerID);
                // Unlike Station, this enum goes through the Convert table. The table is indexed
                // with the POS for .NET PowerReporting value, and the entry is cast to the
                // UnifiedPOS PowerReporting alias, so the mapping decides the result rather than a
                // shared numbering. The lookup runs inside the lambda, on the worker thread.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = (PowerReporting)Convert[ConcretizationDevice(context.Device).CapPowerReporting]);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                // The same Convert indexer serves both the power-reporting value above and this
                // error code. The cast chosen at each site picks the target enum.
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): CapStatisticsReporting
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.CapStatisticsReporting"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.CapStatisticsReporting"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetCapStatisticsReporting(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            bool value;
            try
            {
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // A capability flag, passed through as a plain bool with no mapping; false is the
                // fallback.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).CapStatisticsReporting);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): CapUpdateStatistics
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.CapUpdateStatistics"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.CapUpdateStatistics"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetCapUpdateStatistics(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            bool value;
            try
            {
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // A capability flag read the same way as CapStatisticsReporting, with false as the
                // fallback.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).CapUpdateStatistics);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): CheckHealthText
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.CheckHealthText"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.CheckHealthText"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetCheckHealthText(ConsumerID) = "Normal")
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            string value;
            try
            {
                // Starts as null. The device's text is returned unchanged, with no substitution.
                string result = null;
                var context = GetSessionContext(ConsumerID);
                // Returns the text the device currently holds. This getter does not run a health
                // check; it only reads the property.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).CheckHealthText);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): Claimed
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.Claimed"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.Claimed"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetClaimed(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetClaimed(string ConsumerID)
        {
            bool value;
            try
            {
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // Reports the device's own Claimed flag as read on the worker thread. This class
                // does not track the claim separately.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).Claimed);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }

        /// <summary>
        /// UPOS(WSPOS): DeviceEnabled
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.DeviceEnabled"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.DeviceEnabled"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetDeviceEnabled(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            bool value;
            try
            {
                // false is the fallback if the lambda stores nothing.
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // Read directly from the device, so the value reflects the latest successful
                // SetDeviceEnabled or any change the device made itself.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).DeviceEnabled);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): DeviceEnabled
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.DeviceEnabled"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.DeviceEnabled"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="DeviceEnabled">ElectronicJournal value</param>
        /// <example>
        /// If(GetDeviceEnabled(ConsumerID) = true)
        /// {
        ///     SetDeviceEnabled(ConsumerID, false);
        /// }
        /// else(GetDeviceEnabled(ConsumerID) = false)
        /// {
        ///     SetDeviceEnabled(ConsumerID, true);
        /// }
        /// </example>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                // A consumer with no session context fails here, before the write is queued.
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The captured DeviceEnabled parameter is written to the device on its worker
                    // thread. A PosControlException from enabling or disabling becomes a
                    // UposException fault below.
                    ConcretizationDevice(context.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
        }

        /// <summary>
        /// UPOS(WSPOS): FreezeEvents
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.FreezeEvents"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.FreezeEvents"/>
        /// </para>
        /// This Method is specify the ElectronicJournal value.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <returns>ElectronicJournal value</returns>
        /// <example>
        /// If(GetFreezeEvents(ConsumerID) = true)
        /// {
        ///     ...!
        /// }
        /// else
        /// {
        ///     ...?
        /// }
        /// </example>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            bool value;
            try
            {
                bool result = false;
                var context = GetSessionContext(ConsumerID);
                // Read on the worker thread like the other flags; false is the fallback.
                context.DeviceThread.ExecuteOnWorkerThread(() => result = ConcretizationDevice(context.Device).FreezeEvents);
                value = result;
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                throw;
            }
            return value;
        }
        
        /// <summary>
        /// UPOS(WSPOS): FreezeEvents
        /// <para>OPOS: 
        /// <see cref="Microsoft.PointOfService.ElectronicJournal.FreezeEvents"/>
        /// to UPOS: 
        /// <see cref="ElectronicJournal.FreezeEvents"/>
        /// </para>
        /// This Method is specify the ElectronicJournal setting.
        /// </summary>
        /// <param name="ConsumerID">ConsumerID</param>
        /// <param name="FreezeEvents">ElectronicJournal value</param>
        /// <example>
        /// If(GetFreezeEvents(ConsumerID) = true)
        /// {
        ///     SetFreezeEvents(ConsumerID, false);
        /// }
        /// else(GetFreezeEvents(ConsumerID) = false)
        /// {
        ///     SetFreezeEvents(ConsumerID, true);
        /// }
        /// </example>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                // Same setter pattern as SetDeviceEnabled: session lookup, then one property write
                // on the device thread.
                var context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The captured FreezeEvents parameter is assigned to the device property of
                    // the same name.
                    ConcretizationDevice(context.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                UposException UPOSException = new UposException();
                UPOSException.ErrorCode = (ErrorCode)Convert[paramExp.ErrorCode];
                UPOSException.ErrorCodeExtended = paramExp.ErrorCodeExtended;
                throw new FaultException<UposException>(UPOSException, paramExp.Message);
            }
            catch (Exception paramExp)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), paramExp);
                // Non-POS exceptions from either the session lookup or the write leave unchanged,
                // after being logged.
                throw;
            }
        }
        #endregion
    }
}
