/*
 * Exposes a POS for .NET motion sensor as a WCF service in which each caller works through its own
 * ConsumerID session. Most operations look up the caller's session context, run the device call as
 * a closure on that session's DeviceThread, and turn a PosControlException into a FaultException
 * that carries a UnifiedPOS error code taken from the two-way Convert table. OpenSession creates
 * the context first, with a duplex event channel when an endpoint address is given, and OpenDevice
 * then binds a device to it; CloseDevice and CloseSession tear both down again. Device events
 * reach the Service*Event handlers, which either push each event to the consumer's channel or park
 * it for PollForUPOSEvent and wait for SetEventResponse or a timeout.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using Microsoft.PointOfService;
using UnifiedPOS.MotionSensor.V1_4;
using UnifiedPOS.MotionSensorEvents.V1_4;
using TorteRo.Common;

namespace TorteRo.MotionSensor
{
/// <summary>
/// Implements the UnifiedPOS V1_4 MotionSensor contract on top of ServiceProviderBehavior, whose
/// base calls provide the session table, logging and worker-thread plumbing used throughout. The
/// public operations are virtual or overrides, so a derived provider can replace single operations.
/// Per-session state lives in ISessionContext objects. The only instance fields are the three
/// values fixed by the constructor.
/// </summary>
public class MotionSensorServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.MotionSensor.V1_4.MotionSensor, IDisposable
{
#region Constructor

    /// <summary>
    /// Two-way map between POS for .NET enums and the UnifiedPOS V1_4 enums with the same member
    /// names. Keys are boxed Enum values, and boxed enum equality compares the enum type as well as
    /// the number, so Microsoft PowerState.Online and UnifiedPOS PowerState.Online are separate
    /// keys. The type of the value passed in therefore picks the direction of a lookup. A value
    /// with no entry makes the indexer throw KeyNotFoundException. Listing the same key twice would
    /// make type initialization fail with an ArgumentException from Dictionary.Add.
    /// </summary>
    private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>()
    {
        { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.MotionSensor.V1_4.PowerReporting.Advanced },
        { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.MotionSensor.V1_4.PowerReporting.None },
        { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.MotionSensor.V1_4.PowerReporting.Standard },
        { UnifiedPOS.MotionSensor.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
        { UnifiedPOS.MotionSensor.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
        { UnifiedPOS.MotionSensor.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
        { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.MotionSensor.V1_4.PowerNotification.Disabled },
        { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.MotionSensor.V1_4.PowerNotification.Enabled },
        { UnifiedPOS.MotionSensor.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
        { UnifiedPOS.MotionSensor.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },
        { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.MotionSensor.V1_4.PowerState.Off },
        { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.MotionSensor.V1_4.PowerState.Offline },
        { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.MotionSensor.V1_4.PowerState.OffOffline },
        { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.MotionSensor.V1_4.PowerState.Online },
        { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.MotionSensor.V1_4.PowerState.Unknown },
        { UnifiedPOS.MotionSensor.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
        { UnifiedPOS.MotionSensor.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
        { UnifiedPOS.MotionSensor.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
        { UnifiedPOS.MotionSensor.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
        { UnifiedPOS.MotionSensor.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },
        { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.MotionSensor.V1_4.ControlState.Busy },
        { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.MotionSensor.V1_4.ControlState.Closed },
        { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.MotionSensor.V1_4.ControlState.Error },
        { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.MotionSensor.V1_4.ControlState.Idle },
        { UnifiedPOS.MotionSensor.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
        { UnifiedPOS.MotionSensor.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
        { UnifiedPOS.MotionSensor.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
        { UnifiedPOS.MotionSensor.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },
        { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.External },
        { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.Interactive },
        { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.Internal },
        { UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
        { UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
        { UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
        { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Same },
        { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Older },
        { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Different },
        { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Newer },
        { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Unknown },
        { UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
        { UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
        { UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
        { UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
        { UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },
        { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Busy },
        { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Claimed },
        { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Closed },
        { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Deprecated },
        { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Disabled },
        { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Exists },
        { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Extended },
        { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Failure },
        { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal },
        { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoExist },
        { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoHardware },
        { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoService },
        { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.MotionSensor.V1_4.ErrorCode.NotClaimed },
        { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Offline },
        { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.MotionSensor.V1_4.ErrorCode.Timeout },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
        { UnifiedPOS.MotionSensor.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout } };

    /// <summary>
    /// Protected static map open to derived classes; it is declared with no entries, so any lookup
    /// against it as declared throws KeyNotFoundException.
    /// </summary>
    static protected Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>()
     {
     };

    /// <summary>
    /// Set only in the public constructor and returned unchanged by GetDeviceControlDescription
    /// without any device access.
    /// </summary>
    private string _deviceControlDescription;
    /// <summary>
    /// Handed back by GetDeviceControlVersion as given at construction; the device is never asked.
    /// </summary>
    private UnifiedPOS.MotionSensor.V1_4.UposVersion _deviceControlVersion;
    /// <summary>
    /// Returned by GetWSPOSVersion, the one getter that needs neither a session nor a device.
    /// </summary>
    private UnifiedPOS.MotionSensor.V1_4.UposVersion _wsposVersion;

    /// <summary>
    /// This constructor must not be called.
    /// </summary>
    private MotionSensorServiceProviderBehaviorCore()
    {
        // NOP
    }

    /// <summary>
    /// The only usable constructor, since the parameterless one is private.
    /// providerSessionTimeoutCheckPeriod goes to the base class unchanged. The other three values
    /// are stored for the getters that answer without the device.
    /// </summary>
    public MotionSensorServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.MotionSensor.V1_4.UposVersion deviceControlVersion, UnifiedPOS.MotionSensor.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
        : base(providerSessionTimeoutCheckPeriod)
    {
        this._deviceControlDescription = deviceControlDescription;
        this._deviceControlVersion = deviceControlVersion;
        this._wsposVersion = wsposVersion;
    }
#endregion

#region MotionSensor methods

    /// <summary>
    /// Device has passed by.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetMotion(string ConsumerID)
    {
        // Pattern shared by the device getters below: look up the session, read the property
        // inside a closure on the session's DeviceThread, and return the captured local. The local
        // is read right after ExecuteOnWorkerThread returns, so the code relies on the delegate
        // having finished by then. False is only the starting value.
        try {
            bool resultValue = false;
            // The session lookup runs on the calling thread before any device work is queued, so
            // anything it throws surfaces before the worker is involved.
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // ConcretizationDevice turns a null Device, such as before OpenDevice or after
                    // CloseDevice, into a Closed fault. That fault is a FaultException rather than
                    // a PosControlException, so it takes the second catch below.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).Motion;
                }));
            // Captured by the closure above; the value returned is whatever the worker delegate
            // last assigned.
            return resultValue;
        }
        catch (PosControlException e) {
            // Translation shared by most operations: log the exception, map the POS for .NET
            // ErrorCode to the UnifiedPOS one through Convert, keep ErrorCodeExtended unchanged
            // and raise a typed WCF fault with the device's message. The FaultException thrown
            // from this catch leaves the method directly; the catch(Exception) of the same try
            // does not see it.
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            // The unboxing cast needs the stored value to be exactly a UnifiedPOS ErrorCode, which
            // Convert supplies for each Microsoft ErrorCode key it lists. A code absent from the
            // table raises KeyNotFoundException here.
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            // Everything else, including the Closed fault from ConcretizationDevice and faults
            // thrown by the session lookup, is logged and rethrown with a bare throw, so its type
            // and stack trace reach the caller unchanged.
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Timeout. Specifies the time in milliseconds after which WaitForMotion will terminate if nothing occurs.
    /// A value of 0 indicates no time-out as does the IntPtr.Maximum(&amp;FF&amp;FFFFFFh).
    /// </summary>
    /// <returns>System.Int32</returns>
    public virtual int GetTimeout(string ConsumerID)
    {
        try {
            int resultValue = 0;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // The device value is returned as is, with no range check and no unit
                    // conversion in this layer.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).Timeout;
                }));
            // Zero is only the starting value; a device error skips this return and goes to the
            // catch blocks.
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Timeout. Specifies the time in milliseconds after which WaitForMotion will terminate if nothing occurs.
    /// A value of 0 indicates no time-out as does the IntPtr.Maximum(&amp;FF&amp;FFFFFFh).
    /// </summary>
    public virtual void SetTimeout(string ConsumerID, int Timeout)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // The parameter is captured by the closure and written on the worker thread.
                    // Validation is left to the device, and any PosControlException it raises is
                    // mapped by the catch below.
                    this.ConcretizationDevice(sessionContext.Device).Timeout = Timeout;
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

#endregion

#region Common methods

    /// <summary>
    /// Returns PowerReporting. Indicates whether the device supports reporting of detailed
    /// power failure conditions.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.PowerReporting</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
    {
        try {
            // The None starting value is only a placeholder, because the value is always
            // overwritten when the worker call succeeds.
            UnifiedPOS.MotionSensor.V1_4.PowerReporting resultValue = UnifiedPOS.MotionSensor.V1_4.PowerReporting.None;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // The device's Microsoft PowerReporting value is the Convert key, and the cast
                    // unboxes the UnifiedPOS member of the same name; for example, Standard
                    // becomes UnifiedPOS PowerReporting.Standard.
                    resultValue = (UnifiedPOS.MotionSensor.V1_4.PowerReporting)Convert[this.ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns CapStatisticsReporting. Indicates whether the device supports statistics reporting.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetCapStatisticsReporting(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Plain boolean passthrough: the contract also uses System.Boolean, so no
                    // Convert entry is involved.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns CapUpdateStatistics. Specifies whether individual statistics can be updated
    /// using the UpdateStatistics method.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetCapUpdateStatistics(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Read on the session's worker thread like the other capabilities.
                    // UpdateStatistics below does not test this flag before calling the device.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns CheckHealthText. Contains the device's response to the most recent CheckHealth
    /// operation.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetCheckHealthText(string ConsumerID)
    {
        try {
            string resultValue = null;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Returned unchanged, null included: resultValue starts as null and takes
                    // whatever string the device reports, typically after a CheckHealth call on
                    // the same session.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).CheckHealthText;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// True if the device is claimed, otherwise False.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetClaimed(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // The claim state of this session's device object.
                    // GetEncryptedClaimedConsumerID reads the same property across every session
                    // to find the claimant.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).Claimed;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Indicates whether top-level operational capabilities are enabled.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetDeviceEnabled(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Reports the device object's own flag; this layer keeps no copy of the
                    // enabled state.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Indicates whether top-level operational capabilities are enabled.
    /// </summary>
    public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Enabling is left to the device object. This layer does not check that Claim
                    // was called first, so the device's own rules decide, and a refusal comes back
                    // through the PosControlException catch.
                    this.ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Freezes events and data.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetFreezeEvents(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Release and DisposeDevice also set this property while they wait for
                    // handlers, and Release restores the earlier value afterwards.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).FreezeEvents;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Freezes events and data.
    /// </summary>
    public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // A value set here survives a Release, because Release saves FreezeEvents
                    // before forcing it to true and writes the saved value back in its finally
                    // block.
                    this.ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns PowerNotify. Indicates whether reporting of device power failures to the
    /// application is enabled.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.PowerNotification</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
    {
        try {
            UnifiedPOS.MotionSensor.V1_4.PowerNotification resultValue = UnifiedPOS.MotionSensor.V1_4.PowerNotification.Disabled;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Microsoft PowerNotification is the lookup key, and Convert yields the
                    // UnifiedPOS Enabled or Disabled member of the same name.
                    resultValue = (UnifiedPOS.MotionSensor.V1_4.PowerNotification)Convert[this.ConcretizationDevice(sessionContext.Device).PowerNotify];
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns PowerNotify. Indicates whether reporting of device power failures to the
    /// application is enabled.
    /// </summary>
    public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.PowerNotification PowerNotify)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Conversion runs the other way here: the UnifiedPOS value is the key, and the
                    // cast unboxes the Microsoft PowerNotification stored for it; for example,
                    // UnifiedPOS Enabled becomes Microsoft Enabled before it is assigned on the
                    // worker.
                    this.ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns PowerState. This value indicates the current power source and status of the
    /// device.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.PowerState</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.PowerState GetPowerState(string ConsumerID)
    {
        try {
            // Unknown is only the starting value. Convert pairs Off, Offline, OffOffline, Online
            // and Unknown in both directions, so each device state listed there maps to its
            // UnifiedPOS twin.
            UnifiedPOS.MotionSensor.V1_4.PowerState resultValue = UnifiedPOS.MotionSensor.V1_4.PowerState.Unknown;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    resultValue = (UnifiedPOS.MotionSensor.V1_4.PowerState)Convert[this.ConcretizationDevice(sessionContext.Device).PowerState];
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns State. The current operational state of the Control object.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.ControlState</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.ControlState GetState(string ConsumerID)
    {
        try {
            UnifiedPOS.MotionSensor.V1_4.ControlState resultValue = UnifiedPOS.MotionSensor.V1_4.ControlState.Closed;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // With no device open, the caller gets the Closed fault from
                    // ConcretizationDevice rather than a Closed state. Convert pairs Busy, Closed,
                    // Error and Idle for an open device.
                    resultValue = (UnifiedPOS.MotionSensor.V1_4.ControlState)Convert[this.ConcretizationDevice(sessionContext.Device).State];
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

#endregion

#region Firmware methods

    /// <summary>
    /// Returns CapCompareFirmwareVersion. Indicates whether the
    /// CompareFirmwareVersion method is supported by the Control.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // CompareFirmwareVersion below does not consult this flag, so a caller that
                    // cares checks it first.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns CapUpdateFirmware. Indicates whether the UpdateFirmware method is supported
    /// by the device.
    /// </summary>
    /// <returns>System.Boolean</returns>
    public virtual bool GetCapUpdateFirmware(string ConsumerID)
    {
        try {
            bool resultValue = false;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // UpdateFirmware below also goes straight to the device without testing this
                    // capability.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

#endregion

#region PreTemporaryJPOSProperty

    /// <summary>
    /// Property for the Device Control Description.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetDeviceControlDescription(string ConsumerID)
    {
        // The returned context is discarded, but the session lookup still runs, and anything it
        // throws escapes before the stored description is returned. There is no try/catch, so
        // nothing is logged or translated here.
        this.GetSessionContext(ConsumerID);

        return this._deviceControlDescription;
    }

    /// <summary>
    /// Property for the Device version.
    /// </summary>
    /// <returns>Major, Minor = Device control release version, Build 0->Conforms to the standard.
    /// 1000000->Conforms to OPOS,JavaPOS 1000000+XXXXXX->Manufacturer of coherent.
    /// XXXXXX - 000000-999999 Last 6 digits of publishing year.</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
    {
        // Same shape as GetDeviceControlDescription: a session lookup for its effect, then the
        // constructor value, with no device access and no exception translation.
        this.GetSessionContext(ConsumerID);

        return this._deviceControlVersion;
    }

    /// <summary>
    /// Get PoS.Device control's Description.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetDeviceServiceDescription(string ConsumerID)
    {
        try {
            string resultValue = null;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // This is the service object's description reported by the device, unlike
                    // GetDeviceControlDescription, which returns the constructor value.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Get PoS.Device control's version.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.UposVersion</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
    {
        try {
            System.Version v = new System.Version(0, 0, 0);
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    v = this.ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                }));
            // System.Version leaves Build at -1 when only two parts are set, so a service object
            // version of 1.14 reaches the consumer as Major 1, Minor 14 and Build -1. Revision is
            // not carried over.
            return new UnifiedPOS.MotionSensor.V1_4.UposVersion()
            {
                 Build = v.Build, Major = v.Major, Minor = v.Minor
            };
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Gets a text description for the device.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetPhysicalDeviceDescription(string ConsumerID)
    {
        try {
            string resultValue = null;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Read from the device object each time; nothing is cached between calls.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).DeviceDescription;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Gets a device name.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetPhysicalDeviceName(string ConsumerID)
    {
        try {
            string resultValue = null;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Comes from the device object, not from the DeviceName in the session context
                    // that OpenDevice used to find it.
                    resultValue = this.ConcretizationDevice(sessionContext.Device).DeviceName;
                }));
            return resultValue;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }
#endregion // PreTemporaryJPOSProperty

#region PreTemporaryJPOSMethod

    /// <summary>
    /// Produce the ConsumerID of claimed session.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string GetEncryptedClaimedConsumerID()
    {
        try {
            // Scans every session for the one whose device reports Claimed, then returns that
            // ConsumerID passed through EncryptConsumerID, or null when none is claimed. Unlike
            // the other operations, it takes no ConsumerID and works across sessions.
            var ids = base.GetAllSessionIDs();
            string claimedConsumerID = null;
            bool restartEnumeration;
            // Holds IDs whose check threw InvalidOperationException. Later passes skip them, so
            // each restart excludes one more ID, and the do-while ends on the first pass that does
            // not restart.
            var failedIDs = new HashSet<string>();

            do {
                restartEnumeration = false;
                foreach (var id in ids) {
                    if (failedIDs.Contains(id)) continue;
                    try {
                        // The first claimed ID wins. The test sits at the top of the next
                        // iteration, so for IDs A, B and C with B claimed, the loop breaks on
                        // reaching C and C is never checked.
                        if (claimedConsumerID != null) {
                            break;
                        }

                        // A lookup or device check that throws KeyNotFoundException,
                        // PosControlException or the UnifiedPOS fault is swallowed, and the scan
                        // moves on to the next ID. No single session can make the whole call fail
                        // that way.
                        ISessionContext sessionContext = this.GetSessionContext(id);
                        // Each session's Claimed flag is read on that session's own worker thread,
                        // one session after another.
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                            () => {
                                if (this.ConcretizationDevice(sessionContext.Device).Claimed) {
                                    claimedConsumerID = id;
                                }
                            }));
                    }
                    catch (KeyNotFoundException) {
                        // NOP
                    }
                    catch (InvalidOperationException) {
                        // The session list has changed; enumerate it again.
                        failedIDs.Add(id);
                        // Trace: with IDs A, B and C, where checking B throws
                        // InvalidOperationException, failedIDs becomes {B} and the pass stops. The
                        // next pass checks A again, skips B and goes on to C.
                        restartEnumeration = true;
                        break;
                    }
                    catch (PosControlException) {
                        // NOP
                    }
                    catch (FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>) {
                        // NOP
                    }
                }
            } while (restartEnumeration);

            if (claimedConsumerID != null) {
                // Only the claimed ID is returned, and only in encrypted form; the plain
                // ConsumerID never leaves this method.
                return this.EncryptConsumerID(claimedConsumerID);
            }
            else {
                return null;
            }
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }
#endregion // PreTemporaryJPOSMethod

#region Normal method

    /// <summary>
    /// Allocate the session resource, and it is linked with consumer.
    /// </summary>
    public virtual void OpenSession(string ConsumerID, string EndpointAddress)
    {
        try {
            // Stays null when EndpointAddress is null. Every later method tests that null port to
            // choose polling over push, and PollForUPOSEvent and SetEventResponse refuse to work
            // while a port is set.
            UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent consumerEventPort = null;
            if (EndpointAddress != null) {
                // Event notification right with Duplex,
                // If omitted indicates Simplex (Provider poling right).
                ChannelFactory<UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent> factory =
                                new ChannelFactory<UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent>(
                                    "MotionSensorEventPort", new EndpointAddress(EndpointAddress));
                // The channel uses the client endpoint configuration named MotionSensorEventPort,
                // with the address replaced by the caller's value. That named endpoint must exist
                // in the configuration, or the ChannelFactory constructor throws.
                consumerEventPort = factory.CreateChannel();
            }

            // The five Service*Event handlers are attached here, before AddSession.
            // CloseSessionResources later hands handlers back to CloseSessionBase for detaching.
            ISessionContext sessionContext = this.CreateSessionContext(ConsumerID, consumerEventPort);
            sessionContext.ServiceDirectIOEvent += this.SessionContext_ServiceDirectIOEvent;
            sessionContext.ServiceDataEvent += this.SessionContext_ServiceDataEvent;
            sessionContext.ServiceErrorEvent += this.SessionContext_ServiceErrorEvent;
            sessionContext.ServiceOutputCompleteEvent += this.SessionContext_ServiceOutputCompleteEvent;
            sessionContext.ServiceStatusUpdateEvent += this.SessionContext_ServiceStatusUpdateEvent;

            // Relies on running inside a WCF operation, where OperationContext.Current is set. The
            // endpoint whose address matches the one this call arrived on supplies the device name
            // and timeouts from its ConfigDeviceBehavior. With no match, or no such behavior,
            // these fields keep whatever CreateSessionContext gave them.
            foreach (ServiceEndpoint endpoint in OperationContext.Current.Host.Description.Endpoints) {
                if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress)) {
                    ConfigDeviceBehavior configBehavior = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                    if (configBehavior != null) {
                        sessionContext.DeviceName = configBehavior.deviceName;
                        sessionContext.ProviderSessionTimeout = configBehavior.providerSessionTimeout;
                        // Positive values are multiplied by 1000 and others pass through: 30
                        // becomes 30000, while 0 or -1 stay as they are. EventPollingTimeout
                        // bounds the waits in PollForUPOSEvent, and EventResponseTimeout bounds
                        // the event handlers' wait for SetEventResponse.
                        sessionContext.EventPollingTimeout = configBehavior.eventPollingTimeout > 0 ? configBehavior.eventPollingTimeout * 1000 : configBehavior.eventPollingTimeout;
                        sessionContext.EventResponseTimeout = configBehavior.eventResponseTimeout > 0 ? configBehavior.eventResponseTimeout * 1000 : configBehavior.eventResponseTimeout;
                        sessionContext.CodePageConversion = configBehavior.codePageConversion;
                    }
                }
            }

            // Added last, after the channel, handlers and configuration are set, so if anything
            // above throws, this context is not added to the session table.
            base.AddSession(ConsumerID, sessionContext);
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Allocate the device, and make the device to the open state which user can
    /// use by opening.
    /// </summary>
    public virtual void OpenDevice(string ConsumerID)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Lookup, creation and Open all run on the session's worker thread, the same
                    // thread later used for every call on this device.
                    PosExplorer posExplorer = new PosExplorer();
                    // The device is chosen by DeviceType.MotionSensor plus the DeviceName that
                    // OpenSession copied from the endpoint's ConfigDeviceBehavior.
                    DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.MotionSensor, sessionContext.DeviceName);
                    // The cast assumes the created service object is a MotionSensor; any other
                    // type throws InvalidCastException, which is logged and rethrown.
                    Microsoft.PointOfService.MotionSensor device = (Microsoft.PointOfService.MotionSensor)posExplorer.CreateInstance(deviceInfo);
                    // Subscribe to the device events before opening it.
                    device.DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    device.StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                    device.Open();

                    // Assigned only after Open succeeds, so a failed Open leaves Device null, and
                    // later calls get the Closed fault from ConcretizationDevice.
                    sessionContext.Device = device;
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Release the device. 
    /// </summary>
    public virtual void CloseDevice(string ConsumerID)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Runs on the worker thread. DisposeDevice returns early when no device is set
                    // or the device is already closed, so a repeated CloseDevice does nothing
                    // further.
                    DisposeDevice(sessionContext);
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Releases the session resource, and the consumer interface will be lost.
    /// </summary>
    public virtual void CloseSession(string ConsumerID)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            // Device teardown and handler detaching come before removal, so the session is still
            // registered while its device closes. This runs on the calling thread; only the device
            // steps inside DisposeDevice reach the device object.
            CloseSessionResources(sessionContext);
            base.RemoveSessionContext(ConsumerID);
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Waits for the Control object to detect that something has passed by. A StatusUpdateEvent
    /// will occur when the control detects something in its path.
    /// </summary>
    public virtual void WaitForMotion(string ConsumerID, int Timeout)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Timeout is handed to the device unchanged and interpreted there. The wait
                    // happens inside the worker delegate.
                    this.ConcretizationDevice(sessionContext.Device).WaitForMotion(Timeout);
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Tests the condition of the device.
    /// </summary>
    public virtual void CheckHealth(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.HealthCheckLevel Level)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Convert maps the UnifiedPOS level to the POS for .NET member of the same
                    // name, for example Interactive to Interactive. The device's answer is then
                    // read through GetCheckHealthText.
                    this.ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Claims device for exclusive use. With some control categories it is mandatory to claim
    /// the device before enabling it.
    /// </summary>
    public virtual void Claim(string ConsumerID, int Timeout)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Timeout goes to the device's Claim unchanged. Claim ownership is tracked by
                    // the device object, which GetClaimed and GetEncryptedClaimedConsumerID later
                    // query.
                    this.ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Access device specific commands.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.DirectIOData</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
    {
        try {
            Microsoft.PointOfService.DirectIOData apiResult = default(Microsoft.PointOfService.DirectIOData);
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Obj must be a string or null; any other type fails this cast with
                    // InvalidCastException, which the catch(Exception) logs and rethrows.
                    string inString = (string)Obj;
                    // The incoming ARTS binary text is turned into the device's string form using
                    // the session's legacy service object flag and code page setting. The reply
                    // takes the reverse conversion below.
                    var outString = this.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, inString);
                    apiResult = this.ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, outString);
                }));
            // Built on the calling thread after the worker has filled apiResult. apiResult.Object
            // is cast to string, so the device's reply object has to be a string or null.
            return new UnifiedPOS.MotionSensor.V1_4.DirectIOData()
            {
                 Data = apiResult.Data, Obj = this.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)apiResult.Object)
            };
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Releases exclusive-use control of device.
    /// </summary>
    public virtual void Release(string ConsumerID)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    // Freezing events and then waiting for running handlers keeps any event
                    // handler from still running when the device's Release is called. The earlier
                    // FreezeEvents value is kept so it can be put back.
                    bool saveFreezeEvents = this.ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    this.ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    this.WaitForEventHandlerReturned(sessionContext);
                    try {
                        // Temp files are deleted only if Release succeeds. The finally block still
                        // restores FreezeEvents when Release throws, and the exception then
                        // reaches the PosControlException catch.
                        this.ConcretizationDevice(sessionContext.Device).Release();
                        this.DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally {
                        // restore to state which it was in.
                        this.ConcretizationDevice(sessionContext.Device).FreezeEvents = saveFreezeEvents;
                    }
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// The selected statistics are reset to their initial values.
    /// </summary>
    public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.StatisticList StatisticsBuffer)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    Microsoft.PointOfService.MotionSensor device = this.ConcretizationDevice(sessionContext.Device);
                    // Only names are sent; any Value in the incoming entries plays no part in a
                    // reset.
                    List<String> statistics = new List<string>();
                    foreach (UnifiedPOS.MotionSensor.V1_4.Statistic statistic in StatisticsBuffer) {
                        statistics.Add(statistic.Name);
                    }

                    // Dispatch by list size: 0 names resets everything, exactly 1 name may be a
                    // category marker, and 2 or more go to the device as a name array.
                    switch(statistics.Count) {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            string statistic = statistics[0];
                            // A single entry of "" means all categories, M_ means manufacturer
                            // statistics, U_ means UnifiedPOS statistics, and anything else names
                            // one statistic. The markers count only when they stand alone: a list
                            // of U_ and M_ takes the default branch and is sent as two literal
                            // names.
                            switch(statistic) {
                                case "" :
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_" :
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_" :
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    device.ResetStatistic(statistic);
                                    break;
                            }
                            break;
                        default:
                            device.ResetStatistics(statistics.ToArray());
                            break;
                    }
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Returns device- and category-specific statistics.
    /// </summary>
    /// <returns>System.String</returns>
    public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.StatisticList StatisticsBuffer)
    {
        try {
            string result = null;
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    Microsoft.PointOfService.MotionSensor device = this.ConcretizationDevice(sessionContext.Device);
                    // Same name collection and size dispatch as ResetStatistics. Each branch
                    // stores the device's returned string in result, which is returned once the
                    // worker is done.
                    List<String> statistics = new List<string>();
                    foreach (UnifiedPOS.MotionSensor.V1_4.Statistic statistic in StatisticsBuffer) {
                        statistics.Add(statistic.Name);
                    }

                    switch(statistics.Count) {
                        case 0:
                            // An empty list calls the no-argument overload, which asks for every
                            // statistic.
                            result = device.RetrieveStatistics();
                            break;
                        case 1:
                            string statistic = statistics[0];
                            switch(statistic) {
                                case "" :
                                    // An empty-string name is taken as the All category, not as a
                                    // statistic called "".
                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_" :
                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_" :
                                    result = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    result = device.RetrieveStatistic(statistic);
                                    break;
                            }
                            break;
                        default:
                            result = device.RetrieveStatistics(statistics.ToArray());
                            break;
                    }
                }));
            // Null only if no branch assigned, which the switch above rules out for any list size
            // unless the device call throws.
            return result;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Updates individual statistics.
    /// </summary>
    public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.StatisticList StatisticsBuffer)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                () => {
                    Microsoft.PointOfService.MotionSensor device = this.ConcretizationDevice(sessionContext.Device);
                    // Unlike reset and retrieve, both name and value are carried over, one
                    // Microsoft Statistic per incoming entry.
                    List<Microsoft.PointOfService.Statistic> statistics = new List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.MotionSensor.V1_4.Statistic statistic in StatisticsBuffer) {
                        statistics.Add(new Microsoft.PointOfService.Statistic(statistic.Name, statistic.Value));
                    }

                    switch(statistics.Count) {
                        case 0:
                            // An empty list still calls UpdateStatistics, with a zero-length
                            // array, since the device's update has no argument-free form in this
                            // code.
                            device.UpdateStatistics(statistics.ToArray());
                            break;
                        case 1:
                            Microsoft.PointOfService.Statistic statistic = statistics[0];
                            // For a single category marker, that one entry's Value is applied to
                            // the whole category; for example, Name U_ with some value updates
                            // every UnifiedPOS statistic with that value.
                            switch(statistic.Name) {
                                case "" :
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, statistic.Value);
                                    break;
                                case "M_" :
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, statistic.Value);
                                    break;
                                case "U_" :
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, statistic.Value);
                                    break;
                                default:
                                    device.UpdateStatistic(statistic.Name, statistic.Value);
                                    break;
                            }
                            break;
                        default:
                            device.UpdateStatistics(statistics.ToArray());
                            break;
                    }
                }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Checks the version of a firmware against the version of the firmware currently
    /// in use by the device.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
    {
        try {
            // Starts as Unknown and is overwritten by the Convert lookup inside the nested
            // callbacks, then returned once the helper call is done.
            UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult result = UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult.Unknown;
            // FirmwareFileName goes to UriToTempFileHelper, which calls the lambda with a
            // temporary file name. The session lookup and device call run inside that callback.
            // Compare passes true as the helper's second argument and UpdateFirmware passes false.
            TorteRo.Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                FirmwareFileName, true, new TorteRo.Common.UriToTempFileHelper.TargetMethod(
                    (tempFileName) => {
                        ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                            () => {
                                // The temp name is recorded before the device call, so it stays
                                // listed even when CompareFirmwareVersion throws. Release and
                                // DisposeDevice call DeleteAsyncTemporaryFiles for the session.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                result = (UnifiedPOS.MotionSensor.V1_4.CompareFirmwareResult)Convert[this.ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            }));
                    }));
            return result;
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Updates the embedded firmware of the device.
    /// </summary>
    public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
    {
        try {
            TorteRo.Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                FirmwareFileName, false, new TorteRo.Common.UriToTempFileHelper.TargetMethod(
                    (tempFileName) => {
                        ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(
                            () => {
                                // Same order as CompareFirmwareVersion: record the file first,
                                // then update, so a failed update still leaves the name listed for
                                // the later cleanup.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                this.ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            }));
                    }));
        }
        catch (PosControlException e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            UnifiedPOS.MotionSensor.V1_4.UposException exceptionDetail = new UnifiedPOS.MotionSensor.V1_4.UposException();
            exceptionDetail.ErrorCode = (UnifiedPOS.MotionSensor.V1_4.ErrorCode)Convert[e.ErrorCode];
            exceptionDetail.ErrorCodeExtended = e.ErrorCodeExtended;
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(exceptionDetail, e.Message);
        }
        catch(Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// WSPOS version which this device service by it is corresponding.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.UposVersion</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.UposVersion GetWSPOSVersion()
    {
        // WSPOS version is assumed to be only fixed.
        return this._wsposVersion;
    }

#endregion

#region Event method
    /// <summary>
    /// Event handler when the DeviceDataEvent event arrives from PoS for .NET device
    /// object. Notifies the consumer or pushes events in the queue for polling.
    /// </summary>
    protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
    {
        try {
            // Shared shape of the five Service*Event handlers: the sender is the session context
            // that raised the event, UPOSEventHandlingOnGoing stays true for the whole run and is
            // cleared in finally, and exceptions are logged and swallowed so none returns to the
            // device. Release and DisposeDevice call WaitForEventHandlerReturned after freezing
            // events.
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = true;
            // A non-null ConsumerEventPort means duplex, so the event is pushed to the consumer.
            // Otherwise it is handed over to PollForUPOSEvent.
            if (sessionContext.ConsumerEventPort != null) {
                // It notifies asynchronously in a separate thread not to stop, when the Consumer
                // of an event space should not respond.
                Thread eventNotify = new Thread(
                    () => {
                        // Casts the stored channel object back to the event contract; the result
                        // is null when the object does not implement it.
                        UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent eventPort = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do {
                            try {
                            }
                            catch (Exception ex) {
                                // Retry rule for the push: a TimeoutException or
                                // EndpointNotFoundException repeats the attempt until the session
                                // is closed. Any other exception ends the loop and is dropped.
                                // There is no pause and no attempt limit between retries.
                                if (ex is TimeoutException || ex is EndpointNotFoundException) {
                                    retry = true;
                                    if (sessionContext.IsClosed) {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                        } while (retry);
                    }
                );
                eventNotify.Start();
                // Join blocks the device's event thread until the notification thread has
                // finished, retries included, so the handler returns only after the push ends.
                eventNotify.Join();
            }
            else {
                // Queue events to the PollForUPOSEvent.
                sessionContext.DeviceEventArgs = e;
                // Polling hand-off: the args are published in the context, DeviceEventHappened
                // wakes a waiting PollForUPOSEvent, and this thread then waits up to
                // EventResponseTimeout for SetEventResponse. For a data event the outcome of that
                // wait is not used.
                sessionContext.DeviceEventHappened.Signal();
                sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
            }
        }
        catch (ObjectDisposedException o) {
            // An ObjectDisposedException is logged on its own but treated like any other failure:
            // nothing is rethrown.
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), o);
            // NOP
        }
        catch (Exception ex) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            // NOP
        }
        finally {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = false;
        }
    }

    /// <summary>
    /// Event handler when the DeviceDirectIOEvent event arrives from PoS for .NET
    /// device object. Notifies the consumer or pushes events in the queue for polling.
    /// </summary>
    protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
    {
        try {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = true;
            if (sessionContext.ConsumerEventPort != null) {
                // It notifies asynchronously in a separate thread not to stop, when the Consumer
                // of an event space should not respond.
                Thread eventNotify = new Thread(
                    () => {
                        UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent eventPort = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // retry starts false, so the do-while runs once and repeats only when a
                        // retriable exception sets it.
                        bool retry = false;
                        do {
                            try {
                                // Reset at the start of each attempt, so a success after a timeout
                                // ends the loop.
                                retry = false;
                                var inString = (string)e.Object;
                                var outString = this.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, inString);
                                // The consumer receives this session's ConsumerID, the device's
                                // ToString() as the source, and the event's id, time stamp, number
                                // and data. Obj is first turned into ARTS binary text.
                                var resultValue = eventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, outString);
                                // Writing the reply into e is how the consumer's answer reaches
                                // the device, since the DirectIO event args carry the response
                                // back.
                                e.Data = resultValue.Data;
                                e.Object = this.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)resultValue.Obj);
                            }
                            catch (Exception ex) {
                                if (ex is TimeoutException || ex is EndpointNotFoundException) {
                                    retry = true;
                                    if (sessionContext.IsClosed) {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                        } while (retry);
                    }
                );
                // The thread starts and is joined at once, the same pattern as the other handlers.
                eventNotify.Start();
                eventNotify.Join();
            }
            else {
                // Queue events to the PollForUPOSEvent.
                sessionContext.DeviceEventArgs = e;
                sessionContext.DeviceEventHappened.Signal();
                // Only a response given in time is copied into e; on timeout e keeps the device's
                // original Data and Object. The cast expects the DirectIOData that
                // SetEventResponse stores for a DirectIO response.
                if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
                    UnifiedPOS.MotionSensor.V1_4.DirectIOData eventResponse = (sessionContext.DeviceEventResponse as UnifiedPOS.MotionSensor.V1_4.DirectIOData);
                    e.Data = eventResponse.Data;
                    e.Object = this.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventResponse.Obj);
                }
            }
        }
        catch (ObjectDisposedException o) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), o);
            // NOP
        }
        catch (Exception ex) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            // NOP
        }
        finally {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = false;
        }
    }

    /// <summary>
    /// Event handler when the DeviceErrorEvent event arrives from PoS for .NET device
    /// object. Notifies the consumer or pushes events in the queue for polling.
    /// </summary>
    protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
    {
        try {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = true;
            if (sessionContext.ConsumerEventPort != null) {
                // It notifies asynchronously in a separate thread not to stop, when the Consumer
                // of an event space should not respond.
                Thread eventNotify = new Thread(
                    () => {
                        UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent eventPort = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Same retry shape as the DirectIO handler, with one difference: a closed
                        // session also sets the error response below.
                        bool retry = false;
                        do {
                            try {
                            }
                            catch (Exception ex) {
                                if (ex is TimeoutException || ex is EndpointNotFoundException) {
                                    retry = true;
                                    if (sessionContext.IsClosed) {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // When the session has closed during a network failure,
                                        // the device gets ErrorResponse.Clear as the answer to
                                        // this error.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                        } while (retry);
                    }
                );
                eventNotify.Start();
                eventNotify.Join();
            }
            else {
                // Queue events to the PollForUPOSEvent.
                sessionContext.DeviceEventArgs = e;
                sessionContext.DeviceEventHappened.Signal();
                // If no SetEventResponse arrives within EventResponseTimeout, the error is
                // answered with Clear. Otherwise e.ErrorResponse stays as the device set it, since
                // SetEventResponse stores nothing for errors.
                if (!sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
                    e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                }
            }
        }
        catch (ObjectDisposedException o) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), o);
            // NOP
        }
        catch (Exception ex) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            // NOP
        }
        finally {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = false;
        }
    }

    /// <summary>
    /// Event handler when the DeviceOutputCompleteEvent event arrives from PoS for .NET
    /// device object. Notifies the consumer or pushes events in the queue for polling.
    /// </summary>
    protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
    {
        try {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = true;
            if (sessionContext.ConsumerEventPort != null) {
                // It notifies asynchronously in a separate thread not to stop, when the Consumer
                // of an event space should not respond.
                Thread eventNotify = new Thread(
                    () => {
                        UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent eventPort = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do {
                            try {
                            }
                            catch (Exception ex) {
                                if (ex is TimeoutException || ex is EndpointNotFoundException) {
                                    retry = true;
                                    if (sessionContext.IsClosed) {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                        } while (retry);
                    }
                );
                // Started and joined at once, so the output-complete push finishes before this
                // handler returns.
                eventNotify.Start();
                eventNotify.Join();
            }
            else {
                // Queue events to the PollForUPOSEvent.
                sessionContext.DeviceEventArgs = e;
                sessionContext.DeviceEventHappened.Signal();
                // Waits for the consumer's acknowledgement up to EventResponseTimeout; the result
                // is ignored and no args field is changed.
                sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
            }
        }
        catch (ObjectDisposedException o) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), o);
            // NOP
        }
        catch (Exception ex) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            // NOP
        }
        finally {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = false;
        }
    }

    /// <summary>
    /// Event handler when the DeviceStatusUpdateEvent event arrives from PoS for .NET
    /// device object. Notifies the consumer or pushes events in the queue for polling.
    /// </summary>
    protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
    {
        try {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = true;
            if (sessionContext.ConsumerEventPort != null) {
                // It notifies asynchronously in a separate thread not to stop, when the Consumer
                // of an event space should not respond.
                Thread eventNotify = new Thread(
                    () => {
                        UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent eventPort = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do {
                            try {
                                retry = false;
                                // Status updates carry no reply, so after a successful call there
                                // is nothing to copy back into e.
                                eventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex) {
                                if (ex is TimeoutException || ex is EndpointNotFoundException) {
                                    retry = true;
                                    if (sessionContext.IsClosed) {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else {
                                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else {
                                    break;
                                }
                            }
                        } while (retry);
                    }
                );
                eventNotify.Start();
                eventNotify.Join();
            }
            else {
                // Queue events to the PollForUPOSEvent.
                sessionContext.DeviceEventArgs = e;
                sessionContext.DeviceEventHappened.Signal();
                // The wait only paces the device thread until SetEventResponse or timeout. A
                // status response is validated but not stored, so e is left as it is either way.
                sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
            }
        }
        catch (ObjectDisposedException o) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), o);
            // NOP
        }
        catch (Exception ex) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            // NOP
        }
        finally {
            ISessionContext sessionContext = sender as ISessionContext;
            sessionContext.UPOSEventHandlingOnGoing = false;
        }
    }
#endregion

#region Bi-direction event methods
    /// <summary>
    /// Collect events stored in queue. It is blocked until the event happened.
    /// </summary>
    /// <returns>UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent</returns>
    public virtual UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent PollForUPOSEvent(string ConsumerID)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            // Polling is only for sessions opened without an event endpoint. A duplex session gets
            // an Illegal fault, which the outer catch logs and rethrows.
            if (sessionContext.ConsumerEventPort != null) {
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                    new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
            }

            // Only one poll waits per session. A newer call signals OtherPollForUPOSEventCalled to
            // wake the older one, then waits up to EventPollingTimeout for it to signal its end,
            // so the older call returns null and the newer one takes over.
            lock (sessionContext) {
                if (sessionContext.IsPollingNow) {
                    sessionContext.OtherPollForUPOSEventCalled.Signal();
                    sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                }
            }
            // Set after the lock is released; the next caller reads it under the lock to decide
            // whether to take over.
            sessionContext.IsPollingNow = true;

            // Collect events.
            IEventWait[] disruptEvents = new IEventWait[2];
            disruptEvents[0] = sessionContext.DeviceEventHappened;
            disruptEvents[1] = sessionContext.OtherPollForUPOSEventCalled;
            // WaitForAny result: 0 means a device event arrived, 1 means a newer poll took over,
            // and any other value is treated like a timeout. Trace: poll A is waiting, poll B
            // arrives and signals, A gets 1, returns null and signals
            // PreviousPollForUPOSEventEnded in its finally, and B then waits for the next event.
            int eventNumber = sessionContext.DeviceEventHappened.WaitForAny(disruptEvents, sessionContext.EventPollingTimeout);
            try {
                if (eventNumber != 0) {
                    this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                    return null;
                }

                // The handler published DeviceEventArgs before signalling and is now blocked on
                // SetEventResponseCalled, so the args read here belong to the event still awaiting
                // a response.
                if (sessionContext.DeviceEventArgs is DirectIOEventArgs) {
                    DirectIOEventArgs eventArgs = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent result = new UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent();
                    result.DirectIOEvent = new UnifiedPOS.MotionSensor.V1_4.DirectIOEvent();
                    result.DirectIOEvent.Source = sessionContext.Device.ToString();
                    result.DirectIOEvent.EventID = eventArgs.EventId;
                    result.DirectIOEvent.TimeStamp = eventArgs.TimeStamp;
                    result.DirectIOEvent.EventNumber = eventArgs.EventNumber;
                    result.DirectIOEvent.Data = eventArgs.Data;
                    // Source is the device's ToString(), as on the duplex path, and Obj is
                    // converted to ARTS binary text for the consumer.
                    result.DirectIOEvent.Obj = this.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventArgs.Object);
                    
                    return result;
                }
                
                // For data, error and output-complete args, an empty MotionSensorEvent is returned
                // with no sub-event set.
                if (sessionContext.DeviceEventArgs is DataEventArgs) {
                    DataEventArgs eventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
                    UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent result = new UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent();
                    return result;
                }
                
                if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs) {
                    DeviceErrorEventArgs eventArgs = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent result = new UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent();
                    return result;
                }
                
                if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs) {
                    OutputCompleteEventArgs eventArgs = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                    UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent result = new UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent();
                    return result;
                }
                
                if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs) {
                    StatusUpdateEventArgs eventArgs = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent result = new UnifiedPOS.MotionSensor.V1_4.MotionSensorEvent();
                    result.StatusUpdateEvent = new UnifiedPOS.MotionSensor.V1_4.StatusUpdateEvent();
                    result.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                    result.StatusUpdateEvent.EventID = eventArgs.EventId;
                    result.StatusUpdateEvent.TimeStamp = eventArgs.TimeStamp;
                    result.StatusUpdateEvent.Status = eventArgs.Status;
                    return result;
                }
                
                // Reached only when DeviceEventArgs is null or of a type not tested above; it is
                // reported as a Failure fault and then rethrown by the outer catch.
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                    new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
            }
            finally {
                sessionContext.IsPollingNow = false;
                // A poll cut short by a newer call signals the end, as does one that a newer call
                // signalled after it had already woken; Wait(0) also clears that takeover signal.
                // The newer call is the one waiting on PreviousPollForUPOSEventEnded.
                if (eventNumber == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0)) {
                    sessionContext.PreviousPollForUPOSEventEnded.Signal();
                }
            }
        }
        catch (Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }

    /// <summary>
    /// Sets the device response data for the device event specified.
    /// </summary>
    public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.MotionSensor.V1_4.MotionSensorEventResponse Response)
    {
        try {
            ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
            // Like PollForUPOSEvent, this works only in polling mode; a duplex session gets an
            // Illegal fault.
            if (sessionContext.ConsumerEventPort != null) {
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
            }
            
            // The response must match the pending event in both kind and EventID. Any mismatch
            // throws Illegal before the signal, so the device handler keeps waiting until
            // EventResponseTimeout runs out.
            if (Response.DirectIOEventResponse != null) {
                DirectIOEventArgs eventArgs = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                if (eventArgs == null) {
                    throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                }
                if (Response.DirectIOEventResponse.EventID != eventArgs.EventId) {
                    throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                }
                // Stored for the DirectIO handler, which copies Data and Obj back into the
                // device's event args once its wait succeeds.
                sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
            }
            else if (Response.StatusUpdateEventResponse != null) {
                StatusUpdateEventArgs eventArgs = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                if (eventArgs == null) {
                    throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                }
                // A status update response only passes these checks. Nothing from it is stored,
                // and the signal alone releases the waiting handler.
                if (Response.StatusUpdateEventResponse.EventID != eventArgs.EventId) {
                    throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                }
            }
            else {
                // Unknown EventResponse
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                        new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
            }

            // Wakes the handler blocked on SetEventResponseCalled. It is reached only by a
            // response that passed every check above.
            sessionContext.SetEventResponseCalled.Signal();
        }
        catch (Exception e) {
            base.LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
            throw;
        }
    }
#endregion

    /// <summary>
    /// Adds nothing to the base cleanup; sessions are closed through CloseSession or the base
    /// class's own logic.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Three outcomes, each an Illegal fault: an ID that IsValidSessionID rejects gives Invalid
    /// sessionID; with throwWhenExistId true, an ID already in use gives Duplicated sessionID; with
    /// false, an ID with no session gives Not Active sessionID. So true checks a new ID and false
    /// an existing one.
    /// </summary>
    protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
    {
        if (!base.IsValidSessionID(consumerID)) {
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
        }

        // Existence is tested only after the format check, so a rejected ID always reports Invalid
        // sessionID, whatever the flag.
        if (throwWhenExistId) {
            if (base.IsExistSession(consumerID)) {
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                    new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
            }
        }
        else {
            if (!base.IsExistSession(consumerID)) {
                throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                    new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server") );
            }
        }
    }

    /// <summary>
    /// The device goes first, then CloseSessionBase receives the session and the handlers this
    /// class registered. Closing the device before the handlers are detached means no new device
    /// events are raised while they are removed.
    /// </summary>
    protected override void CloseSessionResources(ISessionContext sessionContext)
    {
        this.DisposeDevice(sessionContext);
        base.CloseSessionBase(
            sessionContext,
            null,
            this.SessionContext_ServiceDirectIOEvent,
            this.SessionContext_ServiceErrorEvent,
            this.SessionContext_ServiceOutputCompleteEvent,
            this.SessionContext_ServiceStatusUpdateEvent);
    }

    /// <summary>
    /// Teardown order: freeze events, wait for running handlers, close, detach the two device
    /// handlers that OpenDevice attached, drop the reference, then delete temp files. A null Device
    /// returns at once. An already Closed device also returns, leaving Device set and temp files in
    /// place.
    /// </summary>
    protected virtual void DisposeDevice(ISessionContext sessionContext)
    {
        if (sessionContext.Device == null) {
            return;
        }

        Microsoft.PointOfService.MotionSensor device = this.ConcretizationDevice(sessionContext.Device);

        if (device.State == Microsoft.PointOfService.ControlState.Closed) {
            return;
        }

        // Wait for the event handlers to return.
        device.FreezeEvents = true;

        // Called after the freeze and before Close, the same order Release uses around its device
        // call.
        this.WaitForEventHandlerReturned(sessionContext);

        device.Close();
        device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
        device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

        // Cleared so later calls hit the Closed fault in ConcretizationDevice and a second
        // DisposeDevice returns at the null check.
        sessionContext.Device = null;

        this.DeleteAsyncTemporaryFiles(sessionContext);
    }

    /// <summary>
    /// Gateway for all device access. A null device becomes a Closed fault, which is a
    /// FaultException rather than a PosControlException, so callers log and rethrow it unchanged. A
    /// non-null device of another type becomes null through the as cast.
    /// </summary>
    protected virtual Microsoft.PointOfService.MotionSensor ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
    {
        if (device == null) {
            throw new FaultException<UnifiedPOS.MotionSensor.V1_4.UposException>(
                new UnifiedPOS.MotionSensor.V1_4.UposException() { ErrorCode = UnifiedPOS.MotionSensor.V1_4.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
        }
        return device as Microsoft.PointOfService.MotionSensor;
    }

    /// <summary>
    /// Returns null when the stored object does not implement the event contract; the event
    /// handlers call it once per push thread.
    /// </summary>
    protected virtual UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent ConcretizationConsumerEventPort(object deviceEvent)
    {
        return deviceEvent as UnifiedPOS.MotionSensorEvents.V1_4.MotionSensorEvent;
    }

    /// <summary>
    /// Explicit interface implementation, reachable only through the MotionSensor contract type; it
    /// passes straight through to the base class's generator.
    /// </summary>
    string UnifiedPOS.MotionSensor.V1_4.MotionSensor.GenerateConsumerID()
    {
        return base.GenerateConsumerID();
    }
}
}
