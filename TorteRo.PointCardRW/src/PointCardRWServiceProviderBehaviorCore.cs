/*
 * Serves a PointCardRW device through the UnifiedPOS V1_4 PointCardRW service contract, with one
 * method per device property, each keyed by a consumer ID. Every method looks up the caller's
 * session context from that ID. It then hands the actual device access to that session's
 * DeviceThread.ExecuteOnWorkerThread as a delegate, and any value read is captured in a local that
 * is returned afterward. The session's Device is passed through ConcretizationDevice before any
 * property is touched, and enum-like values are turned into the contract's int or enum types.
 * Errors follow one pattern: a PosControlException is logged and rethrown as a FaultException
 * carrying a contract UposException, and any other exception is logged and rethrown unchanged.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ServiceModel;
using TorteRo.Common;
using UnifiedPOS.PointCardRW.V1_4;
namespace TorteRo.PointCardRW
{
    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, IDisposable
    {
        /// <summary>
        /// Device control description passed to the public constructor and stored exactly as given.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Device control version supplied at construction and kept as given.
        /// </summary>
        private UposVersion _deviceControlVersion;
        /// <summary>
        /// Second version value supplied at construction, held apart from the device control
        /// version.
        /// </summary>
        private UposVersion _wsposVersion;
        /// <summary>
        /// Private parameterless constructor, so code outside the class can only create an instance
        /// with the four configuration arguments. If it is used, the three fields stay at their
        /// default values.
        /// </summary>
        private PointCardRWServiceProviderBehaviorCore() { }
        /// <summary>
        /// The language runs the ServiceProviderBehavior base constructor first, with
        /// providerSessionTimeoutCheckPeriod. Only after that are the description and both versions
        /// stored unchanged in the fields above.
        /// </summary>
        public PointCardRWServiceProviderBehaviorCore(string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
                : base(providerSessionTimeoutCheckPeriod)
        {
            this._deviceControlDescription = deviceControlDescription;
            this._deviceControlVersion = deviceControlVersion;
            this._wsposVersion = wsposVersion;
        }
        #region Device Specific Methods
        /// <summary>
        /// Returns the device's DataCount for the session that ConsumerID names. The shape of this
        /// method is repeated by every accessor in the region: look up the session, run the device
        /// access on its device thread, return the captured value, and translate any failure into a
        /// fault.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // The explicit initialization is required because C# does not count an assignment
                // inside a lambda toward definite assignment. Without it, the return below would
                // not compile. The value 0 is replaced when the delegate runs.
                int result = default (int);
                // The session is resolved before any device access. How an unknown or expired
                // consumer ID is treated is up to GetSessionContext, and anything it throws passes
                // through the two catch blocks below.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                // The property read goes to the session's own DeviceThread rather than running on
                // the calling service thread. The result is read right after this call returns, so
                // the returned value reflects the device only if the delegate has finished by
                // then.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // ConcretizationDevice is applied to the session's Device before DataCount
                        // is read. This is the only line in the method that touches the device.
                        result = ConcretizationDevice(sessionContext.Device).DataCount;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                // The POS for .NET control exception is caught ahead of the general Exception
                // clause, because C# rejects a catch clause that a broader earlier clause would
                // make unreachable. The failure is logged against the current method before it is
                // converted.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                // Builds the contract-side error object that travels to the client as the detail
                // of the fault.
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                // The library's error code goes through the Convert lookup and is then cast to the
                // contract's ErrorCode. That lookup, not the library's raw numeric value, decides
                // which code the client sees.
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                // The extended code is copied straight across with no mapping. For example, an
                // ErrorCodeExtended of 5 on the device side reaches the client as 5.
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                // A typed FaultException<UposException> lets a WCF client catch the error with its
                // codes as structured detail. The original exception message is used as the fault
                // reason.
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and then rethrown with a bare throw, which keeps
                // its original stack trace. It is not turned into a typed UposException fault, so
                // the client receives whatever WCF produces for an untyped failure.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads DataEventEnabled from the session's device. It uses the same session lookup,
        /// device-thread dispatch and two-level exception handling as GetDataCount.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // Starts as false to satisfy definite assignment. The delegate overwrites it with
                // the device's current value.
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The boolean is passed through with no conversion, because the contract
                        // and the device property share the type.
                        result = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                // Same translation as in GetDataCount: log, map the error code through Convert,
                // copy the extended code, then throw a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The only setter in this region, so it returns nothing. The lambda captures the incoming
        /// parameter rather than writing to a result local.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                // The session is resolved before the write, so a bad consumer ID fails here
                // without touching any device.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // DataEventEnabled here is the method parameter, captured by the lambda
                        // and assigned on the device thread. If the device refuses the change with
                        // a PosControlException, the client gets a typed UposException fault.
                        ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's OutputId through the contract operation GetOutputID. Only the
        /// capitalization of the names differs, and the int value passes through unchanged.
        /// </summary>
        public virtual int GetOutputID(string ConsumerID)
        {
            try
            {
                // Starts at 0 to satisfy definite assignment before the delegate replaces it.
                int result = default (int);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).OutputId;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Capability getter for bold printing. Like every bool capability getter below, it copies
        /// the device property straight through with no mapping.
        /// </summary>
        public virtual bool GetCapBold(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // Read on the device thread like every other property, even though it is a
                        // capability rather than changing state.
                        result = ConcretizationDevice(sessionContext.Device).CapBold;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reports whether the device has a card entrance sensor, passed through as a bool.
        /// </summary>
        public virtual bool GetCapCardEntranceSensor(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapCardEntranceSensor;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Unlike the bool capability getters, this one casts the device's CapCharacterSet to int.
        /// The client receives the underlying numeric value rather than a named member.
        /// </summary>
        public virtual int GetCapCharacterSet(string ConsumerID)
        {
            try
            {
                int result = default (int);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The explicit (int) cast is a plain numeric conversion with no Convert
                        // lookup, so any value the device reports, including one the contract does
                        // not name, reaches the client unchanged.
                        result = (int)ConcretizationDevice(sessionContext.Device).CapCharacterSet;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Card-cleaning capability, returned as the device reports it.
        /// </summary>
        public virtual bool GetCapCleanCard(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapCleanCard;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Clear-print capability, same flow as the other bool capability getters.
        /// </summary>
        public virtual bool GetCapClearPrint(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapClearPrint;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Double-height print capability, passed through without conversion.
        /// </summary>
        public virtual bool GetCapDHigh(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapDHigh;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Double-width print capability, passed through without conversion.
        /// </summary>
        public virtual bool GetCapDWide(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapDWide;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Combined double-width and double-height capability, reported separately from the two
        /// single capabilities above.
        /// </summary>
        public virtual bool GetCapDWideDHigh(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapDWideDHigh;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Italic print capability, same dispatch and fault translation as the others.
        /// </summary>
        public virtual bool GetCapItalic(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapItalic;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Capability to print rotated left by 90 degrees, copied directly from the device.
        /// </summary>
        public virtual bool GetCapLeft90(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapLeft90;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Character-set mapping capability, passed through as a bool.
        /// </summary>
        public virtual bool GetCapMapCharacterSet(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapMapCharacterSet;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// General print capability. The finer print capabilities in this region are queried
        /// separately and are not derived from this value.
        /// </summary>
        public virtual bool GetCapPrint(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapPrint;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Print-mode capability, read on the device thread and returned unchanged.
        /// </summary>
        public virtual bool GetCapPrintMode(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapPrintMode;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Capability to print rotated right by 90 degrees, copied directly from the device.
        /// </summary>
        public virtual bool GetCapRight90(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapRight90;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Capability to print rotated by 180 degrees, copied directly from the device.
        /// </summary>
        public virtual bool GetCapRotate180(string ConsumerID)
        {
            try
            {
                bool result = default (bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        result = ConcretizationDevice(sessionContext.Device).CapRotate180;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's CapTracksToRead as an int. Like GetCapCharacterSet, it uses a
        /// direct numeric cast rather than the Convert lookup.
        /// </summary>
        public virtual int GetCapTracksToRead(string ConsumerID)
        {
            try
            {
                int result = default (int);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The cast keeps the device value's numeric form. If the device reports
                        // several tracks combined into one value, the client receives that
                        // combined number as is.
                        result = (int)ConcretizationDevice(sessionContext.Device).CapTracksToRead;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Counterpart of GetCapTracksToRead for writable tracks, with the same direct int cast.
        /// </summary>
        public virtual int GetCapTracksToWrite(string ConsumerID)
        {
            try
            {
                int result = default (int);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // Plain numeric cast again. No lookup or validation is done on the value
                        // before it is returned.
                        result = (int)ConcretizationDevice(sessionContext.Device).CapTracksToWrite;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The only getter here whose value goes through the Convert lookup, the same route the
        /// catch blocks use for error codes. It then casts the result to the contract's
        /// PointCardState.
        /// </summary>
        public virtual UnifiedPOS.PointCardRW.V1_4.PointCardState GetCardState(string ConsumerID)
        {
            try
            {
                // Defaults to the enum's zero value for definite assignment. That value is
                // returned only if the delegate has not assigned one.
                UnifiedPOS.PointCardRW.V1_4.PointCardState result = default (UnifiedPOS.PointCardRW.V1_4.PointCardState);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // The device's CardState is used as the key into Convert, and the
                        // looked-up object is cast to PointCardState. The cast fails with an
                        // exception if the lookup yields something of another type, and the
                        // general catch clause then logs and rethrows that exception.
                        result = (UnifiedPOS.PointCardRW.V1_4.PointCardState)Convert[ConcretizationDevice(sessionContext.Device).CardState];
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the currently selected CharacterSet. It is already an int on the device, so
        /// unlike GetCapCharacterSet it needs no cast.
        /// </summary>
        public virtual int GetCharacterSet(string ConsumerID)
        {
            try
            {
                int result = default (int);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () =>
                    {
                        // Read on the device thread like the capability getters.
                        result = ConcretizationDevice(sessionContext.Device).CharacterSet;
                    });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException pce)
            {
                // Same PosControlException handling as in every method above: log, map the error
                // code, copy the extended code, throw a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.PointCardRW.V1_4.UposException ue = new UnifiedPOS.PointCardRW.V1_4.UposException();
                ue.@ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)Convert[pce.ErrorCode];
                ue.@ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PointCardRW.V1_4.UposException>(ue, pce.Message);
            }
            catch (Exception ex)
            {
                // Non-control exceptions end the region the same way as in every other method:
                // they are logged and rethrown with their original stack trace.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
    }
}
