/*
 * Exposes one Microsoft.PointOfService scale per session over the UnifiedPOS Scale V1_4
 * web-service contract, and sends the device's events back to the client. OpenSession builds a
 * session context, connects its Service events to the handlers here and applies per-endpoint
 * settings. OpenDevice then creates and opens the device on the session's worker thread, and
 * CloseDevice and CloseSession undo this in reverse order. Events reach the client through a
 * callback channel, or through PollForUPOSEvent and SetEventResponse when no callback address was
 * given; these hand data over through shared session fields and wait handles. Convert and
 * EventConvert translate enums between the library and the contracts.
 */
using Microsoft.PointOfService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using TorteRo.Common;
using System.Reflection;
using UnifiedPOS.Scale.V1_4;

namespace TorteRo.Scale
{
    /// <summary>
    /// Web-service front end for one scale per session. Every device call looks up the session by
    /// ConsumerID, runs the device access on that session's worker thread and maps a
    /// PosControlException to a FaultException&lt;UposException&gt; carrying the converted error
    /// code. Any other exception is logged and rethrown unchanged.
    /// </summary>
    public class ScaleServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.Scale.V1_4.Scale, System.IDisposable
    {
        /// <summary>
        /// Returned unchanged by GetDeviceControlDescription. Only the public constructor sets it,
        /// and it is never read from the device, so every session reports the same text.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned by GetDeviceControlVersion without any worker-thread call or device access, so
        /// it is the same for every session on this instance.
        /// </summary>
        private UnifiedPOS.Scale.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Returned by GetWSPOSVersion. That method takes no ConsumerID, so the value can be read
        /// before any session exists.
        /// </summary>
        private UnifiedPOS.Scale.V1_4.UposVersion _wsposVersion;

        #region Public Methods

        #region Scale Capabilities

        /// <summary>
        /// Reads one capability flag of the session's scale. Every getter below has the same shape:
        /// a captured local is assigned inside the worker-thread delegate and returned afterwards,
        /// and two catch blocks handle errors. Only the device member that is read changes from one
        /// getter to the next.
        /// </summary>
        public bool GetCapFreezeValue(string ConsumerID)
        {
            try
            {
                // false is only a placeholder. The delegate overwrites it, and if the device
                // access throws, the method leaves through a catch block and never returns this
                // value.
                bool value = false;
                // The session is looked up on the caller's thread, before the work moves to the
                // worker thread. A lookup failure therefore surfaces before the device is touched,
                // and it goes through the same catch blocks.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The captured local is read right after ExecuteOnWorkerThread returns, so this
                // relies on that call running the delegate to completion before it returns.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice throws a Closed FaultException when the session has no
                    // device object. Calling any device getter before OpenDevice, or after
                    // CloseDevice has cleared Device, therefore faults instead of returning a
                    // default.
                    value = ConcretizationDevice(sessionContext.Device).CapFreezeValue;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                // The library exception is logged with the reflected method as context before it
                // is converted, so the original error stays on record even though the client only
                // sees the converted fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                // The indexer throws KeyNotFoundException for a library error code that is not in
                // Convert. That exception is raised inside this catch block, so the sibling catch
                // (Exception) does not see it and it is neither logged nor wrapped.
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                // Convert can hold both directions in one dictionary because boxed enums of
                // different types never compare equal. Microsoft.PointOfService.ErrorCode.Busy and
                // UnifiedPOS.Scale.V1_4.ErrorCode.Busy are separate keys even if their numbers
                // match. ErrorCodeExtended is copied as is; only the base code is translated, for
                // example Existing becomes Exists.
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                // The library's message becomes the fault reason, so the client sees the text the
                // device raised, together with the translated code.
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                // A FaultException thrown inside the delegate, such as the Closed fault from
                // ConcretizationDevice, is not a PosControlException and lands here. It is logged
                // and passed on untouched.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A bare throw keeps the original exception object and stack trace, so WCF
                // receives exactly what was raised.
                throw;
            }
        }

        /// <summary>
        /// Reads the capability that relates to ReadLiveWeightWithTare. That method does not
        /// consult the flag, so the two are independent in this class.
        /// </summary>
        public bool GetCapReadLiveWeightWithTare(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapReadLiveWeightWithTare;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                // Same translation as in GetCapFreezeValue. The cast unboxes the contract enum
                // that Convert stores as System.Enum, which works only because the stored value
                // has exactly that type.
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for SetUnitPriceWithWeightUnit. That setter forwards its call without
        /// reading this flag.
        /// </summary>
        public bool GetCapSetUnitPriceWithWeightUnit(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapSetUnitPriceWithWeightUnit;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for SetSpecialTare. It is read on the worker thread like every other
        /// device property, and SetSpecialTare does not consult it.
        /// </summary>
        public bool GetCapSpecialTare(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapSpecialTare;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for SetTarePriority. The setter below does not consult it before
        /// forwarding Priority.
        /// </summary>
        public bool GetCapTarePriority(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapTarePriority;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's MinimumWeight decimal unchanged. No unit conversion or truncation
        /// happens here, unlike the int casts in DoPriceCalculating.
        /// </summary>
        public decimal GetMinimumWeight(string ConsumerID)
        {
            try
            {
                // The initial 0 only satisfies definite assignment for the captured local. The
                // returned value comes from the delegate, or the method leaves through a catch
                // block.
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).MinimumWeight;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Weighs with Timeout and then collects the price values inside a single delegate. All
        /// four reads therefore run back to back on the session's worker thread rather than across
        /// separate client calls.
        /// </summary>
        public UnifiedPOS.Scale.V1_4.PriceCalculatingData DoPriceCalculating(string ConsumerID, int Timeout)
        {
            try
            {
                // Created before the worker-thread call and filled inside the delegate. If
                // ReadWeight throws, the half-built object is dropped along with the exception.
                UnifiedPOS.Scale.V1_4.PriceCalculatingData value = new UnifiedPOS.Scale.V1_4.PriceCalculatingData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ReadWeight runs first, so the unit price, tare and sales price read
                    // afterwards belong to that weighing. The int cast truncates; for example,
                    // 1234.9 becomes 1234.
                    value.WeightData = (int)ConcretizationDevice(sessionContext.Device).ReadWeight(Timeout);
                    // UnitPrice and SalesPrice stay decimal, while weight and tare go through int
                    // casts that drop any fraction.
                    value.UnitPrice = ConcretizationDevice(sessionContext.Device).UnitPrice;
                    value.Tare = (int)ConcretizationDevice(sessionContext.Device).TareWeight;
                    value.Price = ConcretizationDevice(sessionContext.Device).SalesPrice;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Forwards Item and Freeze to the device without validating or translating Item. Any range
        /// check is left to the library.
        /// </summary>
        public void FreezeValue(string ConsumerID, int Item, bool Freeze)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).FreezeValue(Item, Freeze);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the weight and tare from the WeightTareInfo the library gives back, not the
        /// weight and tare values that were passed into the call.
        /// </summary>
        public UnifiedPOS.Scale.V1_4.WeightWithTareData ReadLiveWeightWithTare(string ConsumerID, int Timeout)
        {
            try
            {
                // The result is filled from weightTareInfo inside the delegate. If any of the
                // three device calls throws, the result is discarded with the exception.
                UnifiedPOS.Scale.V1_4.WeightWithTareData value = new UnifiedPOS.Scale.V1_4.WeightWithTareData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Reads the weight and the tare first and passes both, truncated to int, along
                    // with the same Timeout.
                    WeightTareInfo weightTareInfo = ConcretizationDevice(sessionContext.Device).ReadLiveWeightWithTare((int)ConcretizationDevice(sessionContext.Device).ReadWeight(Timeout), (int)ConcretizationDevice(sessionContext.Device).TareWeight, Timeout);
                    value.WeightData = weightTareInfo.WeightData;
                    value.Tare = weightTareInfo.Tare;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Virtual, unlike the neighbouring scale-specific setters, so a subclass can override it.
        /// Mode is passed as a plain int with no enum translation.
        /// </summary>
        public virtual void SetPriceCalculationMode(string ConsumerID, int Mode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ConcretizationDevice(sessionContext.Device).SetPriceCalculationMode(Mode);
                    });

            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Mode and Data go to the device unchanged. No table lookup is involved, so any int the
        /// client sends reaches the library.
        /// </summary>
        public void SetSpecialTare(string ConsumerID, int Mode, int Data)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ConcretizationDevice(sessionContext.Device).SetSpecialTare(Mode, Data);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Priority is forwarded as an int without any translation or range check here.
        /// </summary>
        public void SetTarePriority(string ConsumerID, int Priority)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ConcretizationDevice(sessionContext.Device).SetTarePriority(Priority);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// UnitPrice and the weight fraction WeightNumerator over weightDenominator are forwarded
        /// unchanged. A zero denominator is not checked here and reaches the library as is.
        /// </summary>
        public void SetUnitPriceWithWeightUnit(string ConsumerID, decimal UnitPrice, int WeightUnit, int WeightNumerator, int weightDenominator)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // WeightUnit is cast straight from int, not through Convert, so the
                        // caller's number must equal the library's enum value.
                        ConcretizationDevice(sessionContext.Device).SetUnitPriceWithWeightUnit(UnitPrice, (Microsoft.PointOfService.WeightUnit)WeightUnit, WeightNumerator, weightDenominator);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Private, so instances are always built with the version and timeout data.
        /// </summary>
        ScaleServiceProviderBehaviorCore() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceControlDescription">Device control description</param>
        /// <param name="deviceControlVersion">Device control version</param>
        /// <param name="wsposVersion">WS-POS version</param>
        /// <param name="providerSessionTimeoutCheckPeriod">int Data</param>
        public ScaleServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.Scale.V1_4.UposVersion deviceControlVersion,
            UnifiedPOS.Scale.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // The three values are stored once and only read back by the version and description
            // getters. None of them is checked for null.
            this._deviceControlDescription = deviceControlDescription;
            this._deviceControlVersion = deviceControlVersion;
            this._wsposVersion = wsposVersion;
        }
        #endregion
        #region Device common properties and methods

        #region Device common properties
        /// <summary>
        /// Reads DataCount from the device through the worker thread. The polling path delivers
        /// events one at a time regardless of this count.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).DataCount;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DataEventEnabled. The data event handler can set this back to true after a client
        /// response, so the value can change without any SetDataEventEnabled call.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes DataEventEnabled on the worker thread. The data event paths can also set it to
        /// true when a DataContainedEvent response asks for it.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads AutoDisable through the shared worker-thread pattern. The value is not cached on
        /// the session.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).AutoDisable;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The flag is written straight to the device. No session field mirrors it, so
        /// GetAutoDisable always reads it back from the device.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for a display. DisplayText below forwards text without consulting it.
        /// </summary>
        public virtual bool GetCapDisplay(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapDisplay;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for text display. Neither MaxDisplayTextChars nor DisplayText consults
        /// it in this class.
        /// </summary>
        public virtual bool GetCapDisplayText(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapDisplayText;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for price calculation. DoPriceCalculating weighs and reads prices
        /// without checking it.
        /// </summary>
        public virtual bool GetCapPriceCalculating(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapPriceCalculating;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for tare. SetTareWeight writes the tare without consulting it.
        /// </summary>
        public virtual bool GetCapTareWeight(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapTareWeight;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for zeroing. ZeroScale calls the device without checking it.
        /// </summary>
        public virtual bool GetCapZeroScale(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapZeroScale;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads AsyncMode from the device. The flag does not change how this class runs calls:
        /// each call still waits for ExecuteOnWorkerThread to return.
        /// </summary>
        public virtual bool GetAsyncMode(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).AsyncMode;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only the device's flag changes. DeleteAsyncTemporaryFiles, run by Release and
        /// DisposeDevice, is the only related cleanup shown here.
        /// </summary>
        public virtual void SetAsyncMode(string ConsumerID, bool AsyncMode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the display limit. DisplayText does not shorten text to this limit before passing
        /// it to the device.
        /// </summary>
        public virtual int GetMaxDisplayTextChars(string ConsumerID)
        {
            try
            {
                int value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).MaxDisplayTextChars;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Decimal returned as is, unlike DoPriceCalculating, which truncates weights to int.
        /// </summary>
        public virtual decimal GetMaximumWeight(string ConsumerID)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).MaximumWeight;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's SalesPrice decimal. DoPriceCalculating reads the same property
        /// right after a weighing.
        /// </summary>
        public virtual decimal GetSalesPrice(string ConsumerID)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).SalesPrice;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the full decimal tare. DoPriceCalculating and ReadLiveWeightWithTare read the
        /// same property but truncate it to int, so 12.7 is 12.7 here and 12 there.
        /// </summary>
        public virtual decimal GetTareWeight(string ConsumerID)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).TareWeight;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes the decimal tare unchanged. Later reads through DoPriceCalculating will see it
        /// truncated.
        /// </summary>
        public virtual void SetTareWeight(string ConsumerID, decimal TareWeight)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).TareWeight = TareWeight;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's UnitPrice decimal without rounding.
        /// </summary>
        public virtual decimal GetUnitPrice(string ConsumerID)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).UnitPrice;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes UnitPrice straight to the device. SetUnitPriceWithWeightUnit is a separate path
        /// that also passes a weight unit and fraction.
        /// </summary>
        public virtual void SetUnitPrice(string ConsumerID, decimal UnitPrice)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).UnitPrice = UnitPrice;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only Gram, Kilogram, Ounce and Pound are in Convert, so a library unit outside these
        /// four throws KeyNotFoundException inside the delegate. That exception is logged and
        /// rethrown, not turned into a UposException.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.WeightUnit GetWeightUnit(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.WeightUnit value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // A unit missing from Convert throws KeyNotFoundException from inside the
                    // delegate.
                    value =(UnifiedPOS.Scale.V1_4.WeightUnit) ( Convert[ConcretizationDevice(sessionContext.Device).WeightUnit]);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for status updates, read through the shared worker-thread pattern.
        /// </summary>
        public virtual bool GetCapStatusUpdate(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapStatusUpdate;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the live weight property without calling ReadWeight, so no Timeout is involved.
        /// </summary>
        public virtual decimal GetScaleLiveWeight(string ConsumerID)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).ScaleLiveWeight;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The library value is looked up in Convert, which lists only Disabled and Enabled for
        /// StatusNotify, and unboxed into the contract enum.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.StatusNotify GetStatusNotify(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.StatusNotify value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value =(UnifiedPOS.Scale.V1_4.StatusNotify) ( Convert[ConcretizationDevice(sessionContext.Device).StatusNotify]);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value goes through Convert and is unboxed into the library enum. Only
        /// Disabled and Enabled have entries, so any other number sent by a client throws
        /// KeyNotFoundException inside the delegate.
        /// </summary>
        public virtual void SetStatusNotify(string ConsumerID, UnifiedPOS.Scale.V1_4.StatusNotify StatusNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).StatusNotify =(Microsoft.PointOfService.StatusNotify) ( Convert[StatusNotify]);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Convert maps Advanced, None and Standard. The translated contract value is unboxed from
        /// the System.Enum that the table returns.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.PowerReporting value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value =(UnifiedPOS.Scale.V1_4.PowerReporting) ( Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting]);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for statistics reporting. RetrieveStatistics does not consult it.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for statistics updates. UpdateStatistics does not consult it.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns CheckHealthText as the device reports it. The string is not converted to ARTS
        /// binary, and a null value is passed back unchanged.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads Claimed for one session. GetEncryptedClaimedConsumerID reads the same property
        /// across all sessions.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).Claimed;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DeviceEnabled through the worker thread.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes DeviceEnabled on the worker thread. No session-side state changes with it.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads FreezeEvents. Release sets it to true for a moment and then restores it, so a
        /// value read here after a Release matches the value set before it.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes FreezeEvents. Release and DisposeDevice also write this property, but Release
        /// puts the earlier value back afterwards.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Converts the library's PowerNotify through Convert, which lists Disabled and Enabled.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.PowerNotification value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value =(UnifiedPOS.Scale.V1_4.PowerNotification) ( Convert[ConcretizationDevice(sessionContext.Device).PowerNotify]);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value is translated and unboxed into the library enum. Any value other than
        /// Disabled or Enabled throws KeyNotFoundException inside the delegate.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.Scale.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).PowerNotify =(Microsoft.PointOfService.PowerNotification) ( Convert[PowerNotify]);

                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Convert covers all five PowerState values shown: Off, Offline, OffOffline, Online and
        /// Unknown.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.PowerState value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value =(UnifiedPOS.Scale.V1_4.PowerState) ( Convert[ConcretizationDevice(sessionContext.Device).PowerState]);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ConcretizationDevice already faults with Closed when the session holds no device. A
        /// Closed state can only be returned here for a device object that is still attached to the
        /// session.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Scale.V1_4.ControlState value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value =(UnifiedPOS.Scale.V1_4.ControlState) ( Convert[ConcretizationDevice(sessionContext.Device).State]);

                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for CompareFirmwareVersion. That method does not consult it.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability flag for UpdateFirmware. That method does not consult it.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // Validates the session only. The value comes from construction, not from the device.
            GetSessionContext(ConsumerID);
            return this._deviceControlDescription;
        }

        /// <summary>
        /// Needs no device and no worker thread. The value is fixed at construction and shared by
        /// all sessions.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // There is no try/catch here, so any exception from the session lookup propagates
            // without being logged by this method.
            GetSessionContext(ConsumerID);
            return this._deviceControlVersion;
        }

        /// <summary>
        /// Reads the service object's description from the opened device. This is the device-side
        /// counterpart of GetDeviceControlDescription.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Copies only Major, Minor and Build into the contract's version type.
        /// </summary>
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // This 0.0.0 is returned only if the delegate never assigns a value. Revision is
                // not copied into UposVersion.
                System.Version value = new System.Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });
                UposVersion uposVersion = new UposVersion();
                // With System.Version an unset Build is -1. A service version created with two
                // parts, such as 1.14, therefore reaches the client with Build -1.
                uposVersion.Build = value.Build;
                uposVersion.Major = value.Major;
                uposVersion.Minor = value.Minor;
                return uposVersion;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device object's own description string, unchanged.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the opened device object's DeviceName. This is read from the device, not from
        /// the session's DeviceName that OpenDevice used to find it.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceName;
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ConsumerID is never looked up, so even an unknown session receives the same Illegal
        /// fault.
        /// </summary>
        public bool GetZeroValid(string ConsumerID)
        {
            try
            {
                // Always faults with Illegal. The FaultException is not a PosControlException, so
                // it goes to the general catch block, is logged and is rethrown as is.
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "The scale does not support GetZeroValid.", new FaultCode("Server"));
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.Scale.V1_4.ErrorCode)(Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Neither argument is used. The call always faults before touching any session or device.
        /// </summary>
        public void SetZeroValid(string ConsumerID, bool ZeroValid)
        {
            try
            {
                // Always faults with Illegal, handled the same way as GetZeroValid.
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "The scale does not support SetZeroValid.", new FaultCode("Server"));
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode = (UnifiedPOS.Scale.V1_4.ErrorCode)(Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A null list turns off property reporting. Otherwise each name must be a public property
        /// of the concrete device type; the match is case-sensitive. Duplicate names are kept and
        /// reported twice.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.Scale.V1_4.PropertyNameList list)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The null case changes only the session and never touches the device, so it works
                // even before OpenDevice.
                if (list == null)
                {
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    // The non-null case needs an open device, because names are checked against
                    // its concrete type. Without one, ConcretizationDevice faults with Closed.
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                        Type type = device.GetType();
                        // A new list replaces any earlier one before checking begins. An empty
                        // input list therefore leaves an empty, non-null list, which still selects
                        // DataContainedEvent delivery, with no parameters.
                        sessionContext.EventRequestProperties = new List<string>();
                        foreach (string reqPropName in list)
                        {
                            // Type.GetProperty(string) finds public properties by exact name. If
                            // more than one property matches, it throws AmbiguousMatchException,
                            // which is also logged and rethrown.
                            PropertyInfo prop = type.GetProperty(reqPropName);
                            if (prop == null)
                            {
                                // On the first unknown name the whole setting is cleared, not left
                                // partly filled. The ArgumentException then reaches the general
                                // catch block and is rethrown.
                                sessionContext.EventRequestProperties = null;
                                throw new ArgumentException("Device does not have the specified property:" + reqPropName);
                            }
                            sessionContext.EventRequestProperties.Add(reqPropName);
                        }
                    });
                }
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region Device common methods

        /// <summary>
        /// Scans every open session and returns the encrypted ID of the first one whose device
        /// reports Claimed, or null if none does.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The collection is fetched once and the same instance is walked again on each
                // restart pass.
                ICollection<string> ids = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Holds IDs whose check threw InvalidOperationException. They are skipped on later
                // passes, so no restart fails on the same ID twice.
                HashSet<string> failedIDs = new HashSet<string>();

                // Only the InvalidOperationException catch sets restart, and each time it adds a
                // new ID to failedIDs. The loop therefore makes at most one more pass than there
                // are such IDs.
                bool restart;
                do
                {
                    restart = false;
                    foreach (string id in ids)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Stops at the first claimed session. The check sits at the top
                            // because the break cannot be taken from inside the delegate.
                            if (claimedConsumerID != null) { break; }

                            // Any of the caught exception types skips this ID.
                            // KeyNotFoundException, PosControlException and FaultException, such
                            // as the Closed fault for a session without a device, are ignored.
                            // InvalidOperationException excludes the ID and starts the scan again
                            // from the first ID.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                            {
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    // Written inside the worker-thread delegate and read by the
                                    // outer loop once ExecuteOnWorkerThread has returned.
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (KeyNotFoundException) { }
                        catch (InvalidOperationException) { failedIDs.Add(id); restart = true; break; }
                        catch (PosControlException) { }
                        catch (FaultException<UposException>) { }
                    }
                } while (restart);

                // Only the found ID is encrypted. When no session reports Claimed, null is
                // returned without encryption.
                if (claimedConsumerID == null)
                {
                    return null;
                }
                else
                {
                    return EncryptConsumerID(claimedConsumerID);
                }
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// A null EndpointAddress opens the session in polling mode. Otherwise events are pushed to
        /// a channel built from the "ScaleEventPort" client configuration.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null in polling mode. It is handed to CreateSessionContext, and the event
                // handlers and PollForUPOSEvent choose the delivery path by whether
                // ConsumerEventPort is null.
                UnifiedPOS.ScaleEvents.V1_4.ScaleEvent eventHandler = null;
                if (EndpointAddress != null)
                {
                    // The named client endpoint supplies binding and contract settings, and the
                    // address comes from the caller. A malformed address makes the EndpointAddress
                    // constructor throw a UriFormatException, which is logged and rethrown.
                    ChannelFactory<UnifiedPOS.ScaleEvents.V1_4.ScaleEvent> eventReceiverFactory = new ChannelFactory<UnifiedPOS.ScaleEvents.V1_4.ScaleEvent>("ScaleEventPort", new EndpointAddress(EndpointAddress));
                    // Creating the channel does not contact the client. An unreachable address
                    // shows up only later, as EndpointNotFoundException inside the event handlers'
                    // retry loops.
                    eventHandler = eventReceiverFactory.CreateChannel();
                }

                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventHandler);
                // These subscriptions connect the session's five Service events (DirectIO, Data,
                // Error, OutputComplete and StatusUpdate) to the handlers in this class. All of
                // them are in place before AddSession.
                sessionContext.ServiceDirectIOEvent += this.SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += this.SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += this.SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += this.SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += this.SessionContext_ServiceStatusUpdateEvent;
                // Per-device settings come from the ConfigDeviceBehavior on the endpoint this call
                // arrived on. If no endpoint matches, or the endpoint has no such behavior, the
                // session keeps its defaults. OperationContext.Current must be non-null, so this
                // method works only inside a WCF call.
                foreach (System.ServiceModel.Description.ServiceEndpoint se in System.ServiceModel.OperationContext.Current.Host.Description.Endpoints)
                {
                    // The endpoint is matched by comparing its address with the channel's local
                    // address. Every match overwrites the settings, so if several endpoints match,
                    // the last one wins.
                    if (se.Address.Equals(System.ServiceModel.OperationContext.Current.Channel.LocalAddress))
                    {
                        ConfigDeviceBehavior cdb = se.Behaviors.Find<ConfigDeviceBehavior>();
                        if (cdb != null)
                        {
                            sessionContext.DeviceName = cdb.deviceName;
                            // ProviderSessionTimeout is copied without conversion, unlike the two
                            // timeouts below, which are turned into milliseconds.
                            sessionContext.ProviderSessionTimeout = cdb.providerSessionTimeout;
                            // Configured in seconds and stored in milliseconds; for example, 30
                            // becomes 30000. Zero and negative values pass through unchanged, so
                            // any special meaning they have is kept.
                            sessionContext.EventPollingTimeout = cdb.eventPollingTimeout > 0 ? cdb.eventPollingTimeout * 1000 : cdb.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = cdb.eventResponseTimeout > 0 ? cdb.eventResponseTimeout * 1000 : cdb.eventResponseTimeout;
                            // This code page is used by every ARTS binary conversion in
                            // DisplayText, DirectIO and the DirectIO event paths.
                            sessionContext.CodePageConversion = cdb.codePageConversion;
                        }
                    }
                }
                // Registered last so that other calls never see a session whose handlers or
                // settings are not yet in place.
                AddSession(ConsumerID, sessionContext);

            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // OpenDevice needs an existing session, so OpenSession must come first. The
                // DeviceName it uses was set there from endpoint configuration.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device is found by the DeviceName taken from endpoint configuration.
                    PosExplorer posExplorer = new PosExplorer();
                    DeviceInfo deviceInfo = posExplorer.GetDevice(DeviceType.Scale, sessionContext.DeviceName);
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    // The four device events are attached only after Open has succeeded, and
                    // DisposeDevice detaches the same four.
                    ConcretizationDevice(sessionContext.Device).Open();
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                    ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Closing runs through ExecuteOnWorkerThread like every other device access.
                // CloseSessionResources calls DisposeDevice directly instead.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    DisposeDevice(sessionContext);
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Device and handlers are released while the session can still be looked up. Only
                // then is the session removed.
                CloseSessionResources(sessionContext);
                RemoveSessionContext(ConsumerID);

            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Calls the device's ClearInput. The session's stored DeviceEventArgs used by
                    // polling is left unchanged.
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void DisplayText(string ConsumerID, string Data)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Text arrives in ARTS binary form and is decoded with the session's code page
                    // before escape sequences are processed.
                    string s = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Data);
                    // ProcessEscapeSequence works on the decoded text, so escape sequences are
                    // recognized after ARTS decoding, not in the raw binary.
                    ConcretizationDevice(sessionContext.Device).DisplayText(ProcessEscapeSequence(s));
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual decimal ReadWeight(string ConsumerID, int Timeout)
        {
            try
            {
                decimal value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Unlike DoPriceCalculating, the weight is returned as the full decimal,
                    // without truncation.
                    value = ConcretizationDevice(sessionContext.Device).ReadWeight(Timeout);
                });
                return value;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ZeroScale(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Forwards ZeroScale to the device. Any PosControlException it raises goes
                    // through the shared translation.
                    ConcretizationDevice(sessionContext.Device).ZeroScale();
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only Internal, External and Interactive are in Convert. Any other Level value throws
        /// KeyNotFoundException inside the delegate, which is logged and rethrown.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.Scale.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // Convert returns System.Enum, so the value is unboxed into the library's enum.
                        ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Timeout is passed through unchanged. Once the claim succeeds,
                    // GetEncryptedClaimedConsumerID can report this session.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);

                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual UnifiedPOS.Scale.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // A placeholder that the delegate replaces with the device's result before the
                // fields below are copied.
                Microsoft.PointOfService.DirectIOData value = new Microsoft.PointOfService.DirectIOData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Obj must be a string or null. Any other type throws InvalidCastException on
                    // the worker thread.
                    string s = (string)(Obj);
                    // Obj arrives in ARTS binary form and is decoded with the session's settings
                    // before it reaches the device, just as DisplayText does.
                    string d = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, s);
                    value = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, d);
                });
                UnifiedPOS.Scale.V1_4.DirectIOData directIOData = new UnifiedPOS.Scale.V1_4.DirectIOData();
                // Data is copied directly. Only the object is re-encoded, with the same session
                // settings used for decoding.
                directIOData.Data = value.Data;
                // The device's returned Object must also be a string for this cast to succeed.
                directIOData.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(value.Object));
                return directIOData;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }

        }

        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Events are frozen and running handlers are allowed to finish before release,
                    // so no event is delivered for a device being released. The previous freeze
                    // state is restored afterwards.
                    bool savedFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // Freezing comes before the wait, so no new handler starts while
                    // WaitForEventHandlerReturned lets running ones finish.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = savedFreezeEvents;
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.Scale.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device is resolved once and reused for whichever reset call the name
                    // list selects.
                    Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                    // Only names are collected. Any Value on the entries is ignored for a reset.
                    List<string> names = new List<string>();
                    // A null StatisticsBuffer makes the foreach throw NullReferenceException,
                    // which is logged and rethrown.
                    foreach (UnifiedPOS.Scale.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        names.Add(stat.Name);
                    }

                    // Name convention: an empty list means all statistics. A single "" means the
                    // All category, "M_" means Manufacturer, "U_" means Upos, and any other single
                    // name is one statistic. Two or more names are passed as a list.
                    switch (names.Count)
                    {
                        case 0:
                            {
                                device.ResetStatistics();
                                break;
                            }
                        case 1:
                            {
                                string name = names[0];
                                switch (name)
                                {
                                    case "":
                                        {
                                            device.ResetStatistics(StatisticCategories.All);
                                            break;
                                        }
                                    case "M_":
                                        {
                                            device.ResetStatistics(StatisticCategories.Manufacturer);
                                            break;
                                        }
                                    case "U_":
                                        {
                                            device.ResetStatistics(StatisticCategories.Upos);
                                            break;
                                        }
                                    default:
                                        {
                                            device.ResetStatistic(name);
                                            break;
                                        }
                                }
                                break;
                            }
                        // For example, the two names "M_" and "U_" together land here and are
                        // passed as two literal statistic names, not as two categories.
                        default:
                            {
                                device.ResetStatistics(names.ToArray());
                                break;
                            }
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.Scale.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Each branch of the switch sets it from the device's answer. null is returned
                // only if the delegate never assigns it.
                string res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                    List<string> names = new List<string>();
                    // A null StatisticsBuffer throws NullReferenceException here, just as in
                    // ResetStatistics.
                    foreach (UnifiedPOS.Scale.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        names.Add(stat.Name);
                    }

                    // Names select the call by the same rules as ResetStatistics. For example, a
                    // single "U_" returns only the Upos category.
                    switch (names.Count)
                    {
                        case 0:
                            {
                                res = device.RetrieveStatistics();
                                break;
                            }
                        case 1:
                            {
                                string name = names[0];
                                switch (name)
                                {
                                    case "":
                                        {
                                            res = device.RetrieveStatistics(StatisticCategories.All);
                                            break;
                                        }
                                    case "M_":
                                        {
                                            res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                            break;
                                        }
                                    case "U_":
                                        {
                                            res = device.RetrieveStatistics(StatisticCategories.Upos);
                                            break;
                                        }
                                    default:
                                        {
                                            res = device.RetrieveStatistic(name);
                                            break;
                                        }
                                }
                                break;
                            }
                        default:
                            {
                                res = device.RetrieveStatistics(names.ToArray());
                                break;
                            }
                    }
                });
                return res;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.Scale.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                    // Each entry keeps its Value, which the single-entry branches pass together
                    // with the category or statistic name.
                    List<Microsoft.PointOfService.Statistic> names = new List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.Scale.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        names.Add(new Microsoft.PointOfService.Statistic(stat.Name, stat.Value));
                    }

                    switch (names.Count)
                    {
                        case 0:
                            {
                                // With no entries an empty array is passed; there is no separate
                                // update-all call.
                                device.UpdateStatistics(names.ToArray());
                                break;
                            }
                        case 1:
                            {
                                Microsoft.PointOfService.Statistic stat = names[0];
                                // For example, one entry named "M_" updates the whole Manufacturer
                                // category with that entry's Value, not a statistic literally
                                // named M_.
                                switch (stat.Name)
                                {
                                    case "":
                                        {
                                            device.UpdateStatistics(StatisticCategories.All, stat.Value);
                                            break;
                                        }
                                    case "M_":
                                        {
                                            device.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                            break;
                                        }
                                    case "U_":
                                        {
                                            device.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                            break;
                                        }
                                    default:
                                        {
                                            device.UpdateStatistic(stat.Name, stat.Value);
                                            break;
                                        }
                                }
                                break;
                            }
                        default:
                            {
                                device.UpdateStatistics(names.ToArray());
                                break;
                            }
                    }
                });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual UnifiedPOS.Scale.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Returned as Unknown if the callback never runs. Otherwise the converted device
                // result replaces it.
                UnifiedPOS.Scale.V1_4.CompareFirmwareResult result = UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Unknown;
                // The helper is given FirmwareFileName and calls the delegate with a temporary
                // file name. The second argument is true here and false in UpdateFirmware; its
                // meaning belongs to the helper.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true,
                    delegate(string tempFileName)
                    {
                        // The session is looked up inside the callback, after the helper has run,
                        // so an unknown ConsumerID is detected only then.
                        ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                        {
                            // The temporary copy is recorded for deletion when the device is
                            // closed, not right after the call.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            // Convert lists Different, Newer, Older, Same and Unknown for this
                            // result.
                            result =(UnifiedPOS.Scale.V1_4.CompareFirmwareResult) ( Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)]);
                        });
                    }
                );
                return result;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Same flow as CompareFirmwareVersion, but the helper receives false and the
                // device result is not returned.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false,
                    delegate(string tempFileName)
                    {
                        // As in CompareFirmwareVersion, the session lookup happens inside the
                        // helper's callback.
                        ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                        {
                            // The temporary copy is recorded for deletion when the device is
                            // closed.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                        });
                    }
                );
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), pe);
                UposException ue = new UposException();
                ue.ErrorCode =(UnifiedPOS.Scale.V1_4.ErrorCode) ( Convert[pe.ErrorCode]);
                ue.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #endregion

        #region WSPOS Common iterfaces
        /// <summary>
        /// Takes no ConsumerID and touches no device. Every caller receives the value given to the
        /// constructor.
        /// </summary>
        public virtual UnifiedPOS.Scale.V1_4.UposVersion GetWSPOSVersion()
        {
            return this._wsposVersion;
        }

        /// <summary>
        /// Handles a data event raised through the session context. The calling thread is blocked
        /// until push delivery finishes or gives up, or, in polling mode, until the client responds
        /// or the timeout passes.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                // The flag is set through sender, so this handler depends on the session context
                // raising the event with itself as sender.
                ISessionContext sessionContext = sender as ISessionContext;
                // Set before notifying and cleared in finally on every path, including failures.
                // Release and DisposeDevice call WaitForEventHandlerReturned after freezing
                // events.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    // The consumer callback runs on a new thread, but Join blocks the device event
                    // thread until delivery finishes or gives up. Any change the callback makes to
                    // e is therefore in place before the library continues.
                    Thread th = new Thread(delegate()
                    {
                        // A port that is not a ScaleEvent yields null. The first call on it then
                        // throws NullReferenceException, which ends delivery through the non-retry
                        // branch.
                        UnifiedPOS.ScaleEvents.V1_4.ScaleEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        do
                        {
                            try
                            {
                                retry = false;
                                // If the client registered property names, their current values
                                // are read by reflection at event time and sent with a
                                // DataContainedEvent. Otherwise a plain DataEvent is sent.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                                    Type type = device.GetType();
                                    UnifiedPOS.ScaleEvents.V1_4.ParameterList list = new UnifiedPOS.ScaleEvents.V1_4.ParameterList();
                                    // Values are read on each attempt, so a retry after a timeout
                                    // sends the values current at that attempt, not those of the
                                    // first attempt.
                                    foreach (string repPropName in sessionContext.EventRequestProperties)
                                    {
                                        PropertyInfo prop = type.GetProperty(repPropName);
                                        // GetValue wraps exceptions from a property getter in
                                        // TargetInvocationException, which the catch below treats
                                        // as a non-retry failure.
                                        object val = prop.GetValue(device, null);
                                        list.Add(repPropName, val);
                                    }

                                    UnifiedPOS.ScaleEvents.V1_4.DataContainedEventData dataContainedEventData = eventHandler.DataContainedEvent(
                                        sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                        e.EventId, e.TimeStamp,
                                        e.Status, list);

                                    // The consumer's answer can re-enable DataEventEnabled, which
                                    // lets the next data event be queued.
                                    if (dataContainedEventData.SetDataEventEnabled)
                                    {
                                        device.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    // Device.ToString() is sent as the event source, as in every
                                    // other event message in this class.
                                    eventHandler.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                            e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only network timeouts and an unreachable endpoint are retried,
                                // and there is no retry limit. Retrying stops only when the
                                // session is closed. Any other exception ends delivery silently
                                // for this event.
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    th.Start();
                    // Join has no timeout. With an endpoint that keeps timing out, this handler
                    // returns only once the session is closed.
                    th.Join();
                }
                else
                {
                    // Polling mode: the event is published for PollForUPOSEvent, then this thread
                    // waits up to EventResponseTimeout for SetEventResponse.
                    sessionContext.DeviceEventArgs = e;
                    // Wakes a PollForUPOSEvent waiting on DeviceEventHappened. The handler then
                    // waits on SetEventResponseCalled whether or not a poll picked the event up.
                    sessionContext.DeviceEventHappened.Signal();
                    // Wait returns false on timeout, and then nothing is changed on the device.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // DataEventEnabled is turned back on only when a response arrived in time,
                        // property reporting is active and the client asked for it.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.SetDataEventEnabled)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                // Logged and swallowed like every other exception. The finally block still clears
                // UPOSEventHandlingOnGoing.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // Read again from sender because the local declared inside the try block is out of
                // scope here.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }


        /// <summary>
        /// Same push-or-poll split as the data handler. Here the consumer's reply, or the polled
        /// response, can rewrite e.Data and e.Object before the library continues.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread th = new Thread(delegate()
                    {
                        UnifiedPOS.ScaleEvents.V1_4.ScaleEvent scaleEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        do
                        {
                            try
                            {
                                retry = false;
                                // A non-string e.Object throws InvalidCastException, which ends
                                // delivery without a retry and leaves e unchanged.
                                string o = (string)e.Object;
                                string obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, o);
                                UnifiedPOS.ScaleEvents.V1_4.DirectIOData directIOData = scaleEvent.DirectIOEvent(
                                    sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp, e.EventNumber, e.Data, obj);
                                // The consumer's reply is written back into e, so the library sees
                                // the updated Data and Object after this handler returns.
                                e.Data = directIOData.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(directIOData.Obj));
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    th.Start();
                    // Join holds the device event thread until the writes to e are done or
                    // delivery has stopped.
                    th.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // On a timeout, e.Data and e.Object keep the values the device raised.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The as cast yields null if the stored response is not a DirectIOData.
                        // The next line then throws NullReferenceException, which the outer catch
                        // logs, and e stays unchanged.
                        UnifiedPOS.Scale.V1_4.DirectIOData directIOData = sessionContext.DeviceEventResponse as UnifiedPOS.Scale.V1_4.DirectIOData;
                        e.Data = directIOData.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(directIOData.Obj));
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a device error and returns the chosen ErrorResponse to the library through e.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread th = new Thread(delegate()
                    {
                        UnifiedPOS.ScaleEvents.V1_4.ScaleEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        do
                        {
                            try
                            {
                                retry = false;
                                // Each enum is translated through EventConvert into the event
                                // contract. A value missing from the table throws
                                // KeyNotFoundException, which ends delivery and leaves
                                // e.ErrorResponse as the device set it.
                                UnifiedPOS.ScaleEvents.V1_4.ErrorResponse errorResponse = eventHandler.ErrorEvent(
                                    sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp,
                                    (UnifiedPOS.ScaleEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended,
                                    (UnifiedPOS.ScaleEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                    (UnifiedPOS.ScaleEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The consumer's chosen ErrorResponse is returned to the library
                                // through e.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the session closes while delivery keeps timing out,
                                        // the error is answered with Clear so the device is not
                                        // left waiting for a decision.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                        } while (retry);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The cast assumes SetEventResponse stored an ErrorEventResponse value. It
                        // validated the event type, so only that branch can set the response for
                        // an error event.
                        UnifiedPOS.Scale.V1_4.ErrorResponse res = (UnifiedPOS.Scale.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                    }
                    else
                    {
                        // No response within EventResponseTimeout is also answered with Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;

            }
        }

        /// <summary>
        /// Marks the handling flag and uses the same push-or-poll split as the other handlers.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread th = new Thread(delegate()
                    {
                        UnifiedPOS.ScaleEvents.V1_4.ScaleEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        do
                        {
                            try
                            {
                                retry = false;
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    // The args are published for PollForUPOSEvent, which answers this type with an
                    // empty ScaleEvent.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The response content is not used for this event type. The wait only holds
                    // the device thread until the client acknowledges or the timeout expires.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            // Declared outside the try block. The finally block re-reads sender separately, so it
            // does not depend on this assignment having run.
            ISessionContext sessionContext = null;
            try
            {
                sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread th = new Thread(delegate()
                    {
                        UnifiedPOS.ScaleEvents.V1_4.ScaleEvent eventHandler = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        do
                        {
                            try
                            {
                                retry = false;
                                // Only the status is forwarded. No reply is read back into e.
                                eventHandler.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                    e.EventId, e.TimeStamp,
                                    e.Status);
                            }
                            catch (Exception ex)
                            {
                                if ((ex is TimeoutException) || (ex is EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    th.Start();
                    th.Join();
                }
                else
                {
                    // Polling path: the args are published, and the handler is then held until
                    // SetEventResponse accepts a StatusUpdateEventResponse with the same EventID,
                    // or until the timeout passes.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ode)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ode);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext1 = sender as ISessionContext;
                sessionContext1.UPOSEventHandlingOnGoing = false;
            }
        }

        public virtual UnifiedPOS.Scale.V1_4.ScaleEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // The session lookup is the only step before the mode check, so an unknown
                // ConsumerID fails before any polling state is touched.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Polling is only allowed in polling mode. A session opened with an
                // EndpointAddress receives events by callback, so polling it is Illegal.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // Only one poll may be waiting at a time. A second caller signals the current poll
                // to give up, then waits up to EventPollingTimeout for it to report that it has
                // ended before starting its own wait.
                lock (sessionContext)
                {
                    // The Wait result is not checked, so after EventPollingTimeout this call
                    // continues whether or not the earlier poll has ended.
                    if (sessionContext.IsPollingNow) { sessionContext.OtherPollForUPOSEventCalled.Signal(); sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout); }
                }

                // Set after the lock is released. It marks this call as the active poll that the
                // next caller will pre-empt.
                sessionContext.IsPollingNow = true;

                // The result index follows the array order. 0 means a device event arrived, 1
                // means another PollForUPOSEvent pre-empted this one, and any other value means
                // the wait timed out.
                int i = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
                try
                {
                    // Both timeout and pre-emption return null to the client instead of a fault.
                    if (i != 0)//whether happened device event or not.
                    {
                        // A timeout and a pre-emption both return null. Only the log line records
                        // which of the two happened.
                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    else if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        // DeviceEventArgs holds whatever the latest device handler stored before
                        // signalling. The type tests below choose the contract event to build.
                        DirectIOEventArgs deviceEvent = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        UnifiedPOS.Scale.V1_4.ScaleEvent scaleEvent = new UnifiedPOS.Scale.V1_4.ScaleEvent();
                        scaleEvent.DirectIOEvent = new UnifiedPOS.Scale.V1_4.DirectIOEvent();
                        scaleEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        scaleEvent.DirectIOEvent.EventID = deviceEvent.EventId;
                        scaleEvent.DirectIOEvent.TimeStamp = deviceEvent.TimeStamp;
                        scaleEvent.DirectIOEvent.EventNumber = deviceEvent.EventNumber;
                        scaleEvent.DirectIOEvent.Data = deviceEvent.Data;
                        // The DirectIO object is re-encoded to ARTS binary for the client.
                        scaleEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(deviceEvent.Object));
                        return scaleEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs deviceEvent = sessionContext.DeviceEventArgs as DataEventArgs;
                        UnifiedPOS.Scale.V1_4.ScaleEvent scaleEvent = new UnifiedPOS.Scale.V1_4.ScaleEvent();
                        if (sessionContext.EventRequestProperties == null)
                        {
                            scaleEvent.DataEvent = new UnifiedPOS.Scale.V1_4.DataEvent();
                            scaleEvent.DataEvent.Source = sessionContext.Device.ToString();
                            scaleEvent.DataEvent.EventID = deviceEvent.EventId;
                            scaleEvent.DataEvent.TimeStamp = deviceEvent.TimeStamp;
                            scaleEvent.DataEvent.Status = deviceEvent.Status;
                        }
                        else
                        {
                            // These property reads run on the polling caller's thread, not through
                            // ExecuteOnWorkerThread, while the device handler is still waiting for
                            // SetEventResponse.
                            Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
                            Type type = device.GetType();
                            UnifiedPOS.Scale.V1_4.ParameterList list = new UnifiedPOS.Scale.V1_4.ParameterList();
                            foreach (string repPropName in sessionContext.EventRequestProperties)
                            {
                                PropertyInfo prop = type.GetProperty(repPropName);
                                object val = prop.GetValue(device, null);
                                list.Add(repPropName, val);
                            }
                            scaleEvent.DataContainedEvent = new UnifiedPOS.Scale.V1_4.DataContainedEvent();
                            scaleEvent.DataContainedEvent.Source = sessionContext.Device.ToString();
                            scaleEvent.DataContainedEvent.EventID = deviceEvent.EventId;
                            scaleEvent.DataContainedEvent.TimeStamp = deviceEvent.TimeStamp;
                            scaleEvent.DataContainedEvent.Status = deviceEvent.Status;
                            scaleEvent.DataContainedEvent.Parameters = list;
                        }
                        return scaleEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs deviceEvent = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        UnifiedPOS.Scale.V1_4.ScaleEvent scaleEvent = new UnifiedPOS.Scale.V1_4.ScaleEvent();
                        scaleEvent.ErrorEvent = new UnifiedPOS.Scale.V1_4.ErrorEvent();
                        scaleEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        scaleEvent.ErrorEvent.EventID = deviceEvent.EventId;
                        scaleEvent.ErrorEvent.TimeStamp = deviceEvent.TimeStamp;
                        scaleEvent.ErrorEvent.ErrorCode = (UnifiedPOS.Scale.V1_4.ErrorCode)EventConvert[deviceEvent.ErrorCode];
                        scaleEvent.ErrorEvent.ErrorCodeExtended = deviceEvent.ErrorCodeExtended;
                        scaleEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.Scale.V1_4.ErrorLocus)EventConvert[deviceEvent.ErrorLocus];
                        scaleEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.Scale.V1_4.ErrorResponse)EventConvert[deviceEvent.ErrorResponse];
                        return scaleEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        // An output-complete event produces a ScaleEvent with no member set.
                        return new UnifiedPOS.Scale.V1_4.ScaleEvent();
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs deviceEvent = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        UnifiedPOS.Scale.V1_4.ScaleEvent scaleEvent = new UnifiedPOS.Scale.V1_4.ScaleEvent();
                        scaleEvent.StatusUpdateEvent = new UnifiedPOS.Scale.V1_4.StatusUpdateEvent();
                        scaleEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        scaleEvent.StatusUpdateEvent.EventID = deviceEvent.EventId;
                        scaleEvent.StatusUpdateEvent.TimeStamp = deviceEvent.TimeStamp;

                        scaleEvent.StatusUpdateEvent.Status = deviceEvent.Status;

                        return scaleEvent;
                    }
                    else
                    {
                        // Reached only if DeviceEventArgs holds a type the handlers above never
                        // store.
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared in finally so an early return or a fault does not leave the session
                    // marked as polling.
                    sessionContext.IsPollingNow = false;
                    // A pre-empted poll (i == 1) signals PreviousPollForUPOSEventEnded, which
                    // releases the caller blocked in the lock above. So does a poll that timed out
                    // or got an event but was signalled by a newer poll; Wait(0) clears that signal.
                    if (i == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // Releases a newer PollForUPOSEvent waiting in the lock above, so it can
                        // start its own wait.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception e)
            {
                // No PosControlException mapping here. Every failure, including the Illegal fault
                // for callback mode, is logged and rethrown as is.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Completes a device event that is being delivered in polling mode. The response kind must
        /// match the type of the pending DeviceEventArgs and its EventID must match, otherwise the
        /// call faults with Illegal and the device handler keeps waiting until
        /// EventResponseTimeout.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.Scale.V1_4.ScaleEventResponse Response)
        {
            try
            {
                // SetEventResponse is allowed only in polling mode, which is checked right after
                // the session lookup, just as in PollForUPOSEvent.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // The members are checked in this order, and the first non-null one is the only
                // one used; any others are ignored.
                if (Response.DirectIOEventResponse != null)
                {
                    DirectIOEventArgs DirectIOEventArgs = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (DirectIOEventArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    else if (!(Response.DirectIOEventResponse.EventID == DirectIOEventArgs.EventId))
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Stored for the DirectIO handler, which reads it back as
                    // UnifiedPOS.Scale.V1_4.DirectIOData.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain DataEventResponse only has its EventID checked. Nothing is stored
                    // before the handler is released.
                    DataEventArgs DataEventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (DataEventArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (!(Response.DataEventResponse.EventID == DataEventArgs.EventId))
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    DataEventArgs DataEventArgs = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (DataEventArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (!(Response.DataContainedEventResponse.EventID == DataEventArgs.EventId))
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Both flags are stored on the session for the data event handler to act on
                    // after it is released.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs DeviceErrorEventArgs = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (DeviceErrorEventArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (!(Response.ErrorEventResponse.EventID == DeviceErrorEventArgs.EventId))
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Stored as the Scale contract's ErrorResponse. The error handler converts it
                    // through EventConvert.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    StatusUpdateEventArgs StatusUpdateEventArgs = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (StatusUpdateEventArgs == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (!(Response.StatusUpdateEventResponse.EventID == StatusUpdateEventArgs.EventId))
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with every member null ends here, and the waiting handler is not
                    // signalled.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // Reached only after one branch validated the response. The signal releases the
                // device event handler blocked on SetEventResponseCalled.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region Abstract Method
        /// <summary>
        /// Adds nothing of its own. Disposal is left entirely to the base class.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Called with throwWhenExistId true when a new ID must not be in use yet, and with false
        /// when the ID must belong to an open session. Both failures, and a malformed ID, fault
        /// with Illegal.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check comes first, so a malformed ID reports Invalid sessionID whatever
            // throwWhenExistId is.
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // DisposeDevice is called here on the calling thread, not through
            // ExecuteOnWorkerThread as CloseDevice does, and it runs before CloseSessionBase.
            DisposeDevice(sessionContext);
            base.CloseSessionBase(sessionContext, null, this.SessionContext_ServiceDirectIOEvent, this.SessionContext_ServiceErrorEvent,
                this.SessionContext_ServiceOutputCompleteEvent, this.SessionContext_ServiceStatusUpdateEvent);
        }
        #endregion

        #region Device completement

        /// <summary>
        /// Does nothing for a session without a device or one already closed. After this runs,
        /// Device is null, so later calls fail in ConcretizationDevice with a Closed fault.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session that never opened a device, or already had Device cleared, returns here
            // with nothing done.
            if (sessionContext.Device == null) { return; }
            Microsoft.PointOfService.Scale device = ConcretizationDevice(sessionContext.Device);
            // A device already in Closed state is left alone, including its event subscriptions
            // and its Device reference.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // Freezing events and waiting for running handlers comes before Close, so no
                // handler touches the device while it closes.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                device.Close();
                // The handlers are detached after Close, matching the four that OpenDevice
                // attached.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                // Device is cleared only in this branch, so an already-Closed device object stays
                // attached to the session.
                sessionContext.Device = null;
                // Temporary files are deleted after Device is cleared. The same cleanup runs on
                // Release.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// A null device becomes a Closed fault. A device of another type yields null through the
        /// as cast, not an exception.
        /// </summary>
        protected virtual Microsoft.PointOfService.Scale ConcretizationDevice(PosDevice device)
        {
            // Every device access in this class passes through here, so a session without a device
            // always faults with Closed before any library call is made.
            if (device == null)
            {
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.Scale.V1_4.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
            }
            return device as Microsoft.PointOfService.Scale;
        }

        /// <summary>
        /// Casts the consumer event port to the scale event contract.
        /// </summary>
        /// <param name="deviceEvent">Event port as 'ConsumerEventPort' in 'ISessionContext'</param>
        /// <returns></returns>
        protected virtual UnifiedPOS.ScaleEvents.V1_4.ScaleEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // Returns null if the port does not implement the scale event contract.
            return deviceEvent as UnifiedPOS.ScaleEvents.V1_4.ScaleEvent;
        }

        #endregion

        #region Convert

        /// <summary>
        /// Dictionary to Convert multiple different enumerations
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>() { { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.Scale.V1_4.PowerReporting.Advanced }, { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.Scale.V1_4.PowerReporting.None }, { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.Scale.V1_4.PowerReporting.Standard }, { UnifiedPOS.Scale.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced }, { UnifiedPOS.Scale.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None }, { UnifiedPOS.Scale.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard }, { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.Scale.V1_4.PowerNotification.Disabled }, { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.Scale.V1_4.PowerNotification.Enabled }, { UnifiedPOS.Scale.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled }, { UnifiedPOS.Scale.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled }, { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.Scale.V1_4.PowerState.Off }, { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.Scale.V1_4.PowerState.Offline }, { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.Scale.V1_4.PowerState.OffOffline }, { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.Scale.V1_4.PowerState.Online }, { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.Scale.V1_4.PowerState.Unknown }, { UnifiedPOS.Scale.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off }, { UnifiedPOS.Scale.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline }, { UnifiedPOS.Scale.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline }, { UnifiedPOS.Scale.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online }, { UnifiedPOS.Scale.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown }, { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.Scale.V1_4.ControlState.Busy }, { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.Scale.V1_4.ControlState.Closed }, { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.Scale.V1_4.ControlState.Error }, { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.Scale.V1_4.ControlState.Idle }, { UnifiedPOS.Scale.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy }, { UnifiedPOS.Scale.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed }, { UnifiedPOS.Scale.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error }, { UnifiedPOS.Scale.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle }, { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.Scale.V1_4.HealthCheckLevel.External }, { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.Scale.V1_4.HealthCheckLevel.Interactive }, { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.Scale.V1_4.HealthCheckLevel.Internal }, { UnifiedPOS.Scale.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External }, { UnifiedPOS.Scale.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive }, { UnifiedPOS.Scale.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal }, { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Different }, { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Newer }, { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Older }, { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Same }, { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Unknown }, { UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different }, { UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer }, { UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older }, { UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same }, { UnifiedPOS.Scale.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown }, { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.Scale.V1_4.ErrorCode.Busy }, { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.Scale.V1_4.ErrorCode.Claimed }, { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.Scale.V1_4.ErrorCode.Closed }, { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.Scale.V1_4.ErrorCode.Deprecated }, { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.Scale.V1_4.ErrorCode.Disabled }, { Microsoft.PointOfService.ErrorCode.Existing, UnifiedPOS.Scale.V1_4.ErrorCode.Exists }, { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.Scale.V1_4.ErrorCode.Extended }, { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.Scale.V1_4.ErrorCode.Failure }, { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.Scale.V1_4.ErrorCode.Illegal }, { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.Scale.V1_4.ErrorCode.NoExist }, { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.Scale.V1_4.ErrorCode.NoHardware }, { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.Scale.V1_4.ErrorCode.NoService }, { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.Scale.V1_4.ErrorCode.NotClaimed }, { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.Scale.V1_4.ErrorCode.Offline }, { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.Scale.V1_4.ErrorCode.Timeout }, { UnifiedPOS.Scale.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy }, { UnifiedPOS.Scale.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed }, { UnifiedPOS.Scale.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed }, { UnifiedPOS.Scale.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated }, { UnifiedPOS.Scale.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled }, { UnifiedPOS.Scale.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Existing }, { UnifiedPOS.Scale.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended }, { UnifiedPOS.Scale.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure }, { UnifiedPOS.Scale.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal }, { UnifiedPOS.Scale.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist }, { UnifiedPOS.Scale.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware }, { UnifiedPOS.Scale.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService }, { UnifiedPOS.Scale.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed }, { UnifiedPOS.Scale.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline }, { UnifiedPOS.Scale.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout }, { UnifiedPOS.Scale.V1_4.StatusNotify.Disabled, Microsoft.PointOfService.StatusNotify.Disabled }, { UnifiedPOS.Scale.V1_4.StatusNotify.Enabled, Microsoft.PointOfService.StatusNotify.Enabled }, { Microsoft.PointOfService.StatusNotify.Disabled, UnifiedPOS.Scale.V1_4.StatusNotify.Disabled }, { Microsoft.PointOfService.StatusNotify.Enabled, UnifiedPOS.Scale.V1_4.StatusNotify.Enabled }, { UnifiedPOS.Scale.V1_4.WeightUnit.Gram, Microsoft.PointOfService.WeightUnit.Gram }, { UnifiedPOS.Scale.V1_4.WeightUnit.Kilogram, Microsoft.PointOfService.WeightUnit.Kilogram }, { UnifiedPOS.Scale.V1_4.WeightUnit.Ounce, Microsoft.PointOfService.WeightUnit.Ounce }, { UnifiedPOS.Scale.V1_4.WeightUnit.Pound, Microsoft.PointOfService.WeightUnit.Pound }, { Microsoft.PointOfService.WeightUnit.Gram, UnifiedPOS.Scale.V1_4.WeightUnit.Gram }, { Microsoft.PointOfService.WeightUnit.Kilogram, UnifiedPOS.Scale.V1_4.WeightUnit.Kilogram }, { Microsoft.PointOfService.WeightUnit.Ounce, UnifiedPOS.Scale.V1_4.WeightUnit.Ounce }, { Microsoft.PointOfService.WeightUnit.Pound, UnifiedPOS.Scale.V1_4.WeightUnit.Pound } };

        /// <summary>
        /// Same kind of two-way map for the event contract (UnifiedPOS.ScaleEvents.V1_4). It also
        /// maps UnifiedPOS.Scale.V1_4.ErrorResponse to the library type, one way only. The polling
        /// path needs this because SetEventResponse stores the response in the Scale contract's
        /// enum.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>() { { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Busy }, { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Claimed }, { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Closed }, { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Deprecated }, { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Disabled }, { Microsoft.PointOfService.ErrorCode.Existing, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Exists }, { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Extended }, { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Failure }, { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Illegal }, { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoExist }, { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoHardware }, { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoService }, { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NotClaimed }, { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Offline }, { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Timeout }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Existing }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline }, { UnifiedPOS.ScaleEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout }, { Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.Input }, { Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.InputData }, { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.Output }, { UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input }, { UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData }, { UnifiedPOS.ScaleEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output }, { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.Clear }, { Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.ContinueInput }, { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.Retry }, { UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear }, { UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput }, { UnifiedPOS.ScaleEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry }, { UnifiedPOS.Scale.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear }, { UnifiedPOS.Scale.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput }, { UnifiedPOS.Scale.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry } };
        #endregion
    }
}
