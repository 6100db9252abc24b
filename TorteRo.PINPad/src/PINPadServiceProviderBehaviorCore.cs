/*
 * Serves a PINPad device to web-service clients through a session per ConsumerID. Most contract
 * calls fetch the caller's session, run the device access as a delegate on that session's worker
 * thread, and translate between Microsoft.PointOfService types and the web-service types through
 * the Convert and EventConvert tables. Device events reach the client in one of two modes fixed at
 * OpenSession: callback mode calls the client's event endpoint on a helper thread and retries on
 * network failure, while polling mode hands the event to PollForUPOSEvent and waits for
 * SetEventResponse. The handlers set UPOSEventHandlingOnGoing so that Release and DisposeDevice
 * can wait for them before closing. A session runs OpenSession, OpenDevice, then Claim and the
 * other device calls, and ends with CloseDevice or CloseSession.
 */
using Microsoft.PointOfService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Reflection;

namespace TorteRo.PINPad
{
    /// <summary>
    /// Provider side PINPad sevice supporting class.
    /// </summary>
    public class PINPadServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.PINPad.V1_4.PINPad, IDisposable
    {
        #region declarate class-instance member variable.
        /// <summary>
        /// Device control description
        /// </summary>
        private String _deviceControlDescription;

        /// <summary>
        /// Device control version
        /// </summary>
        private UnifiedPOS.PINPad.V1_4.UposVersion _deviceControlVersion;

        /// <summary>
        /// WSPOS version
        /// </summary>
        private UnifiedPOS.PINPad.V1_4.UposVersion _wsposVersion;
        #endregion



        #region constructor and destructor
        /// <summary>
        /// Kept private so every instance is built through the public constructor, which fills all
        /// three version and description fields.
        /// </summary>
        private PINPadServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="deviceControlDescription"></param>
        /// <param name="deviceControlVersion"></param>
        /// <param name="wsposVersion"></param>
        /// <param name="providerSessionTimeoutCheckPeriod"></param>
        public PINPadServiceProviderBehaviorCore(string deviceControlDescription,
                                            UnifiedPOS.PINPad.V1_4.UposVersion deviceControlVersion,
                                            UnifiedPOS.PINPad.V1_4.UposVersion wsposVersion,
                                            int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // These three values are returned as they are by the DeviceControl and WSPOS version
            // getters, and no device is asked for them.
            _deviceControlDescription = deviceControlDescription;
            // Stored as given. GetDeviceControlVersion hands it back after only a ConsumerID
            // lookup, and nothing in this class checks or changes the value.
            _deviceControlVersion = deviceControlVersion;
            // Read only by GetWSPOSVersion, the one contract member here that makes no session
            // lookup at all, so this value is available even before any OpenSession.
            _wsposVersion = wsposVersion;
        }
        #endregion



        #region public-method
        #region UnifiedPOS.PINPad.V1_4.PINPad
        #region property access method.
        /// <summary>
        /// DataCount get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Int32 GetDataCount(string ConsumerID)
        {
            // Every member below uses the same error pattern. A PosControlException from the
            // device becomes a typed UposException fault, with its error code mapped through
            // Convert and ErrorCodeExtended passed on. Any other exception is logged and rethrown
            // unchanged.
            try
            {
                // The delegate overwrites the zero start value. A caller would see 0 only if the
                // delegate were never run, so 0 is not a device answer.
                Int32 res = 0;
                // The session context holds this consumer's device and the worker thread that owns
                // it. All device access is routed through that thread.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // The lambda writes into the captured local, so the value returned below is only
                // meaningful once ExecuteOnWorkerThread has run the delegate to completion.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // ConcretizationDevice turns a session whose Device is still null, before
                    // OpenDevice or after CloseDevice, into a Closed fault. That fault is not a
                    // PosControlException, so it passes through the generic catch below and
                    // reaches the client as it is.
                    res = ConcretizationDevice(sessionContext.Device).DataCount;
                });
                // Returned only after ExecuteOnWorkerThread has come back, so res holds the value
                // the delegate read from the device.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Logging happens before the fault is built, so the device exception is recorded
                // even when the Convert lookup below throws for an unmapped error code.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A new detail object is built for each failure. Only ErrorCode and
                // ErrorCodeExtended are filled, so every other member of UposException keeps its
                // default.
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                // Convert is keyed by enum value in both directions. An error code that has no
                // entry throws KeyNotFoundException here, and that exception leaves the method as
                // a plain exception rather than as a fault.
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied without any table lookup, so a device-specific
                // number reaches the client exactly as the device reported it.
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The fault reason is the device exception's message text, and the typed detail
                // carries the codes a client can test. A client catching FaultException of
                // UposException sees both.
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                // Everything that is not a PosControlException lands here: the Closed fault, a
                // KeyNotFoundException from a table lookup, and any other runtime error. Each is
                // logged and then rethrown.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // The bare throw keeps the original exception object and its stack trace, so the
                // service channel receives exactly what was raised.
                throw;
            }
        }

        /// <summary>
        /// DataEventEnabled get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // false is only the start value. The delegate replaces it with the device's
                // current flag, which a data event reply may already have turned back on.
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // In both delivery modes the data event handlers can set this flag to true
                    // after a client reply asks for it, so two reads on either side of an event
                    // may differ.
                    res = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DataEventEnabled set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="DataEventEnabled"></param>
        public virtual void SetDataEventEnabled(string ConsumerID, System.Boolean DataEventEnabled)
        {
            try
            {
                // The session is fetched on the calling thread. The new value is written only
                // inside the delegate, on the session's worker thread.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The captured bool is written unchanged. The data event handlers also write
                    // true to this property when a reply sets SetDataEventEnabled, so a later
                    // event reply can switch a false set here back on.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                   ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapDisplay get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.PINPad.V1_4.PINPadDisplay GetCapDisplay(string ConsumerID)
        {
            // The variable needs a value before the return below, because the compiler cannot tell
            // that the lambda assigns it. The None start value meets that rule.
            global::UnifiedPOS.PINPad.V1_4.PINPadDisplay res;
            try
            {
                // This default is returned only if the worker delegate never assigns a value.
                res = UnifiedPOS.PINPad.V1_4.PINPadDisplay.None;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device enum is mapped to the web-service enum through Convert. A value
                    // with no table entry throws KeyNotFoundException.
                    res = (UnifiedPOS.PINPad.V1_4.PINPadDisplay)Convert[ConcretizationDevice(sessionContext.Device).CapDisplay];
                });
                // The value returned is always the web-service PINPadDisplay that Convert produced
                // inside the delegate, never the raw device enum.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapKeyboard get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapKeyboard(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The capability is a plain bool, so it crosses to the client without a table
                    // lookup.
                    res = ConcretizationDevice(sessionContext.Device).CapKeyboard;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapLanguage get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.PINPadLanguage GetCapLanguage(string ConsumerID)
        {
            // This is declared outside the try for the same reason as in GetCapDisplay. It must be
            // definitely assigned before the return, which the NONE start value ensures.
            UnifiedPOS.PINPad.V1_4.PINPadLanguage res;
            try
            {
                // NONE is the web-service spelling. The table maps it to PinPadLanguage.None.
                res = global::UnifiedPOS.PINPad.V1_4.PINPadLanguage.NONE;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device's PinPadLanguage.None comes back as the web-service NONE, and
                    // every other value keeps its name, so One maps to One and Unrestricted to
                    // Unrestricted.
                    res = (UnifiedPOS.PINPad.V1_4.PINPadLanguage)Convert[ConcretizationDevice(sessionContext.Device).CapLanguage];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapMACCalculation get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapMACCalculation(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The contract name spells MAC in capitals while the library property is
                    // CapMacCalculation. Only the name differs, and the bool passes through
                    // untouched.
                    res = ConcretizationDevice(sessionContext.Device).CapMacCalculation;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapTone get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapTone(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool capability, returned as the device reports it.
                    res = ConcretizationDevice(sessionContext.Device).CapTone;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AccountNumber get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetAccountNumber(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The account number is handed back as plain text with no ARTS or code-page
                    // conversion, unlike the track data getters further down. A null from the
                    // device stays null.
                    res = ConcretizationDevice(sessionContext.Device).AccountNumber;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AccountNumber set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="AccountNumber"></param>
        public virtual void SetAccountNumber(string ConsumerID, System.String AccountNumber)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The value is written as received, including null or an empty string. What
                    // the device does with such a value decides the outcome, and a
                    // PosControlException it raises is turned into a UposException fault.
                    ConcretizationDevice(sessionContext.Device).AccountNumber = AccountNumber;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AdditionalSecurityInformation get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetAdditionalSecurityInformation(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Returned as plain text, with no conversion between device and client form.
                    res = ConcretizationDevice(sessionContext.Device).AdditionalSecurityInformation;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Amount get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Decimal GetAmount(string ConsumerID)
        {
            try
            {
                Decimal res = 0;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Decimal keeps its full precision across the boundary, and no scaling to
                    // minor units is done, so 12.50 on the device is 12.50 for the client.
                    res = ConcretizationDevice(sessionContext.Device).Amount;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Amount set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Amount"></param>
        public virtual void SetAmount(string ConsumerID, System.Decimal Amount)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The decimal is written as received. A client sending 12.50 sets the device
                    // Amount to 12.50, and any limit on the amount is left for the device to
                    // check.
                    ConcretizationDevice(sessionContext.Device).Amount = Amount;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AvailableLanguagesList get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.PINPad.V1_4.LanguageList GetAvailableLanguagesList(string ConsumerID)
        {
            try
            {
                // The result holds only the culture names, so the client receives strings rather
                // than CultureInfo objects. An empty device list gives an empty LanguageList.
                UnifiedPOS.PINPad.V1_4.LanguageList res = new  UnifiedPOS.PINPad.V1_4.LanguageList();
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device list is read once on the worker thread and copied into the
                    // contract list, so the client holds a snapshot taken at this call.
                    var value = ConcretizationDevice(sessionContext.Device).AvailableLanguagesList;
                    foreach(var item in value)
                    {
                        // Name is the culture name, such as en-US, the same form that
                        // SetPromptLanguage turns back into a CultureInfo.
                        res.Add(item.Name);
                    }
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// AvailablePromptsList get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.PINPad.V1_4.PINPadMessageList GetAvailablePromptsList(string ConsumerID)
        {
            try
            {
                UnifiedPOS.PINPad.V1_4.PINPadMessageList res = new UnifiedPOS.PINPad.V1_4.PINPadMessageList();
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The prompt values are copied in the order the device lists them. A client
                    // passes one of these integers back through SetPrompt.
                    var value = ConcretizationDevice(sessionContext.Device).AvailablePromptsList;
                    foreach(var item in value)
                    {
                        // Prompts are sent as their integer enum values. SetPrompt casts them back
                        // the same way.
                        res.Add((int)item);
                    }
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// EncryptedPIN get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetEncryptedPIN(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The encrypted PIN is returned as the device string, without the ARTS
                    // conversion that ComputeMAC applies to its result.
                    res = ConcretizationDevice(sessionContext.Device).EncryptedPin;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MaximumPINLength get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Int32 GetMaximumPINLength(string ConsumerID)
        {
            try
            {
                Int32 res = 0;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Read straight from the device. Nothing here compares it with
                    // MinimumPINLength.
                    res = ConcretizationDevice(sessionContext.Device).MaximumPinLength;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MaximumPINLength set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="MaximumPINLength"></param>
        public virtual void SetMaximumPINLength(string ConsumerID, System.Int32 MaximumPINLength)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // No range check is made here, so a maximum below the current minimum, for
                    // example, is passed on and the device decides whether to accept it.
                    ConcretizationDevice(sessionContext.Device).MaximumPinLength = MaximumPINLength;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MerchantID get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetMerchantID(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain string pass-through, and a null from the device stays null.
                    res = ConcretizationDevice(sessionContext.Device).MerchantId;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MerchantID set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="MerchantID"></param>
        public virtual void SetMerchantID(string ConsumerID, System.String MerchantID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Written as received, with no conversion of the text.
                    ConcretizationDevice(sessionContext.Device).MerchantId = MerchantID;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MinimumPINLength get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Int32 GetMinimumPINLength(string ConsumerID)
        {
            try
            {
                Int32 res = 0;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Read straight from the device, with no check against the maximum length.
                    res = ConcretizationDevice(sessionContext.Device).MinimumPinLength;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// MinimumPINLength set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="MinimumPINLength"></param>
        public virtual void SetMinimumPINLength(string ConsumerID, System.Int32 MinimumPINLength)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Like SetMaximumPINLength, the value goes to the device unchecked. The two
                    // setters are separate calls, so the client chooses their order.
                    ConcretizationDevice(sessionContext.Device).MinimumPinLength = MinimumPINLength;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PINEntryEnabled get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetPINEntryEnabled(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Reports the device's current flag. EnablePINEntry is the call that starts
                    // PIN entry; this getter only reads the state.
                    res = ConcretizationDevice(sessionContext.Device).PinEntryEnabled;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Prompt get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Int32 GetPrompt(string ConsumerID)
        {
            try
            {
                // Zero is only the start value the compiler needs. The delegate replaces it with
                // the device prompt.
                Int32 res = 0;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The prompt is sent as the raw integer of PinPadMessage, and no table lookup
                    // is made.
                    res = (int)ConcretizationDevice(sessionContext.Device).Prompt;
                });
                // The integer returned is the enum's numeric value, the same number that
                // AvailablePromptsList gives for that prompt.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Prompt set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Prompt"></param>
        public virtual void SetPrompt(string ConsumerID, System.Int32 Prompt)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The int is cast straight to PinPadMessage without a range check. Any value
                    // the device refuses surfaces as the device's own exception.
                    ConcretizationDevice(sessionContext.Device).Prompt = (Microsoft.PointOfService.PinPadMessage)Prompt;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PromptLanguage get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetPromptLanguage(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Only the culture name is returned, and SetPromptLanguage rebuilds the
                    // culture from that name.
                    res = ConcretizationDevice(sessionContext.Device).PromptLanguage.Name;
                });
                // If the device reports a null PromptLanguage, reading Name throws
                // NullReferenceException, which goes through the generic catch and is rethrown.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PromptLanguage set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="PromptLanguage"></param>
        public virtual void SetPromptLanguage(string ConsumerID, System.String PromptLanguage)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // A null PromptLanguage makes the CultureInfo constructor throw
                // ArgumentNullException. Like an unknown culture name, that is logged and rethrown
                // rather than turned into a UposException fault.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // CultureInfo throws CultureNotFoundException for an unknown name. That
                    // exception goes through the generic catch and is rethrown without being
                    // turned into a fault.
                    ConcretizationDevice(sessionContext.Device).PromptLanguage = new System.Globalization.CultureInfo(PromptLanguage);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// TerminalID get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetTerminalID(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain string pass-through from the device.
                    res = ConcretizationDevice(sessionContext.Device).TerminalId;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// TerminalID set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="TerminalID"></param>
        public virtual void SetTerminalID(string ConsumerID, System.String TerminalID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Written as received, with no conversion of the text.
                    ConcretizationDevice(sessionContext.Device).TerminalId = TerminalID;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track1Data get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Byte[] GetTrack1Data(string ConsumerID)
        {
            try
            {
                // null stays only if the delegate does not assign. Otherwise res holds whatever
                // ConvertDeviceBytesToWSPOSBytes returns for the device bytes.
                Byte[] res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The raw track bytes are read first and converted in a separate step, both on
                    // the worker thread.
                    var value = ConcretizationDevice(sessionContext.Device).Track1Data;
                    // Track data read from the device passes through the session's legacy and
                    // code-page conversion before it is returned; the setters convert back.
                    res = ConvertDeviceBytesToWSPOSBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, value);
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track1Data set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Track1Data"></param>
        public virtual void SetTrack1Data(string ConsumerID, System.Byte[] Track1Data)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The client bytes are converted to device form before the assignment, using
                    // the session's IsLegacySO and the CodePageConversion flag that OpenSession
                    // copied from the endpoint configuration. This is the reverse of the
                    // conversion the Track1Data getter applies.
                    ConcretizationDevice(sessionContext.Device).Track1Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track1Data);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track2Data get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Byte[] GetTrack2Data(string ConsumerID)
        {
            try
            {
                Byte[] res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Track two follows the same read-then-convert path as Track1Data; only the
                    // device property differs.
                    var value = ConcretizationDevice(sessionContext.Device).Track2Data;
                    res = ConvertDeviceBytesToWSPOSBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, value);
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track2Data set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Track2Data"></param>
        public virtual void SetTrack2Data(string ConsumerID, System.Byte[] Track2Data)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The conversion rule is the same as in SetTrack1Data, applied to track two.
                    ConcretizationDevice(sessionContext.Device).Track2Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track2Data);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track3Data get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Byte[] GetTrack3Data(string ConsumerID)
        {
            try
            {
                Byte[] res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Track three is read and converted with the session's settings, as for the
                    // other tracks.
                    var value = ConcretizationDevice(sessionContext.Device).Track3Data;
                    res = ConvertDeviceBytesToWSPOSBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, value);
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track3Data set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Track3Data"></param>
        public virtual void SetTrack3Data(string ConsumerID, System.Byte[] Track3Data)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The bytes for track three are converted to device form before the
                    // assignment.
                    ConcretizationDevice(sessionContext.Device).Track3Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track3Data);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track4Data get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Byte[] GetTrack4Data(string ConsumerID)
        {
            try
            {
                Byte[] res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Track four uses the same read-then-convert path.
                    var value = ConcretizationDevice(sessionContext.Device).Track4Data;
                    res = ConvertDeviceBytesToWSPOSBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, value);
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Track4Data set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Track4Data"></param>
        public virtual void SetTrack4Data(string ConsumerID, System.Byte[] Track4Data)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The bytes for track four are converted to device form before the assignment,
                    // as for tracks one to three.
                    ConcretizationDevice(sessionContext.Device).Track4Data = ConvertWSPOSBytesToDeviceBytes(sessionContext.IsLegacySO, sessionContext.CodePageConversion, Track4Data);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// TransactionType get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.EFTTransactionType GetTransactionType(string ConsumerID)
        {
            try
            {
                // Inquiry is only the fallback if the delegate does not run. The real value always
                // comes through Convert.
                UnifiedPOS.PINPad.V1_4.EFTTransactionType res = global::UnifiedPOS.PINPad.V1_4.EFTTransactionType.Inquiry;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A device transaction type with no entry in Convert throws
                    // KeyNotFoundException. The table lists Admin, Credit, Debit, Inquiry and
                    // Reconcile.
                    res = (UnifiedPOS.PINPad.V1_4.EFTTransactionType)Convert[ConcretizationDevice(sessionContext.Device).TransactionType];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// TransactionType set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="TransactionType"></param>
        public virtual void SetTransactionType(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.EFTTransactionType TransactionType)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // The lookup runs inside the delegate before the assignment, so a value with no
                // table entry fails without changing the device.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The web-service enum is mapped back to EftTransactionType through the same
                    // two-way Convert table.
                    ConcretizationDevice(sessionContext.Device).TransactionType = (Microsoft.PointOfService.EftTransactionType)Convert[TransactionType];
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapPowerReporting get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // None is the start value the compiler needs. The device answer arrives through
                // Convert, so Standard maps to Standard and Advanced to Advanced.
                UnifiedPOS.PINPad.V1_4.PowerReporting res = global::UnifiedPOS.PINPad.V1_4.PowerReporting.None;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    res = (global::UnifiedPOS.PINPad.V1_4.PowerReporting)
                                Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapStatisticsReporting get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool capability, returned as the device reports it.
                    res = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapUpdateStatistics get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool capability, returned without conversion.
                    res = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CheckHealthText get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetCheckHealthText(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The text is returned as the device holds it. CheckHealth in this class
                    // passes the level to the device but does not read this text.
                    res = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claimed get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetClaimed(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // GetEncryptedClaimedConsumerID reads this same property for every session to
                    // find the one whose device is claimed.
                    res = ConcretizationDevice(sessionContext.Device).Claimed;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DeviceEnabled get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool read from the device.
                    res = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DeviceEnabled set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="DeviceEnabled"></param>
        public virtual void SetDeviceEnabled(string ConsumerID, System.Boolean DeviceEnabled)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The flag is written through the worker thread like every other device
                    // setter.
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// FreezeEvents get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetFreezeEvents(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Release and DisposeDevice set this flag to true while they work. Release
                    // puts the earlier value back, so a read after Release sees what the client
                    // last set.
                    res = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// FreezeEvents set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="FreezeEvents"></param>
        public virtual void SetFreezeEvents(string ConsumerID, System.Boolean FreezeEvents)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The value set here is the one Release saves and restores around its own
                    // temporary freeze. DisposeDevice instead leaves the device frozen before
                    // Close.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PowerNotify get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // Disabled is only the start value the compiler needs.
                UnifiedPOS.PINPad.V1_4.PowerNotification res = global::UnifiedPOS.PINPad.V1_4.PowerNotification.Disabled;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    res = (global::UnifiedPOS.PINPad.V1_4.PowerNotification)
                                Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PowerNotify set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="PowerNotify"></param>
        public virtual void SetPowerNotify(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The contract value is looked up in Convert and cast to the library
                    // PowerNotification before the assignment, so Enabled becomes the library
                    // Enabled.
                    ConcretizationDevice(sessionContext.Device).PowerNotify =
                        (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PowerState get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                // Unknown is only the start value. A device that really reports Unknown also maps
                // to Unknown through Convert.
                UnifiedPOS.PINPad.V1_4.PowerState res = global::UnifiedPOS.PINPad.V1_4.PowerState.Unknown;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    res = (global::UnifiedPOS.PINPad.V1_4.PowerState)
                                Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// State get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                // Closed here is only a start value. When the session has no device,
                // ConcretizationDevice throws a Closed fault instead, so a client sees a fault
                // rather than this Closed value.
                UnifiedPOS.PINPad.V1_4.ControlState res = global::UnifiedPOS.PINPad.V1_4.ControlState.Closed;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    res = (UnifiedPOS.PINPad.V1_4.ControlState)
                                Convert[ConcretizationDevice(sessionContext.Device).State];
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapCompareFirmwareVersion get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool capability, returned as the device reports it.
                    res = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CapUpdateFirmware get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.Boolean GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                Boolean res = false;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain bool capability, returned as the device reports it.
                    res = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DeviceControlDescription get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session is looked up only for its check on ConsumerID, and the result is
            // discarded. The description comes from the constructor, not from the device.
            base.GetSessionContext(ConsumerID);
            // Returned as stored, including null if the constructor was given null.
            return _deviceControlDescription;
        }

        /// <summary>
        /// DeviceControlVersion get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.PINPad.V1_4.UposVersion GetDeviceControlVersion(
            string ConsumerID)
        {
            // As above, the lookup validates ConsumerID before the stored version is returned.
            base.GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// DeviceServiceDescription get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // ServiceObjectDescription comes from the service object.
                    // DeviceControlDescription, by contrast, comes from the constructor.
                    res = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DeviceServiceVersion get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual global::UnifiedPOS.PINPad.V1_4.UposVersion GetDeviceServiceVersion(
            string ConsumerID)
        {
            try
            {
                // The zero version is only a fallback. The returned UposVersion copies Major,
                // Minor and Build, so a device version of 1.14.2 is sent as Major 1, Minor 14,
                // Build 2, and any Revision part is dropped.
                Version version = new Version(0,0,0);
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // If the device reported a null version, the field reads after the delegate
                    // would throw NullReferenceException, which is logged and rethrown.
                    version = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });
                // Build is taken from Version.Build. For a device version with only two parts,
                // such as 1.14, Build is -1 and that -1 is sent.
                return new UnifiedPOS.PINPad.V1_4.UposVersion {
                            Build = version.Build,
                            Major = version.Major,
                            Minor = version.Minor
                        };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PhysicalDeviceDescription get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain string pass-through from the device.
                    res = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// PhysicalDeviceName get method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual System.String GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // A plain string pass-through from the device.
                    res = ConcretizationDevice(sessionContext.Device).DeviceName;
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// EventRequestProperties set method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="list"></param>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.PINPad.V1_4.PropertyNameList list)
        {
            try
            {
                // The session is fetched before the null check, so even clearing the setting goes
                // through the ConsumerID lookup.
                var sessionContext = base.GetSessionContext(ConsumerID);
                // A null list turns property-carrying data events off. Events then go out as plain
                // DataEvent, and no device lookup is needed.
                if (list == null)
                {
                    // Clearing needs no device, so it works even when no device is open for the
                    // session.
                    sessionContext.EventRequestProperties = null;
                    return;
                }
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // This needs an open device. With none, ConcretizationDevice throws a Closed
                    // fault and the earlier setting stays, because the new list has not been
                    // created yet.
                    var device = ConcretizationDevice(sessionContext.Device);
                    // GetType gives the concrete service object class, so properties that class
                    // adds beyond PinPad can be named as well as the PinPad ones such as Amount.
                    Type deviceType = device.GetType();
                    // The list is rebuilt from scratch, so properties from an earlier call are not
                    // kept.
                    sessionContext.EventRequestProperties = new List<String>();
                    // A null list never reaches here. An empty list leaves EventRequestProperties
                    // empty but not null, and data events then go out as DataContainedEvent with
                    // no parameters.
                    foreach (var name in list)
                    {
                        // Names are matched by reflection against the public properties of the
                        // concrete device type, and the match is case-sensitive. The same names
                        // are read back with GetProperty when each data event is sent.
                        var info = deviceType.GetProperty(name);
                        if (info == null)
                        {
                            // A single unknown name clears the whole setting before the exception,
                            // so a partial list is never left in place.
                            sessionContext.EventRequestProperties = null;
                            // ArgumentException is not a PosControlException, so it reaches the
                            // client as a plain exception rather than a UposException fault.
                            throw new ArgumentException("Device does not have the specified property:" + name);
                        }
                        // Names are kept in the order given, and that is the order in which their
                        // values are collected for each event. A duplicate name is stored twice in
                        // this list.
                        sessionContext.EventRequestProperties.Add(name);
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion property access method.

        #region extension method.
        /// <summary>
        /// Get the encrypted ID of the consumer that has claimed the device.
        /// </summary>
        /// <returns></returns>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            // This finds the first session whose device reports Claimed and returns that session's
            // ConsumerID in encrypted form. It returns null when no session has claimed the
            // device.
            try
            {
                // The IDs are obtained from the base once, and each restart enumerates this same
                // object afresh.
                var consumerIdDictionaryKeysEnumerator = base.GetAllSessionIDs();
                // Stays null until some session's device reports Claimed. It is written from
                // inside the worker delegate.
                string claimedConsumerID = null;
                // IDs whose processing hit InvalidOperationException are remembered, so a restart
                // skips them instead of failing on them again.
                var failedIDs = new HashSet<string>();
                // The session key collection can change while it is being enumerated. When that
                // happens, the foreach throws InvalidOperationException and the scan starts again
                // from the beginning.
                while (true)
                {
                    // Reset on every pass, so only a new InvalidOperationException starts another
                    // round.
                    var restartEnumeration = false;
                    foreach (var consumerID in consumerIdDictionaryKeysEnumerator)
                    {
                        // If session B broke the scan, for example, the next pass checks the other
                        // sessions but not B.
                        if (failedIDs.Contains(consumerID)) continue;
                        try
                        {
                            // Once a claimant is found, the rest of the sessions are skipped. The
                            // outer loop then ends because no restart was requested.
                            if (claimedConsumerID != null)
                            {
                                // With sessions A, B and C where B is claimed, A is checked, B
                                // sets the result, and on reaching C this break ends the scan.
                                break;
                            }
                            var sessionContext = base.GetSessionContext(consumerID);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                // A session with no open device throws the Closed fault from
                                // ConcretizationDevice here. The catch below swallows it, so such
                                // sessions are passed over.
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    // Only written, never cleared, so the first claimant found
                                    // remains the answer.
                                    claimedConsumerID = consumerID;
                                }
                            });
                        }
                        catch (KeyNotFoundException) { }
                        catch (InvalidOperationException)
                        {
                            // The enumerator is no longer valid after the collection changes, so
                            // the inner loop is left and the scan is repeated.
                            failedIDs.Add(consumerID);
                            // Setting the flag makes the outer while run again after this inner
                            // loop is left.
                            restartEnumeration = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException) { }
                        catch (FaultException<UnifiedPOS.PINPad.V1_4.UposException>) { }
                    }
                    // A pass that ends normally or by finding a claimant stops the search.
                    if (!restartEnumeration)
                    {
                        break;
                    }
                }
                if (claimedConsumerID != null)
                {
                    // Only the encrypted form leaves this method. The plain ConsumerID is not
                    // returned to the caller.
                    return base.EncryptConsumerID(claimedConsumerID);
                }
                // null means that no session's device reported Claimed during the scan.
                return null;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion extension method.

        #region method.
        #region method.
        /// <summary>
        /// OpenSession method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="EndpointAddress"></param>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null in polling mode, and that null is what the event handlers,
                // PollForUPOSEvent and SetEventResponse test.
                UnifiedPOS.PINPadEvents.V1_4.PINPadEvent consumerEventPort = null;
                // A null endpoint address selects polling mode: events are queued for
                // PollForUPOSEvent instead of being sent by callback. The event handlers and the
                // polling methods tell the two modes apart by whether ConsumerEventPort is null.
                if (EndpointAddress != null)
                {
                    // "PINPadEventPort" names a client endpoint configuration that the service
                    // configuration must contain. Only the address comes from the caller.
                    ChannelFactory<UnifiedPOS.PINPadEvents.V1_4.PINPadEvent> factory =
                        new ChannelFactory<UnifiedPOS.PINPadEvents.V1_4.PINPadEvent>(
                                            "PINPadEventPort",
                                            new EndpointAddress(EndpointAddress)
                                        );
                    // The proxy is created here, but no call goes out until an event arrives. A
                    // wrong address therefore shows up only at delivery, as the timeout or
                    // endpoint errors the handlers retry on.
                    consumerEventPort = factory.CreateChannel();
                }
                // The session object is built with the event port, but other calls cannot find it
                // until AddSession at the end.
                var sessionContext = base.CreateSessionContext(ConsumerID, consumerEventPort);
                // The handlers are attached before the session is added. CloseSessionResources
                // detaches them through CloseSessionBase.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                // The data handler is attached in the same way as the other four session handlers.
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                // The endpoint that received this call is found by its address, and its
                // ConfigDeviceBehavior supplies the device name and timeouts for this session. If
                // no endpoint matches or the behavior is missing, these fields keep their
                // defaults.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // The channel's local address must equal a configured endpoint address. The
                    // loop does not stop at a match, so if several endpoints matched, the last
                    // one's settings would win.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // Find returns null when the endpoint has no ConfigDeviceBehavior, and
                        // then nothing is copied from this endpoint.
                        var configDeviceBehavior = endpoint.Behaviors.Find<TorteRo.Common.ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            // OpenDevice later passes this name to PosExplorer to pick the
                            // physical device.
                            sessionContext.DeviceName = configDeviceBehavior.deviceName;
                            // Copied without a unit change, unlike the two event timeouts below.
                            sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // The configured value is in seconds and is stored in milliseconds, so
                            // 30 becomes 30000. Zero and negative values are kept as they are, so
                            // a special value such as -1 is not multiplied.
                            sessionContext.EventPollingTimeout =
                                configDeviceBehavior.eventPollingTimeout > 0
                                ? configDeviceBehavior.eventPollingTimeout * 1000
                                : configDeviceBehavior.eventPollingTimeout;
                            // The same seconds-to-milliseconds rule applies: 5 becomes 5000, and
                            // values of zero or less pass through unchanged.
                            sessionContext.EventResponseTimeout =
                                configDeviceBehavior.eventResponseTimeout > 0
                                ? configDeviceBehavior.eventResponseTimeout * 1000
                                : configDeviceBehavior.eventResponseTimeout;
                            // This flag is passed to every byte and ARTS conversion for the
                            // session, including track data, ComputeMAC and DirectIO payloads.
                            sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }
                // The session is registered last, so a failure in any step above leaves no
                // half-built session behind.
                base.AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// OpenDevice method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void OpenDevice(System.String ConsumerID)
        {
            try
            {
                // OpenDevice expects a session made by OpenSession, since the device name comes
                // from that session.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device is found by the DeviceName taken from endpoint configuration.
                    PosExplorer posExplorer = new PosExplorer();
                    // Only devices of type PinPad are searched, so a DeviceName that names another
                    // device class is not found here.
                    DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.PinPad, sessionContext.DeviceName);
                    // The new instance is stored on the session before Open, so if Open throws,
                    // the session keeps a Device that was never opened.
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    // Open is the only state change made here. Claiming and enabling are left to
                    // the separate Claim and SetDeviceEnabled calls.
                    ConcretizationDevice(sessionContext.Device).Open();
                    // Four device events are hooked to the session's handlers. OutputCompleteEvent
                    // is not hooked, and DisposeDevice detaches the same four.
                    ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CloseDevice method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                // Closing runs on the worker thread, so it is queued with the session's other
                // device work.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Closing the device keeps the session itself open. Only CloseSession removes
                    // the session.
                    DisposeDevice(sessionContext);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CloseSession method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // The session must exist. Resources are released before the session is removed
                // from the base.
                var sessionContext = base.GetSessionContext(ConsumerID);
                // Resources are released before the session is removed, so the device is closed
                // while the session can still be found.
                CloseSessionResources(sessionContext);
                // If releasing resources throws, this line is not reached and the session stays
                // registered.
                base.RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ClearInput method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void ClearInput(System.String ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Clears the device's queued input. Events that are already being delivered
                    // are not affected here.
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ClearInputProperties method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The data event handlers also call this when a client's DataContainedEvent
                    // reply asks for it.
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// BeginEFTTransaction method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="PINPadSystem"></param>
        /// <param name="TransactionHost"></param>
        public virtual void BeginEFTTransaction(string ConsumerID, string PINPadSystem, int TransactionHost)
        {
            try
            {
                // The table keys are upper case, so the system name is matched without regard to
                // case, for example "dukpt" matches "DUKPT". A null PINPadSystem throws
                // NullReferenceException here.
                var systemName = PINPadSystem.ToUpper();
                // ContainsKey checks the upper-cased name. "Dukpt" becomes "DUKPT" and is found,
                // while "DUKPT2" is not.
                if (!PINPadSystemConvert.ContainsKey(systemName))
                {
                    // An unknown system name is refused with Illegal before any device access. The
                    // fault passes through the generic catch, which logs it and rethrows it
                    // unchanged.
                    var uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                    // Illegal is mapped through Convert, so the client sees the same code as for
                    // other illegal calls.
                    uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)
                        Convert[Microsoft.PointOfService.ErrorCode.Illegal];
                    // Zero is sent because no extended code applies to this refusal.
                    uposException.ErrorCodeExtended = 0;
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        uposException, "PINPadSystem is invalid.");
                }
                // The table holds boxed Enum values, so this cast unboxes to PinPadSystem. The
                // second ToUpper yields the same key that was just checked.
                var pinPadSystem = (Microsoft.PointOfService.PinPadSystem)PINPadSystemConvert
                                                                           [PINPadSystem.ToUpper()];
                // The session is looked up only after the name check, so a bad system name is
                // refused before any session or device work.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // TransactionHost is passed through as given.
                    ConcretizationDevice(sessionContext.Device)
                                        .BeginEftTransaction(pinPadSystem, TransactionHost);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ComputeMAC method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="InMsg"></param>
        public virtual System.String ComputeMAC(string ConsumerID, System.String InMsg)
        {
            try
            {
                // res is reused: it first holds the device MAC and then its converted form.
                string res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The message is converted from the wire form before the device computes the
                    // MAC, and the result is converted back the same way on return.
                    var deviceInMsg = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, InMsg);
                    // The device computes the MAC over the converted input string.
                    res = ConcretizationDevice(sessionContext.Device).ComputeMac(deviceInMsg);
                    res = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, res);
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// EnablePINEntry method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void EnablePINEntry(System.String ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Starts PIN entry on the device. Any data event the device raises afterwards
                    // reaches the client through SessionContext_ServiceDataEvent.
                    ConcretizationDevice(sessionContext.Device).EnablePinEntry();
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// EndEFTTransaction method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="CompletionCode"></param>
        public virtual void EndEFTTransaction(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.EFTTransactionCompletion CompletionCode)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The completion code goes through Convert. Normal and Abnormal are the two
                    // entries.
                    ConcretizationDevice(sessionContext.Device)
                                    .EndEftTransaction((Microsoft.PointOfService.EftTransactionCompletion)Convert[CompletionCode]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// UpdateKey method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="KeyNum"></param>
        /// <param name="Key"></param>
        public virtual void UpdateKey(string ConsumerID, System.Int32 KeyNum, System.String Key)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // KeyNum and the key text reach the device as given, without the ARTS
                    // conversion used by ComputeMAC.
                    ConcretizationDevice(sessionContext.Device).UpdateKey(KeyNum, Key);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// VerifyMAC method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Message"></param>
        public virtual void VerifyMAC(string ConsumerID, System.String Message)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The message is passed as received, without the ARTS conversion that
                    // ComputeMAC applies to its input.
                    ConcretizationDevice(sessionContext.Device).VerifyMac(Message);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CheckHealth method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Level"></param>
        public virtual void CheckHealth(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.HealthCheckLevel Level)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The level is mapped through Convert. Internal, External and Interactive are
                    // the entries.
                    ConcretizationDevice(sessionContext.Device)
                                    .CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claim method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Timeout"></param>
        public virtual void Claim(string ConsumerID, System.Int32 Timeout)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Timeout is passed unchanged. Once the claim succeeds,
                    // GetEncryptedClaimedConsumerID finds this session.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// DirectIO method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Command"></param>
        /// <param name="Data"></param>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.PINPad.V1_4.DirectIOData DirectIO(string ConsumerID, System.Int32 Command, System.Int32 Data, object Obj)
        {
            try
            {
                // Only a start value for the capture; the delegate replaces it with the device
                // result.
                var result = default(Microsoft.PointOfService.DirectIOData);
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // Obj must be a string or null. Any other type makes the cast throw
                    // InvalidCastException.
                    var data = (string)Obj;
                    // A null Obj gives a null data string, which is handed to the helper as it is.
                    var deviceText = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, data);
                    // Command and the integer Data are sent unchanged; only the object payload is
                    // converted.
                    result = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceText);
                });
                // The reply is built outside the worker thread from the captured result. Its
                // Object is cast to string the same way as on input.
                return new UnifiedPOS.PINPad.V1_4.DirectIOData {
                            Data = result.Data,
                            Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)result.Object)
                        };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Release method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The current FreezeEvents value is saved so it can be restored after the
                    // release.
                    var freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // Events are frozen and running handlers are allowed to finish before Release,
                    // so no event is delivered halfway through releasing the claim. The saved
                    // value is restored at the end even if Release fails.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // Waits on the UPOSEventHandlingOnGoing flag, so a handler that is blocked on
                    // a client callback or poll response delays the release until it returns.
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        // If Release throws, DeleteAsyncTemporaryFiles is skipped, but the finally
                        // below still restores FreezeEvents.
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Temporary firmware files from earlier compare or update calls are deleted
                        // once the claim is given up.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // The restore runs even on failure, so a client that had events unfrozen
                        // gets them unfrozen again.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvents;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// ResetStatistics method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="StatisticsBuffer"></param>
        public virtual void ResetStatistics(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device is resolved first, so a session with no open device fails with
                    // the Closed fault before the buffer is read.
                    Microsoft.PointOfService.PinPad device = ConcretizationDevice(sessionContext.Device);
                    // Only names are collected, because a reset takes no values.
                    ICollection<string> statNames = new List<String>();
                    
                    // A null StatisticsBuffer throws here. An empty buffer resets every statistic.
                    foreach (var item in StatisticsBuffer)
                    {
                        // Entries keep their order, and with two or more names that order is the
                        // order passed to the device.
                        statNames.Add(item.Name);
                    }
                    // With no names everything is reset. A single "U_" resets the UnifiedPOS
                    // category. "U_" together with "M_" sends both strings as plain statistic
                    // names, since a prefix counts only when it is alone.
                    switch (statNames.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            // First is the only element here, because the count is exactly one.
                            var statName = statNames.First();
                            switch (statName)
                            {
                                // A single name selects a category. "" means all statistics, "M_"
                                // the manufacturer ones and "U_" the UnifiedPOS ones, and any
                                // other single name resets only that statistic.
                                case "":
                                    device.ResetStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    device.ResetStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    // Any single name other than "", "M_" or "U_" is treated as
                                    // the name of one statistic.
                                    device.ResetStatistic(statName);
                                    break;
                            }
                            break;
                        default:
                            // Two or more names are passed together as one array, so category
                            // prefixes are not given special meaning here.
                            device.ResetStatistics(statNames.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// RetrieveStatistics method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="StatisticsBuffer"></param>
        public virtual System.String RetrieveStatistics(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // null is only the start value; the delegate replaces it with the device's
                // statistics text.
                String res = null;
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    Microsoft.PointOfService.PinPad device = ConcretizationDevice(sessionContext.Device);
                    ICollection<string> statNames = new List<String>();
                    // A null buffer throws here, as in ResetStatistics. An empty one takes the
                    // no-argument branch.
                    foreach(var item in StatisticsBuffer)
                    {
                        statNames.Add(item.Name);
                    }
                    switch(statNames.Count)
                    {
                        // The same name rules as ResetStatistics apply. No names returns all
                        // statistics.
                        case 0:
                            // The no-argument retrieve. The device's text is returned as it is.
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            var statName = statNames.First();
                            switch (statName)
                            {
                                case "":
                                    // The empty name and the no-argument call both ask for
                                    // everything, through different device overloads.
                                    res = device.RetrieveStatistics(StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = device.RetrieveStatistics(StatisticCategories.Upos);
                                    break;
                                default:
                                    // A single full statistic name is retrieved on its own.
                                    res = device.RetrieveStatistic(statName);
                                    break;
                            } 
                            break;
                        default:
                            // Several names go out together in one call, and the device returns
                            // one text for them.
                            res = device.RetrieveStatistics(statNames.ToArray());
                            break;
                    }
                });
                // The statistics text crosses to the client without conversion.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// UpdateStatistics method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="StatisticsBuffer"></param>
        public virtual void UpdateStatistics(string ConsumerID, global::UnifiedPOS.PINPad.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                    // The device is resolved before the buffer is read, so a closed session fails
                    // first with the Closed fault.
                    Microsoft.PointOfService.PinPad device = ConcretizationDevice(sessionContext.Device);
                    // Each entry carries a name and a value. The name follows the same category
                    // rules as in ResetStatistics.
                    var stats = new List<Statistic>();
                    // A null buffer throws here. Name and Value are both copied from each entry.
                    foreach(var item in StatisticsBuffer)
                    {
                        // Each contract entry becomes a library Statistic with the same name and
                        // value.
                        stats.Add(new Statistic(item.Name, item.Value));
                    }
                    switch(stats.Count)
                    {
                        case 0:
                            // An empty buffer passes an empty array to the device, so nothing is
                            // treated as a request to update everything.
                            device.UpdateStatistics(stats.ToArray());
                            break;
                        case 1:
                            // With one entry, its name picks a category or a single statistic and
                            // its value is applied. For example, "U_" with 0 passes 0 for the
                            // UnifiedPOS category.
                            var stat = stats.First();
                            switch (stat.Name)
                            {
                                case "":
                                    device.UpdateStatistics(StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    // Any other single name updates just that statistic with the
                                    // given value.
                                    device.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            } 
                            break;
                        default:
                            // Two or more entries go to the device as one array, each with its own
                            // value.
                            device.UpdateStatistics(stats.ToArray());
                            break;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CompareFirmwareVersion method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="FirmwareFileName"></param>
        public virtual global::UnifiedPOS.PINPad.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, System.String FirmwareFileName)
        {
            try
            {
                // Unknown is only the start value the compiler needs.
                UnifiedPOS.PINPad.V1_4.CompareFirmwareResult result = UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Unknown;
                // The helper turns the URI into a local temporary file and calls back with its
                // path. The boolean differs between the compare call (true) and the update call
                // (false).
                TorteRo.Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName,
                    true, (string tempFileName) => {
                        // The session is looked up inside the callback, after the helper has
                        // produced the temporary file.
                        var sessionContext = base.GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                            // The path is recorded on the session so that Release or DisposeDevice
                            // can delete the file later.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            // The device result maps through Convert, so Newer stays Newer and
                            // Same stays Same.
                            result = (UnifiedPOS.PINPad.V1_4.CompareFirmwareResult)
                                Convert[ConcretizationDevice(sessionContext.Device)
                                              .CompareFirmwareVersion(tempFileName)];
                        });
                });
                // Returned after the helper has finished and the delegate has written the result.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// UpdateFirmware method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="FirmwareFileName"></param>
        public virtual void UpdateFirmware(string ConsumerID, System.String FirmwareFileName)
        {
            try
            {
                TorteRo.Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName,
                    false, (string tempFileName) => {
                        // As in CompareFirmwareVersion, the session is found only once the
                        // temporary file exists.
                        var sessionContext = base.GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
                            // The file is recorded before the update starts, so it is still
                            // cleaned up if UpdateFirmware throws.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            // The device receives the local temporary path, not the URI the client
                            // sent.
                            ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                        });
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.PINPad.V1_4.UposException uposException = new UnifiedPOS.PINPad.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(uposException,
                    ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion method.

        #region extension method.
        /// <summary>
        /// GetWSPOSVersion method.
        /// </summary>
        public virtual global::UnifiedPOS.PINPad.V1_4.UposVersion GetWSPOSVersion()
        {
            // No session lookup is made, so this works before OpenSession and for any caller.
            return _wsposVersion;
        }
        #endregion extension method.
        #endregion # method.

        #region event handling.
        /// <summary>
        /// SessionContext_ServiceDataEvent method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            // The outer finally always clears UPOSEventHandlingOnGoing. Release and DisposeDevice
            // wait on that flag through WaitForEventHandlerReturned before they close the device.
            try
            {
                // The inner try logs every failure, so no exception escapes to the device's event
                // thread. The outer try exists to pair with the finally that clears the flag.
                try
                {
                    TorteRo.Common.ISessionContext sessionContext =
                                    sender as TorteRo.Common.ISessionContext;
                    // The flag is set before delivery starts, so a concurrent close waits until
                    // the client has been told about the event.
                    sessionContext.UPOSEventHandlingOnGoing = true;
                    // The port is fixed at OpenSession: non-null means callback mode for the whole
                    // life of the session.
                    if (sessionContext.ConsumerEventPort != null)
                    {
                        // In callback mode the client is called on a new thread, and the device
                        // event thread blocks on Join until delivery finishes. Delivery is
                        // therefore synchronous as far as the device is concerned.
                        var thread = new Thread(
                            ()=> {
                                // The port object is cast on the helper thread, just before use.
                                var consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                var IsCommunicationFailed = false;
                                // Delivery is retried for as long as the client cannot be reached
                                // by timeout or missing endpoint. It stops once the session is
                                // closed. Any other exception ends delivery after a single
                                // attempt.
                                do
                                {
                                    // Cleared at the top of each pass, so one successful call
                                    // after a failure ends the loop.
                                    IsCommunicationFailed = false;
                                    try
                                    {
                                        // When event request properties are set, the named device
                                        // properties are read at event time and sent with the
                                        // event. The client's reply can then clear the input
                                        // properties or re-enable data events.
                                        if (sessionContext.EventRequestProperties != null)
                                        {
                                            var device = ConcretizationDevice(sessionContext.Device);
                                            var type = device.GetType();
                                            // A new list is made on each attempt, so a retry reads
                                            // the property values again instead of resending old
                                            // ones.
                                            var _params = new UnifiedPOS.PINPadEvents.V1_4.ParameterList();
                                            foreach (var name in sessionContext.EventRequestProperties)
                                            {
                                                // A name accepted earlier by
                                                // SetEventRequestProperties is expected to exist. A
                                                // null PropertyInfo here would throw and end
                                                // delivery without a retry.
                                                var value = type.GetProperty(name).GetValue(device, null);
                                                // Each name is paired with its value at this moment;
                                                // on a retry the values are those read at the retry.
                                                _params.Add(name, value);
                                            }
                                            // The device's ToString text is sent as the event
                                            // source, and EventId and TimeStamp come from the
                                            // device args.
                                            var result = consumerEventPort.DataContainedEvent(
                                                                sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                                                e.EventId, e.TimeStamp, e.Status, _params);
                                            // The reply lets the client act on the device during
                                            // event delivery. These calls run on the helper
                                            // thread, not on the session's worker thread.
                                            if (result.CallClearInputProperties)
                                            {
                                                device.ClearInputProperties();
                                            }
                                            if (result.SetDataEventEnabled)
                                            {
                                                // Only true is ever written, so a reply asking for
                                                // false leaves the flag as the device has it.
                                                device.DataEventEnabled = true;
                                            }
                                        }
                                        else
                                        {
                                            // Without requested properties the plain DataEvent
                                            // call is made, and nothing from the client reaches
                                            // the device.
                                            consumerEventPort.DataEvent(
                                                        sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                                        e.EventId, e.TimeStamp, e.Status);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Only these two exception types count as an unreachable
                                        // client. A fault returned by the client, for example,
                                        // ends delivery at once.
                                        if ((ex is TimeoutException) ||
                                            (ex is EndpointNotFoundException))
                                        {
                                            IsCommunicationFailed = true;
                                            // IsClosed is checked only after a failure, so a
                                            // closed session still gets one attempt per event.
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                    "Network timeout when event notify, and session closed.");
                                                // break leaves the do-while directly, so the retry
                                                // message below is not written.
                                                break;
                                            }
                                            // There is no pause between attempts. The next try
                                            // starts as soon as this one has failed.
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                "Network timeout when event notify, then retry.");
                                        }
                                        else
                                        {
                                            // Other exceptions are not logged here, and delivery
                                            // of this event ends.
                                            break;
                                        }
                                    }
                                } while (IsCommunicationFailed);
                            });
                        thread.Start();
                        // Join has no timeout, so with a client that keeps timing out, the device
                        // event thread stays here until the session is closed.
                        thread.Join();
                    }
                    else
                    {
                        // In polling mode the event is handed to PollForUPOSEvent, and this thread
                        // waits up to EventResponseTimeout for SetEventResponse. The device event
                        // thread blocks for that whole time.
                        sessionContext.DeviceEventArgs = e;
                        // Signal wakes a PollForUPOSEvent waiting on DeviceEventHappened. The args
                        // were stored first, so the poller reads this event and not an older one.
                        sessionContext.DeviceEventHappened.Signal();
                        // If no response arrives within EventResponseTimeout, the handler goes on
                        // with no action taken for the event.
                        if (sessionContext.SetEventResponseCalled.Wait(
                                                            sessionContext.EventResponseTimeout))
                        {
                            // The response flags are applied only when the client asked for
                            // properties. A plain DataEvent response carries no flags.
                            if (sessionContext.EventRequestProperties != null)
                            {
                                if (sessionContext.CallClearInputProperties)
                                {
                                    // These flags were stored by SetEventResponse from a
                                    // DataContainedEventResponse.
                                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                                }
                                if (sessionContext.SetDataEventEnabled)
                                {
                                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                                }
                            }
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // Both catches only log, so the device never sees an exception from this
                    // handler.
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                // The cast is repeated because the local from the try is not in scope here.
                var sessionContext = sender as TorteRo.Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// SessionContext_ServiceDirectIOEvent method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            // Uses the same two-layer try and flag pattern as the data handler. Here the client's
            // reply flows back into the device's event args.
            try
            {
                try
                {
                    TorteRo.Common.ISessionContext sessionContext =
                                    sender as TorteRo.Common.ISessionContext;
                    // Set before delivery, so Release and DisposeDevice, which wait on this flag,
                    // do not close the device while a reply is outstanding.
                    sessionContext.UPOSEventHandlingOnGoing = true;
                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(
                            ()=> {
                                var consumerEventPort = 
                                    ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                var IsCommunicationFailed = false;
                                do
                                {
                                    IsCommunicationFailed = false;
                                    try
                                    {
                                        // e.Object must be a string or null. Any other type throws
                                        // InvalidCastException, which ends delivery without a
                                        // retry.
                                        var data = (string)e.Object;
                                        // The device string is converted to wire form with the
                                        // session's settings.
                                        var artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, data);
                                        // The event number and the integer Data go out unchanged;
                                        // only the object payload is converted.
                                        var result = consumerEventPort.DirectIOEvent(
                                                                    sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                                                    e.EventId, e.TimeStamp, e.EventNumber, 
                                                                    e.Data, artsBinary);
                                        // The client's Data and Obj are written back into the
                                        // event args, so the device sees the client's reply.
                                        e.Data = result.Data;
                                        // The reply object is converted back with the reverse
                                        // helper before the device sees it.
                                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)result.Obj);
                                    }
                                    catch (Exception ex)
                                    {
                                        if ((ex is TimeoutException) ||
                                            (ex is EndpointNotFoundException))
                                        {
                                            IsCommunicationFailed = true;
                                            // A closed session stops the retries, and e keeps the
                                            // values the device set.
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                    "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                "Network timeout when event notify, then retry.");
                                        }
                                        else
                                        {
                                            // Any other exception ends delivery and leaves e
                                            // unchanged.
                                            break;
                                        }
                                    }
                                } while (IsCommunicationFailed);
                            });
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // In polling mode the args object itself is stored, and SetEventResponse
                        // later checks the reply's EventID against it.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // Without a reply before the timeout, e.Data and e.Object keep the values
                        // the device set.
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // SetEventResponse stores the reply's DirectIOData here only after
                            // matching it to a DirectIO event, so this cast finds that type.
                            var event_response = sessionContext.DeviceEventResponse as UnifiedPOS.PINPad.V1_4.DirectIOData;
                            // The polling response is converted in the same direction as input to
                            // the device.
                            e.Data = event_response.Data;
                            // Converted in the same direction as a DirectIO call's input, from
                            // wire form to device string.
                            e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)event_response.Obj);
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                var sessionContext = sender as TorteRo.Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// SessionContext_ServiceErrorEvent method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                try
                {
                    TorteRo.Common.ISessionContext sessionContext =
                                    sender as TorteRo.Common.ISessionContext;
                    // Set before any delivery work, so a concurrent close waits until the error
                    // reply is settled.
                    sessionContext.UPOSEventHandlingOnGoing = true;
                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(
                            ()=> {
                        // The port is cast to the event contract on the helper thread.
                        var consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                var IsCommunicationFailed = false;
                                do
                                {
                                    IsCommunicationFailed = false;
                                    try
                                    {
                                        // ErrorCode, locus and the device's suggested response are
                                        // all mapped through EventConvert, and ErrorCodeExtended
                                        // goes unchanged.
                                        var result = consumerEventPort.ErrorEvent(
                                            sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                            e.EventId, e.TimeStamp,
                                            (UnifiedPOS.PINPadEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended,
                                            (UnifiedPOS.PINPadEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                            (UnifiedPOS.PINPadEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                        // The client's choice is mapped back to a device
                                        // ErrorResponse through EventConvert.
                                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[result];
                                    }
                                    catch (Exception ex)
                                    {
                                        if ((ex is TimeoutException) ||
                                            (ex is EndpointNotFoundException))
                                        {
                                            IsCommunicationFailed = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                    "Network timeout when event notify, and session closed.");
                                                // When the session closed during retries, Clear is
                                                // set so the device does not wait for an answer that
                                                // will never arrive.
                                                e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                                break;
                                            }
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                "Network timeout when event notify, then retry.");
                                        }
                                        else
                                        {
                                            // Any other exception ends delivery and leaves
                                            // e.ErrorResponse as the device set it.
                                            break;
                                        }
                                    }
                                } while (IsCommunicationFailed);
                            });
                        thread.Start();
                        // The device thread waits here, so the response written into e is in place
                        // when this handler returns.
                        thread.Join();
                    }
                    else
                    {
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // A reply from SetEventResponse releases this wait early; otherwise it
                        // lasts EventResponseTimeout.
                        if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                        {
                            // SetEventResponse stored ErrorEventResponse.ErrorResponse here, and
                            // this cast reads it back as the PINPad ErrorResponse enum.
                            var event_response = (UnifiedPOS.PINPad.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                            // EventConvert holds entries for the PINPad ErrorResponse enum as well
                            // as the PINPadEvents one. Without them this lookup of the polling
                            // reply would throw KeyNotFoundException.
                            e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[event_response];
                        }
                        else
                        {
                            // When no response arrives before the timeout, the error is cleared.
                            e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                        }
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                var sessionContext = sender as TorteRo.Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// SessionContext_ServiceOutputCompleteEvent method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                try
                {
                    TorteRo.Common.ISessionContext sessionContext =
                                    sender as TorteRo.Common.ISessionContext;
                    // The flag is set even though no client call is made in callback mode, so a
                    // close still waits for this handler.
                    sessionContext.UPOSEventHandlingOnGoing = true;
                    // In callback mode no client call is made for this event, but a helper thread
                    // is still started and joined.
                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(
                            ()=> {
                        var consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                var IsCommunicationFailed = false;
                                do
                                {
                                    // The try block is empty, so this thread makes no callback and
                                    // no exception can occur. The loop runs once and exits.
                                    try
                                    {
                                    }
                                    catch (Exception ex)
                                    {
                                        if ((ex is TimeoutException) ||
                                            (ex is EndpointNotFoundException))
                                        {
                                            IsCommunicationFailed = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                    "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                "Network timeout when event notify, then retry.");
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (IsCommunicationFailed);
                            });
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // In polling mode the event is handed to the poller, which returns it as
                        // an empty PINPadEvent.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // Output-complete and status events take no reply. The wait only keeps the
                        // device thread in step with the poller until the timeout.
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                var sessionContext = sender as TorteRo.Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// SessionContext_ServiceStatusUpdateEvent method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                try
                {
                    TorteRo.Common.ISessionContext sessionContext =
                                    sender as TorteRo.Common.ISessionContext;
                    // The flag guards the device against closing while the status event is being
                    // delivered.
                    sessionContext.UPOSEventHandlingOnGoing = true;
                    if (sessionContext.ConsumerEventPort != null)
                    {
                        var thread = new Thread(
                            ()=> {
                        var consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                                var IsCommunicationFailed = false;
                                do
                                {
                                    IsCommunicationFailed = false;
                                    try
                                    {
                                        // Status goes out as the device integer, and the call's
                                        // reply is not used.
                                        consumerEventPort.StatusUpdateEvent(
                                            sessionContext.ConsumerID, sessionContext.Device.ToString(),
                                            e.EventId, e.TimeStamp, e.Status);
                                    }
                                    catch (Exception ex)
                                    {
                                        if ((ex is TimeoutException) ||
                                            (ex is EndpointNotFoundException))
                                        {
                                            IsCommunicationFailed = true;
                                            if (sessionContext.IsClosed)
                                            {
                                                LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                    "Network timeout when event notify, and session closed.");
                                                break;
                                            }
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                                "Network timeout when event notify, then retry.");
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                } while (IsCommunicationFailed);
                            });
                        thread.Start();
                        thread.Join();
                    }
                    else
                    {
                        // The args are stored before the signal, so the poller builds a
                        // StatusUpdateEvent from them.
                        sessionContext.DeviceEventArgs = e;
                        sessionContext.DeviceEventHappened.Signal();
                        // The result of the wait is ignored. The handler returns after a reply or
                        // after the timeout.
                        sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                }
            }
            finally
            {
                var sessionContext = sender as TorteRo.Common.ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        #endregion event handling.

        #region UPos Event.
        /// <summary>
        /// PollForUPOSEvent method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        public virtual UnifiedPOS.PINPad.V1_4.PINPadEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // The session is fetched first, so the mode check uses this session's port.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // Polling is refused for sessions that have a callback endpoint. Those sessions
                // receive events by callback only.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The fault code "Server" marks the failure as the service's side, and
                    // ErrorCodeExtended keeps its default.
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                        },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }
                // Only one poll per session may wait for events. A new call signals the one
                // already waiting to give up, then waits up to EventPollingTimeout for it to end.
                lock (sessionContext)
                {
                    // Poll P1 is waiting when P2 arrives and finds IsPollingNow true. P2 signals
                    // P1 and waits. P1's WaitForAny returns 1, P1 returns null, its finally
                    // signals PreviousPollForUPOSEventEnded, and P2 goes on to wait for events
                    // itself.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The wait happens while the session lock is held, so a third poll blocks
                        // on the lock meanwhile. If the earlier poll takes longer than
                        // EventPollingTimeout, this call carries on anyway.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // The flag is set outside the lock. Two calls that arrive at the same moment can
                // both pass the check above.
                sessionContext.IsPollingNow = true;
                // Index 0 is a device event and index 1 means a later poll took over. Any other
                // value, for example on timeout, returns null below.
                int indexOfSignaledEvent = sessionContext.DeviceEventHappened.WaitForAny(
                    new TorteRo.Common.IEventWait[]{
                        sessionContext.DeviceEventHappened,
                        sessionContext.OtherPollForUPOSEventCalled
                    },
                    sessionContext.EventPollingTimeout);
                // The finally below runs on every exit, including the null return and the Failure
                // fault.
                try
                {
                    // Only index 0 goes on to build an event.
                    if (indexOfSignaledEvent != 0)
                    {
                        base.LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        // null tells the client that this poll produced no event.
                        return null;
                    }
                    // The event type is chosen by the runtime type of the stored args. The checks
                    // run in a fixed order, and each branch returns.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        // The args were stored by the DirectIO handler just before it signalled
                        // DeviceEventHappened.
                        var args = sessionContext.DeviceEventArgs 
                                                        as Microsoft.PointOfService.DirectIOEventArgs;
                        var pollEvent = new UnifiedPOS.PINPad.V1_4.PINPadEvent();
                        pollEvent.DirectIOEvent = new  UnifiedPOS.PINPad.V1_4.DirectIOEvent{
                            Source = sessionContext.Device.ToString(),
                            EventID = args.EventId,
                            TimeStamp = args.TimeStamp,
                            EventNumber = args.EventNumber,
                            Data = args.Data,
                            Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)args.Object)
                        };
                        
                        return pollEvent;
                    }
                    // A data event can become either DataEvent or DataContainedEvent, depending on
                    // EventRequestProperties.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        var pollEvent = new UnifiedPOS.PINPad.V1_4.PINPadEvent();
                        // Whether the event carries properties follows the current setting. The
                        // property values are read when the poll runs, not when the event was
                        // raised.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            // The client answers this form with a DataEventResponse carrying the
                            // same EventID.
                            pollEvent.DataEvent = new  UnifiedPOS.PINPad.V1_4.DataEvent{
                                Source = sessionContext.Device.ToString(),
                                EventID = args.EventId,
                                TimeStamp = args.TimeStamp,
                                Status = args.Status
                            };
                        }
                        else
                        {
                            // Reading property values needs an open device. With none, the Closed
                            // fault from ConcretizationDevice ends the poll.
                            var device = ConcretizationDevice(sessionContext.Device);
                            var type = device.GetType();
                            var _params = new UnifiedPOS.PINPad.V1_4.ParameterList();
                            foreach (var name in sessionContext.EventRequestProperties)
                            {
                                // The names were checked against this device type by
                                // SetEventRequestProperties.
                                var value = type.GetProperty(name).GetValue(device, null);
                                _params.Add(name, value);
                            }
                            pollEvent.DataContainedEvent = new  UnifiedPOS.PINPad.V1_4.DataContainedEvent{
                                Source = sessionContext.Device.ToString(),
                                EventID = args.EventId,
                                TimeStamp = args.TimeStamp,
                                Status = args.Status,
                                Parameters = _params
                            };
                        }
                        return pollEvent;
                    }
                    // Error events carry the device's suggested response, and the client's choice
                    // comes back through SetEventResponse.
                    if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        var pollEvent = new UnifiedPOS.PINPad.V1_4.PINPadEvent();
                        pollEvent.ErrorEvent = new  UnifiedPOS.PINPad.V1_4.ErrorEvent{
                            Source = sessionContext.Device.ToString(),
                            EventID = args.EventId,
                            TimeStamp = args.TimeStamp,
                            ErrorCode = (UnifiedPOS.PINPad.V1_4.ErrorCode)EventConvert[args.ErrorCode],
                            ErrorCodeExtended = args.ErrorCodeExtended,
                            ErrorLocus = (UnifiedPOS.PINPad.V1_4.ErrorLocus)EventConvert[args.ErrorLocus],
                            ErrorResponse = (UnifiedPOS.PINPad.V1_4.ErrorResponse)EventConvert[args.ErrorResponse]
                        };
                        return pollEvent;
                    }
                    // No member is set, so a client recognises this kind only by every member
                    // being empty.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        // An output-complete event is returned as an empty PINPadEvent with no
                        // member set.
                        return new UnifiedPOS.PINPad.V1_4.PINPadEvent
                        {
                        };
                    }
                    // The client may answer with a StatusUpdateEventResponse to release the
                    // waiting handler before its timeout.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        var pollEvent = new UnifiedPOS.PINPad.V1_4.PINPadEvent();
                        pollEvent.StatusUpdateEvent = new  UnifiedPOS.PINPad.V1_4.StatusUpdateEvent{
                            Source = sessionContext.Device.ToString(),
                            EventID = args.EventId,
                            TimeStamp = args.TimeStamp,
                            Status = args.Status
                        };
                        return pollEvent;
                    }
                    // Any other args type, including no stored event, is reported as Failure.
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Failure
                        },
                        "Invalid Device Event type.",
                        new FaultCode("Server"));
                }
                finally
                {
                    // The takeover handshake is finished when this poll was the one told to give
                    // up, whether that woke it (index 1) or came after it had already woken;
                    // Wait(0) also clears that takeover signal. That releases the newer caller
                    // blocked in the lock above.
                    sessionContext.IsPollingNow = false;
                    if (indexOfSignaledEvent == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the device calls, this method has no PosControlException branch, so every
                // exception is logged and rethrown as it is.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// SetEventResponse method.
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Response"></param>
        public virtual void SetEventResponse(string ConsumerID, 
                                                UnifiedPOS.PINPad.V1_4.PINPadEventResponse Response)
        {
            try
            {
                // A null Response throws NullReferenceException at the first member check, which
                // is logged and rethrown.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // SetEventResponse is valid only in polling mode, as for PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                        },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }
#pragma warning disable CS0252	// Possible unintended reference comparison; left hand side needs cast
                // Exactly one response member is expected, and the first non-null member in this
                // order is used. Each response must match the type and EventID of the event last
                // handed to the poller, or it is refused as Illegal.
                if (Response.DirectIOEventResponse != null)
                {
                    // DeviceEventArgs holds the last event stored for the poller. The as-cast
                    // gives null when that event was of another kind, which is refused as Invalid
                    // Operation.
                    var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    // If the poller returned event 7, a response with EventID 6 is refused as
                    // Invalid EventID and the handler keeps waiting.
                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // The stored DirectIOData is read back by the DirectIO event handler once the
                    // signal below wakes it.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // Both data response kinds are checked against DataEventArgs. Which kind the
                    // client sends follows the event form it received from the poll.
                    var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    // A plain data response is only checked. No flags are stored for it.
                    if (Response.DataEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // The args check is the same as for the plain data response.
                    var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // These flags are acted on by the data event handler, and only when event
                    // request properties are set.
                    sessionContext.CallClearInputProperties 
                            = Response.DataContainedEventResponse.CallClearInputProperties;
                    // Both flags are stored together, and the handler reads them after the signal
                    // below.
                    sessionContext.SetDataEventEnabled 
                            = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    // Only a stored error event accepts an error response.
                    var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // The error event handler later casts this value to the PINPad ErrorResponse
                    // enum.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A status response only passes the checks. Nothing is stored, and the signal
                    // below just releases the waiting handler early.
                    var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                            new UnifiedPOS.PINPad.V1_4.UposException
                            {
                                ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                            },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with every member null ends here.
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                        },
                        "Invalid EventResponse argument.",
                        new FaultCode("Server"));
                }
#pragma warning restore CS0252	// Possible unintended reference comparison; left hand side needs cast
                // The signal is sent only after every check has passed, so a refused response
                // leaves the device handler waiting until its timeout.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion UPos Event.
        #endregion method.
        #region IDispose
        public override void Dispose()
        {
            // All cleanup is left to the base Dispose.
            base.Dispose();
        }
        #endregion IDispose
        #endregion public-method



        #region protected-method
        /// <summary>
        /// ValidateSessionId method.
        /// </summary>
        /// <param name="consumerID"></param>
        /// <param name="throwWhenExistId"></param>
        protected override void ValidateSessionID(string consumerID, Boolean throwWhenExistId)
        {
            // The ID format is checked first, and then whether it exists. OpenSession expects the
            // ID to be new, and every other call expects it to be active.
            if (!base.IsValidSessionID(consumerID))
            {
                // The format check comes first, so a malformed ID is reported as invalid whatever
                // the session table holds.
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                    new UnifiedPOS.PINPad.V1_4.UposException
                    {
                        ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                    },
                    "Invalid sessionID.",
                    new FaultCode("Server"));
            }
            // true is the OpenSession case, where the ID must not exist yet.
            if (throwWhenExistId)
            {
                // An ID that is already in use is refused, so two sessions can never share one
                // ConsumerID.
                if (base.IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                        },
                        "Duplicated sessionID.",
                        new FaultCode("Server"));
                }
            }
            else
            {
                // For every other call, an ID with no session is refused as not active.
                if (!base.IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal
                        },
                        "Not Active sessionID.",
                        new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// CloseSessionResources method.
        /// </summary>
        /// <param name="sessionContext"></param>
        protected override void CloseSessionResources(TorteRo.Common.ISessionContext sessionContext)
        {
            // The device is closed before the handlers are detached from the session.
            DisposeDevice(sessionContext);
            base.CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// DisposeDevice method.
        /// </summary>
        /// <param name="sessionContext"></param>
        protected virtual void DisposeDevice(TorteRo.Common.ISessionContext sessionContext)
        {
            // A session that never opened a device, or whose device is already disposed, needs no
            // work.
            if (sessionContext.Device == null)
            {
                // Returning early also covers CloseDevice being called twice in a row.
                return;
            }
            // Resolved once and reused for the close and the detaching below.
            var device = ConcretizationDevice(sessionContext.Device);
            // A device already in the Closed state is left as it is, and sessionContext.Device
            // stays set.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                ((PosCommon)device).FreezeEvents = true;
                // Events are frozen and running handlers are drained before Close, so no handler
                // touches a closing device. The handlers are detached afterwards.
                WaitForEventHandlerReturned(sessionContext);
                ((PosCommon)device).Close();
                ((PosCommon)device).DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                // The four handlers removed are the same four that OpenDevice attached.
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                ((PosCommon)device).StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                // Device is cleared before the temporary files are deleted, so later calls report
                // Closed.
                sessionContext.Device = null;
                // Temporary firmware files recorded by CompareFirmwareVersion and UpdateFirmware
                // are deleted after the device is closed.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// ConcretizationDevice method.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        protected virtual Microsoft.PointOfService.PinPad ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // A missing device is reported to the client as a Closed fault rather than as a null
            // reference.
            if (device == null)
            {
                // ErrorCodeExtended is not set, so its default is what the client receives with
                // this fault.
                throw new FaultException<UnifiedPOS.PINPad.V1_4.UposException>(
                        new UnifiedPOS.PINPad.V1_4.UposException
                        {
                            ErrorCode = UnifiedPOS.PINPad.V1_4.ErrorCode.Closed
                        },
                        "Closed",
                        new FaultCode("Server"));
            }
            // If the object is a PosDevice but not a PinPad, the "as" cast returns null and the
            // caller's member access throws NullReferenceException.
            return device as Microsoft.PointOfService.PinPad;
        }

        /// <summary>
        /// ConcretizationConsumerEventPort method.
        /// </summary>
        /// <param name="deviceEvent"></param>
        /// <returns></returns>
        protected virtual UnifiedPOS.PINPadEvents.V1_4.PINPadEvent
                            ConcretizationConsumerEventPort(object deviceEvent)
        {
            // Returns null for anything that is not the event contract, including the null port of
            // a polling session.
            return deviceEvent as UnifiedPOS.PINPadEvents.V1_4.PINPadEvent;
        }
        #endregion protected-method
        #region private-method
        #region enum convert table
        /// <summary>
        /// One table serves both directions: each library enum value maps to its web-service twin
        /// and the reverse. Entries differ by enum type, so same-named values do not collide.
        /// Casting the result picks the direction. Adding a value to either side needs both
        /// entries.
        /// </summary>
        private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
            #region PinPad.Events
            #region PowerReporting type
            {Microsoft.PointOfService.PowerReporting.Advanced,
             UnifiedPOS.PINPad.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None,
             UnifiedPOS.PINPad.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard,
             UnifiedPOS.PINPad.V1_4.PowerReporting.Standard},
            {UnifiedPOS.PINPad.V1_4.PowerReporting.Advanced,
             Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.PINPad.V1_4.PowerReporting.None,
             Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.PINPad.V1_4.PowerReporting.Standard,
             Microsoft.PointOfService.PowerReporting.Standard},
            #endregion
            #region PowerNotification type
            {Microsoft.PointOfService.PowerNotification.Disabled,
             UnifiedPOS.PINPad.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled,
             UnifiedPOS.PINPad.V1_4.PowerNotification.Enabled},
            {UnifiedPOS.PINPad.V1_4.PowerNotification.Disabled,
             Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.PINPad.V1_4.PowerNotification.Enabled,
             Microsoft.PointOfService.PowerNotification.Enabled},
            #endregion
            #region PowerState_type
            {Microsoft.PointOfService.PowerState.Off,
             UnifiedPOS.PINPad.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline,
             UnifiedPOS.PINPad.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline,
             UnifiedPOS.PINPad.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online,
             UnifiedPOS.PINPad.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown,
             UnifiedPOS.PINPad.V1_4.PowerState.Unknown},
            {UnifiedPOS.PINPad.V1_4.PowerState.Off,
             Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.PINPad.V1_4.PowerState.Offline,
             Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.PINPad.V1_4.PowerState.OffOffline,
             Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.PINPad.V1_4.PowerState.Online,
             Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.PINPad.V1_4.PowerState.Unknown,
             Microsoft.PointOfService.PowerState.Unknown},
            #endregion
            #region Control_State_type
            {Microsoft.PointOfService.ControlState.Busy,
             UnifiedPOS.PINPad.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed,
             UnifiedPOS.PINPad.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error,
             UnifiedPOS.PINPad.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle,
             UnifiedPOS.PINPad.V1_4.ControlState.Idle},
            {UnifiedPOS.PINPad.V1_4.ControlState.Busy,
             Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.PINPad.V1_4.ControlState.Closed,
             Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.PINPad.V1_4.ControlState.Error,
             Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.PINPad.V1_4.ControlState.Idle,
             Microsoft.PointOfService.ControlState.Idle},
            #endregion
            #region HealthCheckLevel type
            {Microsoft.PointOfService.HealthCheckLevel.External,
             UnifiedPOS.PINPad.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive,
             UnifiedPOS.PINPad.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal,
             UnifiedPOS.PINPad.V1_4.HealthCheckLevel.Internal},
            {UnifiedPOS.PINPad.V1_4.HealthCheckLevel.External,
             Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.PINPad.V1_4.HealthCheckLevel.Interactive,
             Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {UnifiedPOS.PINPad.V1_4.HealthCheckLevel.Internal,
             Microsoft.PointOfService.HealthCheckLevel.Internal},
            #endregion
            #region CompareFirmware_Result_type
            {Microsoft.PointOfService.CompareFirmwareResult.Different,
             UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer,
             UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older,
             UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same,
             UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown,
             UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Different,
             Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Newer,
             Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Older,
             Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Same,
             Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.PINPad.V1_4.CompareFirmwareResult.Unknown,
             Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            #endregion
            #region PinPad error code.
            {Microsoft.PointOfService.ErrorCode.Busy,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,
             UnifiedPOS.PINPad.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware,
             UnifiedPOS.PINPad.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,
             UnifiedPOS.PINPad.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed,
             UnifiedPOS.PINPad.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,
             UnifiedPOS.PINPad.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Busy,
             Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Claimed,
             Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Closed,
             Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Deprecated,
             Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Disabled,
             Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Exists,
             Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Extended,
             Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Failure,
             Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Illegal,
             Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.NoExist,
             Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.NoHardware,
             Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.NoService,
             Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.NotClaimed,
             Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Offline,
             Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.PINPad.V1_4.ErrorCode.Timeout,
             Microsoft.PointOfService.ErrorCode.Timeout},
            #endregion
            #region PinPad Display
            {Microsoft.PointOfService.PinPadDisplay.None,
             UnifiedPOS.PINPad.V1_4.PINPadDisplay.None},
            {Microsoft.PointOfService.PinPadDisplay.PinRestricted,
             UnifiedPOS.PINPad.V1_4.PINPadDisplay.PinRestricted},
            {Microsoft.PointOfService.PinPadDisplay.RestrictedList,
             UnifiedPOS.PINPad.V1_4.PINPadDisplay.RestrictedList},
            {Microsoft.PointOfService.PinPadDisplay.RestrictedOrder,
             UnifiedPOS.PINPad.V1_4.PINPadDisplay.RestrictedOrder},
            {Microsoft.PointOfService.PinPadDisplay.Unrestricted,
             UnifiedPOS.PINPad.V1_4.PINPadDisplay.Unrestricted},
            {UnifiedPOS.PINPad.V1_4.PINPadDisplay.None,
             Microsoft.PointOfService.PinPadDisplay.None},
            {UnifiedPOS.PINPad.V1_4.PINPadDisplay.PinRestricted,
             Microsoft.PointOfService.PinPadDisplay.PinRestricted},
            {UnifiedPOS.PINPad.V1_4.PINPadDisplay.RestrictedList,
             Microsoft.PointOfService.PinPadDisplay.RestrictedList},
            {UnifiedPOS.PINPad.V1_4.PINPadDisplay.RestrictedOrder,
             Microsoft.PointOfService.PinPadDisplay.RestrictedOrder},
            {UnifiedPOS.PINPad.V1_4.PINPadDisplay.Unrestricted,
             Microsoft.PointOfService.PinPadDisplay.Unrestricted},
            #endregion
            #region PinPad cap language
            {Microsoft.PointOfService.PinPadLanguage.None,
             UnifiedPOS.PINPad.V1_4.PINPadLanguage.NONE},
            {Microsoft.PointOfService.PinPadLanguage.One,
             UnifiedPOS.PINPad.V1_4.PINPadLanguage.One},
            {Microsoft.PointOfService.PinPadLanguage.PinRestricted,
             UnifiedPOS.PINPad.V1_4.PINPadLanguage.PinRestricted},
            {Microsoft.PointOfService.PinPadLanguage.Unrestricted,
             UnifiedPOS.PINPad.V1_4.PINPadLanguage.Unrestricted},
            {UnifiedPOS.PINPad.V1_4.PINPadLanguage.NONE,
             Microsoft.PointOfService.PinPadLanguage.None},
            {UnifiedPOS.PINPad.V1_4.PINPadLanguage.One,
             Microsoft.PointOfService.PinPadLanguage.One},
            {UnifiedPOS.PINPad.V1_4.PINPadLanguage.PinRestricted,
             Microsoft.PointOfService.PinPadLanguage.PinRestricted},
            {UnifiedPOS.PINPad.V1_4.PINPadLanguage.Unrestricted,
             Microsoft.PointOfService.PinPadLanguage.Unrestricted},
            #endregion
            #region EFTTransactionType type
            {Microsoft.PointOfService.EftTransactionType.Admin,
             UnifiedPOS.PINPad.V1_4.EFTTransactionType.Admin},
            {Microsoft.PointOfService.EftTransactionType.Credit,
             UnifiedPOS.PINPad.V1_4.EFTTransactionType.Credit},
            {Microsoft.PointOfService.EftTransactionType.Debit,
             UnifiedPOS.PINPad.V1_4.EFTTransactionType.Debit},
            {Microsoft.PointOfService.EftTransactionType.Inquiry,
             UnifiedPOS.PINPad.V1_4.EFTTransactionType.Inquiry},
            {Microsoft.PointOfService.EftTransactionType.Reconcile,
             UnifiedPOS.PINPad.V1_4.EFTTransactionType.Reconcile},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionType.Admin,
             Microsoft.PointOfService.EftTransactionType.Admin},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionType.Credit,
             Microsoft.PointOfService.EftTransactionType.Credit},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionType.Debit,
             Microsoft.PointOfService.EftTransactionType.Debit},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionType.Inquiry,
             Microsoft.PointOfService.EftTransactionType.Inquiry},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionType.Reconcile,
             Microsoft.PointOfService.EftTransactionType.Reconcile},
            #endregion
            #region EFTTransactionCompletion type
            {Microsoft.PointOfService.EftTransactionCompletion.Abnormal,
             UnifiedPOS.PINPad.V1_4.EFTTransactionCompletion.Abnormal},
            {Microsoft.PointOfService.EftTransactionCompletion.Normal,
             UnifiedPOS.PINPad.V1_4.EFTTransactionCompletion.Normal},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionCompletion.Abnormal,
             Microsoft.PointOfService.EftTransactionCompletion.Abnormal},
            {UnifiedPOS.PINPad.V1_4.EFTTransactionCompletion.Normal,
             Microsoft.PointOfService.EftTransactionCompletion.Normal},
            #endregion
            #endregion
        };

        /// <summary>
        /// Used for event payloads, whose enums live in the PINPadEvents namespace. It also maps
        /// the PINPad ErrorResponse used by polling replies. ErrorResponse.ContinueInput pairs with
        /// Continue.
        /// </summary>
        private static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
        {
            #region PointOfService type.
            #region Error code type.
            {Microsoft.PointOfService.ErrorCode.Busy,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,
             UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Busy,
             Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Claimed,
             Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Closed,
             Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Deprecated,
             Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Disabled,
             Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Exists,
             Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Extended,
             Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Failure,
             Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Illegal,
             Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoExist,
             Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoHardware,
             Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NoService,
             Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.NotClaimed,
             Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Offline,
             Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorCode.Timeout,
             Microsoft.PointOfService.ErrorCode.Timeout},
            #endregion
            #region Error Locus
            {Microsoft.PointOfService.ErrorLocus.Input,
             UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData,
             UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output,
             UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.Output},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.Input,
             Microsoft.PointOfService.ErrorLocus.Input},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.InputData,
             Microsoft.PointOfService.ErrorLocus.InputData},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorLocus.Output,
             Microsoft.PointOfService.ErrorLocus.Output},
             #endregion
            #region Error Response
            {Microsoft.PointOfService.ErrorResponse.Clear,
             UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput,
             UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Continue},
            {Microsoft.PointOfService.ErrorResponse.Retry,
             UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Retry},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Clear,
             Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Continue,
             Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.PINPadEvents.V1_4.ErrorResponse.Retry,
             Microsoft.PointOfService.ErrorResponse.Retry},
            {UnifiedPOS.PINPad.V1_4.ErrorResponse.Clear,
             Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.PINPad.V1_4.ErrorResponse.Continue,
             Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.PINPad.V1_4.ErrorResponse.Retry,
             Microsoft.PointOfService.ErrorResponse.Retry},
            #endregion
            #endregion
        };
        /// <summary>
        /// Keys must stay upper case because BeginEFTTransaction upper-cases the name before the
        /// lookup.
        /// </summary>
        private static Dictionary<string, Enum> PINPadSystemConvert = new Dictionary<string, Enum>
        {
            {"APACS40", Microsoft.PointOfService.PinPadSystem.Apacs40},
            {"AS2805", Microsoft.PointOfService.PinPadSystem.As2805},
            {"DUKPT", Microsoft.PointOfService.PinPadSystem.Dukpt},
            {"HGEPOS", Microsoft.PointOfService.PinPadSystem.Hgepos},
            {"JDEBIT2",Microsoft.PointOfService.PinPadSystem.Jdebit2},
            {"MASTERSESSION", Microsoft.PointOfService.PinPadSystem.MasterSession}
        };
        #endregion enum convert table.

        #region UnifiedPOS.PINPad.V1_4.PINPad
        /// <summary>
        /// GenerateConsumerID method.
        /// </summary>
        string UnifiedPOS.PINPad.V1_4.PINPad.GenerateConsumerID()
        {
            // This explicit interface member exposes the base class generator through the service
            // contract.
            return base.GenerateConsumerID();
        }
        #endregion UnifiedPOS.PINPad.V1_4.PINPad
        #region Extend Method.



        #region Common logic of the ConcreativeProvider.Cs file.
        /// <summary>
        /// Convert DeviceBytes To WSPOSBytes method.
        /// </summary>
        /// <param name="isLegacySO"></param>
        /// <param name="codePageConversion"></param>
        /// <param name="deviceBytes"></param>
        /// <returns></returns>
        private Byte[] ConvertDeviceBytesToWSPOSBytes(Boolean isLegacySO, Boolean codePageConversion, Byte[] deviceBytes)
        {
            // Forwards to the base implementation with the same arguments. The track getters are
            // its callers in this class.
            return base.ConvertDeviceBytesToWSPOSBytes(isLegacySO, codePageConversion, deviceBytes);
        }

        /// <summary>
        /// Convert ARTS Binary to String.
        /// </summary>
        /// <param name="isLegacySO"></param>
        /// <param name="codePageConversion"></param>
        /// <param name="bin"></param>
        /// <returns></returns>
        private String ConvertARTSBinaryToString(bool isLegacySO, bool codePageConversion, String bin)
        {
            // Used on strings going to the device: ComputeMAC input, the DirectIO object, and
            // client replies to DirectIO events.
            return base.ConvertARTSBinaryToString(isLegacySO, codePageConversion, bin);
        }

        /// <summary>
        /// Convert String to ARTS Binary.
        /// </summary>
        /// <param name="isLegacySO"></param>
        /// <param name="codePageConversion"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private String ConvertStringToARTSBinary(bool isLegacySO, bool codePageConversion, String str)
        {
            // Used on strings leaving the device: ComputeMAC results, DirectIO results, and
            // DirectIO event payloads in both delivery modes.
            return base.ConvertStringToARTSBinary(isLegacySO, codePageConversion, str);
        }

        /// <summary>
        /// WaitForEventHandlerReturned method.
        /// </summary>
        /// <param name="sessionContext"></param>
        private void WaitForEventHandlerReturned(TorteRo.Common.ISessionContext sessionContext)
        {
            // Blocks until no UPOS event handler is running for the session, judged by the
            // UPOSEventHandlingOnGoing flag that the handlers above set and clear.
            base.WaitForEventHandlerReturned(sessionContext);
        }

        /// <summary>
        /// DeleteAsyncTemporaryFiles method.
        /// </summary>
        /// <param name="sessionContext"></param>
        private void DeleteAsyncTemporaryFiles(TorteRo.Common.ISessionContext sessionContext)
        {
            // Called from Release and DisposeDevice. The files it deletes were recorded by the
            // firmware methods.
            base.DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// LogWriteLineMessage method.
        /// </summary>
        /// <param name="currentMethod"></param>
        /// <param name="message"></param>
        private void LogWriteLineMessage(MethodBase currentMethod, string message)
        {
            // Used by the event handlers for their retry messages.
            base.LogWriteLineMessage(currentMethod, message);
        }
        #endregion Common logic of the ConcreativeProvider.Cs file.



        #endregion Extend Method.
        #endregion private-method
    }
}
