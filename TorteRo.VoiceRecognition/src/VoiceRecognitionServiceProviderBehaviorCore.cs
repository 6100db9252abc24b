/*
 * Bridges the WSPOS VoiceRecognition contract to a Microsoft.PointOfService device, keyed by
 * ConsumerID. OpenSession builds a session context and, when an address is given, a callback
 * channel. OpenDevice finds, creates and opens the device on that session's worker thread, and
 * later property and method calls run on the same thread, with enums and error codes translated
 * through the static Convert map. Device events come back through the session's service events.
 * They are either pushed to the client on a joined thread, or parked in the session for
 * PollForUPOSEvent to collect and SetEventResponse to answer. CloseDevice and CloseSession undo
 * these steps in reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.PointOfService;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ComponentModel;
using TorteRo;
using TorteRo.Common;
using System.Threading;

namespace UnifiedPOS.WSPOSBehavior.VoiceRecognition
{
    /// <summary>
    /// This class exposes one POS for .NET voice recognition device per client session over the
    /// WSPOS VoiceRecognition contract. Each session owns its device and device thread. Events go either to a
    /// client callback endpoint or to a poll queue.
    /// </summary>
    public class VoiceRecognitionServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognition, IDisposable
    {
        /// <summary>
        /// Text returned by GetDeviceControlDescription. It is assigned only in the public
        /// constructor, so every session of this instance sees the same value, and reading it needs
        /// neither a device nor the device thread.
        /// </summary>
        string _deviceControlDescription;
        /// <summary>
        /// Version returned by GetDeviceControlVersion. Like the description, it is fixed at
        /// construction and shared by all sessions. It does not depend on the ServiceObjectVersion
        /// that GetDeviceServiceVersion reads from the opened device, so the two can differ.
        /// </summary>
        UnifiedPOS.VoiceRecognition.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Version returned by GetWSPOSVersion. It is the only value in this class a caller can
        /// read without giving any ConsumerID and without an open session.
        /// </summary>
        UnifiedPOS.VoiceRecognition.V1_4.UposVersion _wsposVersion;

        #region Constructor

        /// <summary>
        /// A private parameterless constructor, so instances are built only through the constructor
        /// that takes versions and a timeout period.
        /// </summary>
        private VoiceRecognitionServiceProviderBehaviorCore()
            : base()
        { }

        /// <summary>
        /// The descriptions and versions are fixed per service instance and shared by every
        /// session. The timeout check period goes to the base class.
        /// </summary>
        public VoiceRecognitionServiceProviderBehaviorCore(
            string deviceControlDescription,
            UnifiedPOS.VoiceRecognition.V1_4.UposVersion deviceControlVersion,
            UnifiedPOS.VoiceRecognition.V1_4.UposVersion wsposVersion,
            int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // None of the arguments is checked. A null description or version is stored as given
            // and later returned as null by its getter.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #endregion Constructor

        #region UPOS Methods for Item Properties

        /// <summary>
        /// All property accessors follow this pattern. The session is looked up, and the device is
        /// touched only on the session's device thread. A device PosControlException is turned into
        /// a typed UposException fault with a translated error code, and anything else is logged
        /// and rethrown unchanged.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            // The context is declared before the try. The anonymous delegate below captures this
            // variable itself, not a copy, so the delegate and this method share it.
            ISessionContext sessionContext;
            try
            {
                // res is a captured local. The worker delegate writes it on the device thread and
                // the return below reads it here, which relies on ExecuteOnWorkerThread running
                // the delegate to completion before it returns. The initial 0 is only what remains
                // if the delegate never assigns it.
                int res = 0;
                // The lookup sits inside the try, so whatever it throws for an unknown or
                // malformed ConsumerID is logged by the general catch before it reaches the
                // client.
                sessionContext = GetSessionContext(ConsumerID);

                // Routing the read through the session's device thread keeps every use of this
                // session's device on the one thread that OpenDevice used to create and open it.
                // Other sessions have their own threads and are not involved.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // With no open device, ConcretizationDevice throws a Closed
                        // FaultException, not a PosControlException. That case therefore skips the
                        // translation block and leaves through the general catch unchanged.
                        res = ConcretizationDevice(sessionContext.Device).DataCount;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                // The exception is logged before it is translated, so the device's own error is on
                // record even when the Convert lookup below throws.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                // The Convert lookup throws KeyNotFoundException for an error code missing from
                // the table. That exception replaces the fault and is not caught by the catch
                // below.
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                // The extended code is copied as a raw number. Only the main error code is mapped
                // between the two enum families, because the extended code has no enum behind it.
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // The device's message becomes the fault reason, and the typed UposException
                // detail lets a client catch FaultException of UposException and read ErrorCode
                // and ErrorCodeExtended.
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A bare throw keeps the original stack trace. FaultExceptions raised in this
                // class, such as the Closed fault or the Illegal session faults, pass through here
                // unchanged after being logged.
                throw;
            }
        }

        /// <summary>
        /// Reads DataEventEnabled from the device. The data event handlers can set this flag back
        /// to true on the client's behalf after a DataContainedEvent reply asks for it. The value
        /// can therefore change between two reads even though this client never called
        /// SetDataEventEnabled.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // false stays only if the delegate never assigns res. It is not a value read from
                // the device.
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes DataEventEnabled on the device thread. Nothing is cached on the session, so the
        /// device remains the only holder of this flag. A refusal by the device comes back as
        /// PosControlException and leaves as a translated fault.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The parameter is captured by the delegate and read on the device thread,
                        // after this request thread has handed over the work.
                        ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads AutoDisable through the base PosDevice. It works on any opened device, not only on
        /// one that also implements the 1.16 extension.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).AutoDisable;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets AutoDisable on the device thread. The value is passed as given, and how it
        /// interacts with DataEventEnabled and DeviceEnabled is left to the device.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The VoiceRecognition members of UnifiedPOS 1.16 are not in POS for .NET: the device
        /// serves them through OpenPOS.Extension.IVoiceRecognition116 (see
        /// ConcretizationVoiceRecognition), as SoundPlayer does with ISoundPlayer116.
        /// </summary>
        public virtual bool GetCapLanguage(string ConsumerID)
        {
            // Same lookup and worker pattern as the base properties. The delegate, however, goes
            // through ConcretizationVoiceRecognition, which adds an interface check after the
            // Closed check.
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // A device lacking the extension interface raises PosControlException with
                        // Illegal from ConcretizationVoiceRecognition. When that reaches this
                        // method, the first catch maps it through Convert to an Illegal fault, the
                        // same code a device gives for an unsupported property.
                        res = ConcretizationVoiceRecognition(sessionContext.Device).CapLanguage;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the hearing pattern text exactly as the extension reports it. No code-page
        /// conversion is applied here, unlike the DirectIO paths, and a null from the device is
        /// returned as null.
        /// </summary>
        public virtual string GetHearingDataPattern(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationVoiceRecognition(sessionContext.Device).HearingDataPattern;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the recognised word as the extension reports it. Like every 1.16 member, it
        /// needs both an open device and the extension interface, and otherwise faults Closed or
        /// Illegal respectively.
        /// </summary>
        public virtual string GetHearingDataWord(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationVoiceRecognition(sessionContext.Device).HearingDataWord;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the word list text unchanged from the extension. It is neither split nor parsed
        /// here, so its format is whatever the device uses.
        /// </summary>
        public virtual string GetHearingDataWordList(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationVoiceRecognition(sessionContext.Device).HearingDataWordList;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the result of the last hearing, mapped from the extension enum through Convert.
        /// Convert holds six HearingResult entries in this direction: None, Free, Sentence, Word,
        /// Yes and No. Any other device value raises KeyNotFoundException in the lookup, which the
        /// general catch logs and rethrows.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.HearingResult GetHearingResult(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // None here is a starting value that the delegate replaces. It is not a reading
                // from the device.
                UnifiedPOS.VoiceRecognition.V1_4.HearingResult res = UnifiedPOS.VoiceRecognition.V1_4.HearingResult.None;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.VoiceRecognition.V1_4.HearingResult)Convert[ConcretizationVoiceRecognition(sessionContext.Device).HearingResult];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the current hearing mode through Convert, which has five HearingStatus entries:
        /// None, Free, Sentence, Word and YesNo. A device value outside those raises
        /// KeyNotFoundException in the lookup rather than a typed fault.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.HearingStatus GetHearingStatus(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.VoiceRecognition.V1_4.HearingStatus res = UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.None;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.VoiceRecognition.V1_4.HearingStatus)Convert[ConcretizationVoiceRecognition(sessionContext.Device).HearingStatus];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's language list string unchanged. This class does not check the
        /// Language arguments of the StartHearing methods against this list; they go to the device
        /// as given.
        /// </summary>
        public virtual string GetLanguageList(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationVoiceRecognition(sessionContext.Device).LanguageList;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Convert has three PowerReporting entries, None, Standard and Advanced, so the device's
        /// value must be one of those for the lookup to succeed.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // The zero cast only gives res a definite value before the return reads it. The
                // delegate replaces it whenever it runs.
                UnifiedPOS.VoiceRecognition.V1_4.PowerReporting res = (UnifiedPOS.VoiceRecognition.V1_4.PowerReporting)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Enum values are translated through Convert, not by casting the number
                        // directly, because the two enum families do not share numeric values.
                        res = (UnifiedPOS.VoiceRecognition.V1_4.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device supports statistics reporting. RetrieveStatistics and
        /// ResetStatistics below do not test this flag; they call the device and leave any refusal
        /// to it.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether statistics can be updated. UpdateStatistics below calls the device
        /// regardless of this flag and relies on the device to refuse.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns CheckHealthText as the device holds it at the moment of the read. CheckHealth
        /// below is the call that asks the device to run a check; this getter runs none.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether this session's own device instance holds the claim.
        /// GetEncryptedClaimedConsumerID performs the same read across every open session to find
        /// which one holds it.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Claimed;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DeviceEnabled. Apart from SetDeviceEnabled, this class never writes the flag;
        /// Release and DisposeDevice change only FreezeEvents.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Enables or disables the device. Any order the device requires against Claim or
        /// OpenDevice is checked by the device, not here, and its refusal returns as a translated
        /// fault.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads FreezeEvents. Release and DisposeDevice write this flag themselves: both set it to
        /// true before waiting for running handlers, and only Release restores the earlier value
        /// afterwards.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets FreezeEvents. A later Release saves this value before forcing the flag on and
        /// restores it in its finally block, so a setting made here survives a Release.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerNotify. Convert maps only Enabled and Disabled for this enum, in both
        /// directions.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.VoiceRecognition.V1_4.PowerNotification res = (UnifiedPOS.VoiceRecognition.V1_4.PowerNotification)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.VoiceRecognition.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The contract value is looked up in Convert and cast to the POS for .NET enum before
        /// assignment. For example, contract Enabled becomes
        /// Microsoft.PointOfService.PowerNotification.Enabled. A value outside the two mapped ones
        /// raises KeyNotFoundException inside the delegate.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.PowerNotification PowerNotify)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerState through Convert, which maps five values: Off, Offline, OffOffline,
        /// Online and Unknown.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.VoiceRecognition.V1_4.PowerState res = (UnifiedPOS.VoiceRecognition.V1_4.PowerState)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.VoiceRecognition.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the control state through Convert (Busy, Closed, Error or Idle). A session with no
        /// device does not get Closed back here, because ConcretizationDevice throws a Closed fault
        /// before State is read.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.ControlState GetState(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.VoiceRecognition.V1_4.ControlState res = (UnifiedPOS.VoiceRecognition.V1_4.ControlState)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.VoiceRecognition.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether firmware comparison is supported. CompareFirmwareVersion below does not
        /// test this flag, and it fetches the firmware file before the device has any chance to
        /// refuse.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether firmware update is supported. As with comparison, UpdateFirmware below
        /// does not check it before fetching the file.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The description and version come from the constructor, not the device. They work before
        /// OpenDevice, and the call only checks that the session exists.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The lookup result is discarded; the call runs only for the checks GetSessionContext
            // makes. There is no try here, so whatever it throws reaches the client without being
            // logged.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        public virtual UnifiedPOS.VoiceRecognition.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // Same as the description getter: the session is only checked, and the version given
            // to the constructor is returned without any device access.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Returns the service object's own description from the opened device. Unlike
        /// GetDeviceControlDescription, this one needs OpenDevice to have succeeded and faults
        /// Closed otherwise.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike GetDeviceControlVersion, this reads from the opened device and faults Closed with
        /// no device.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // This default is replaced by the device's version whenever the worker call
                // succeeds.
                Version res = new Version(0, 0, 0);
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                    });

                // Only Major, Minor and Build are passed on; the Revision part of the Version is
                // dropped.
                return new UnifiedPOS.VoiceRecognition.V1_4.UposVersion() { Build = res.Build, Major = res.Major, Minor = res.Minor };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceDescription text as the service object reports it,
        /// unconverted.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns DeviceName as reported by the opened device. OpenDevice selected the device by
        /// the configured session DeviceName, and this getter does not compare the two.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DeviceName;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Chooses which device properties accompany each data event. The names are kept on the
        /// session and read by SessionContext_ServiceDataEvent in callback mode and by
        /// PollForUPOSEvent in polling mode. Unlike the other contract methods, this one is not
        /// virtual.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.PropertyNameList list)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                // Passing null switches the session back to plain data events.
                if (list == null)
                {
                    // Clearing needs no device, so this branch runs on the request thread and
                    // works even before OpenDevice or after CloseDevice.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    // Validation runs on the device thread because it needs the opened device's
                    // runtime type. With no device, ConcretizationDevice faults Closed before the
                    // list is touched, so any earlier list stays as it was.
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);
                        // GetType returns the concrete service object class, so public properties
                        // declared by that class, not only those of PosDevice, pass the check.
                        Type tp = device.GetType();

                        // A new list replaces the old one before any name is checked, so names
                        // from an earlier call are never merged with these.
                        sessionContext.EventRequestProperties = new List<string>();
                        // Every name must be a public property of the actual device type. One
                        // unknown name throws and resets the list to null, so a partly valid list
                        // is never kept. The session then goes back to plain data events.
                        foreach (string setPropertyName in list)
                        {
                            // The match is by exact, case-sensitive name among the type's public
                            // properties.
                            PropertyInfo info = tp.GetProperty(setPropertyName);
                            if (info == null)
                            {
                                sessionContext.EventRequestProperties = null;
                                // ArgumentException is not a PosControlException. When it reaches
                                // this method, it goes to the general catch and the client
                                // receives it untranslated.
                                throw new ArgumentException("Device does not have the specified property:" + setPropertyName);
                            }
                            // Names are not de-duplicated. A name listed twice is read and passed
                            // to the parameter list twice on every data event.
                            sessionContext.EventRequestProperties.Add(setPropertyName);
                        }
                    });
                }
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region UPOS Methods for Service Connection Management

        /// <summary>
        /// This method reports which session, if any, currently has the device claimed. It takes no
        /// ConsumerID, so it looks at every open session.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            ICollection<string> ids;

            try
            {
                // The id list is taken once at the start. Sessions added afterwards are not
                // scanned. An id whose session disappears during the scan is skipped if its lookup
                // throws KeyNotFoundException, which the empty catch below absorbs.
                ids = GetAllSessionIDs();
                // Written from inside a worker delegate and read on this thread after each worker
                // call returns. A non-null value ends every later iteration.
                string claimedConsumerID = null;
                // Ids that threw InvalidOperationException are recorded here and skipped on later
                // passes. With ids A, B and C, where B throws, the first pass stops at B. The
                // retry checks A again, skips B and checks C. Each id can cause at most one retry,
                // so the loop runs at most one pass more than there are ids.
                var failedIDs = new HashSet<string>();

                // The scan restarts from the first id whenever an InvalidOperationException
                // escapes an iteration. Enumerating a collection that changes underneath the
                // foreach raises this exception. A retry restarts the whole walk, but a consumer
                // already found ends it at once.
                bool retry = true;
                // Each pass walks the same ids collection from the start; only the catch below
                // sets retry again.
                while (retry)
                {
                    retry = false;
                    foreach (string id in ids)
                    {
                        // Skipping here keeps a repeatedly failing id from restarting the scan
                        // over and over.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // The first claimed session found wins. Once claimedConsumerID is set,
                            // every later pass and retry stops immediately.
                            if (claimedConsumerID != null)
                            {
                                // break leaves only the foreach. The while then ends because retry
                                // was cleared at the top of the pass.
                                break;
                            }

                            // Sessions are visited one after another, and each device is read on
                            // its own device thread, so the scan waits for each of those threads
                            // in turn.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                delegate()
                                {
                                    // A session with no open device faults Closed in
                                    // ConcretizationDevice. That FaultException is swallowed by
                                    // its empty catch below, and the session simply counts as not
                                    // claimed.
                                    if (ConcretizationDevice(sessionContext.Device).Claimed == true)
                                    {
                                        claimedConsumerID = id;
                                    }
                                });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // Only an InvalidOperationException thrown inside this try, from the
                            // lookup or the worker call for this id, lands here. The id is
                            // excluded and the whole scan starts again from the first id.
                            failedIDs.Add(id);
                            retry = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>)
                        {
                        }
                    }
                }

                if (claimedConsumerID != null)
                {
                    // Only the encrypted form of the consumer ID is returned. The client never
                    // sees the raw ID of another session. When no session holds the claim, the
                    // method returns null.
                    return EncryptConsumerID(claimedConsumerID);
                }

                // null tells the client that no scanned session holds the claim. That includes the
                // case where every session failed its check or there were no sessions.
                return null;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates a session for ConsumerID without touching any device. OpenDevice must follow
        /// before any device property or method works; until then those calls fault Closed.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null in polling mode and is passed to CreateSessionContext as the
                // session's ConsumerEventPort. Every event handler and both polling methods branch
                // on whether that value is null.
                UnifiedPOS.VoiceRecognitionEvents.V1_4.VoiceRecognitionEvent eventPort = null;

                // A null EndpointAddress puts the session in polling mode: ConsumerEventPort stays
                // null. PollForUPOSEvent and SetEventResponse work only in that mode. When an
                // address is given, events are pushed to the client instead.
                if (EndpointAddress != null)
                {
                    // The "VoiceRecognitionEventPort" client endpoint configuration must exist. Only the
                    // address comes from the caller; binding and behaviours come from
                    // configuration.
                    ChannelFactory<UnifiedPOS.VoiceRecognitionEvents.V1_4.VoiceRecognitionEvent> channelFactory =
                        new ChannelFactory<UnifiedPOS.VoiceRecognitionEvents.V1_4.VoiceRecognitionEvent>(
                            "VoiceRecognitionEventPort",
                            new EndpointAddress(EndpointAddress));

                    // CreateChannel builds a proxy without contacting the client, so an
                    // unreachable address is not detected here. It shows up as
                    // EndpointNotFoundException when an event is first sent, where the event
                    // handlers retry.
                    eventPort = channelFactory.CreateChannel();
                }

                // The new context is not yet findable by ConsumerID; that happens only in
                // AddSession at the end.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventPort);

                // The session's service events are wired before the session is registered. By the
                // time a device is opened on it, the handlers below are in place.
                sessionContext.ServiceDirectIOEvent += this.SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += this.SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += this.SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += this.SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += this.SessionContext_ServiceStatusUpdateEvent;

                // Only the endpoint that received this OpenSession call supplies configuration. If
                // no ConfigDeviceBehavior is attached, DeviceName and the timeouts keep the
                // defaults set by CreateSessionContext.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // The endpoint that received this call is found by comparing addresses. If
                    // several configured endpoints match, each applies its settings in turn and
                    // the last one wins.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // Find returns null when the endpoint has no ConfigDeviceBehavior, and
                        // that endpoint then changes nothing.
                        ConfigDeviceBehavior cfg = endpoint.Behaviors.Find<ConfigDeviceBehavior>();

                        if (cfg != null)
                        {
                            // OpenDevice uses this name to select the device through PosExplorer,
                            // so the service configuration, not the client, decides which device a
                            // session drives.
                            sessionContext.DeviceName = cfg.deviceName;
                            // Copied as configured, without the multiplication by 1000 applied to
                            // the two event timeouts below.
                            sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
                            // The configuration is in seconds and the session uses milliseconds.
                            // For example, 30 becomes 30000. Zero or negative values are passed
                            // through unchanged, so their meaning is left to the waits that use
                            // them.
                            sessionContext.EventPollingTimeout = cfg.eventPollingTimeout > 0 ? (cfg.eventPollingTimeout * 1000) : cfg.eventPollingTimeout;
                            // The same conversion for the wait on SetEventResponse: a configured 5
                            // becomes 5000 milliseconds, and 0 stays 0.
                            sessionContext.EventResponseTimeout = cfg.eventResponseTimeout > 0 ? (cfg.eventResponseTimeout * 1000) : cfg.eventResponseTimeout;
                            // DirectIO, the DirectIO event handler and PollForUPOSEvent pass this
                            // flag to ConvertStringToARTSBinary and ConvertARTSBinaryToString when
                            // converting the object payload.
                            sessionContext.CodePageConversion = cfg.codePageConversion;
                        }
                    }
                }

                // The session is registered last, after the event wiring and the endpoint
                // configuration. If anything before this throws, no session is left behind under
                // this ConsumerID.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates and opens the device for an existing session. All of it runs on the session's
        /// device thread, so later calls on that thread use the instance this same thread created.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // The lookup runs on the request thread, and an unknown ConsumerID fails here
                // before any device work is queued.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // No PosExplorer is kept between calls; a new one is made for each
                        // OpenDevice.
                        PosExplorer posExplorer = new PosExplorer();
                        // The device is found by the DeviceName taken from endpoint configuration,
                        // not by anything the client sends. CreateInstance, Open and the event
                        // wiring all run on the session's own device thread.
                        DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.VoiceRecognition, sessionContext.DeviceName);
                        sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                        // Open comes before the device events are subscribed. The session handlers
                        // receive events only from an opened device.
                        ConcretizationDevice(sessionContext.Device).Open();
                        // The four handler delegates are read from the session context.
                        // DisposeDevice removes these same four delegate instances, so both places
                        // must keep using the same session properties for the unsubscription to
                        // match.
                        ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                        ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                        ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                        ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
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
                // The lookup happens on the request thread; only the device teardown moves to the
                // worker.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Closing the device leaves the session open, so OpenDevice can be called
                        // again on it.
                        DisposeDevice(sessionContext);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Ends a session. CloseSessionResources closes its device first if one is open, then
        /// detaches the session handlers.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the session is removed from the table.
                CloseSessionResources(sessionContext);
                // Removal comes after the resource cleanup. If CloseSessionResources throws, the
                // session stays registered, and CloseSession can be called again for the same
                // ConsumerID.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion UPOS Methods for Service Connection Management

        #region UPOS Methods for Methods

        /// <summary>
        /// Clears buffered input through the base PosDevice, not the extension, so it needs only an
        /// open device.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).ClearInput();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Clears the 1.16 input properties through the extension. The data event handlers make
        /// this same call when a client reply asks for it.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).ClearInputProperties();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Starts free hearing. Language is passed through unchecked, and the device decides what
        /// an unknown language means.
        /// </summary>
        public virtual void StartHearingFree(string ConsumerID, string Language)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).StartHearingFree(Language);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// All three strings go to the extension unchanged. The formats of the word list and the
        /// pattern list are whatever the device accepts.
        /// </summary>
        public virtual void StartHearingSentence(string ConsumerID, string Language, string WordList, string PatternList)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).StartHearingSentence(Language, WordList, PatternList);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same pattern as the other StartHearing calls, with a language and a word list forwarded
        /// as given.
        /// </summary>
        public virtual void StartHearingWord(string ConsumerID, string Language, string WordList)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).StartHearingWord(Language, WordList);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Starts yes/no hearing. GetHearingResult later maps the device's Yes or No result through
        /// Convert.
        /// </summary>
        public virtual void StartHearingYesNo(string ConsumerID, string Language)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).StartHearingYesNo(Language);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Stops hearing on the device. The device decides what happens when no hearing is running.
        /// </summary>
        public virtual void StopHearing(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationVoiceRecognition(sessionContext.Device).StopHearing();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The level is mapped through Convert, which holds three HealthCheckLevel entries:
        /// Internal, External and Interactive. The device's resulting text is read afterwards with
        /// GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel Level)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).CheckHealth((HealthCheckLevel)Convert[Level]);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Timeout is passed to the device's Claim as given, with no unit conversion. This request
        /// stays inside ExecuteOnWorkerThread for as long as the device's Claim call takes.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command to the device. The object payload is converted in both
        /// directions using the session's IsLegacySO and CodePageConversion settings.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            ISessionContext sessionContext;
            try
            {
                Microsoft.PointOfService.DirectIOData res;
                // This placeholder is replaced by the device's result; it is returned only if the
                // worker delegate never assigns res.
                res = new Microsoft.PointOfService.DirectIOData();
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Obj must be a string or null. Anything else fails the cast. The text is
                        // converted to the device's form according to the session's legacy and
                        // code-page settings.
                        string str = (string)Obj;
                        string deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                        // Command and Data are passed through unchanged; only the object payload
                        // is converted.
                        res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                    });

                // The reply conversion runs on the calling thread after the worker has finished.
                // res.Object is also expected to be a string.
                return new UnifiedPOS.VoiceRecognition.V1_4.DirectIOData()
                {
                    Data = res.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object),
                };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Drops this session's claim on the device. The whole sequence runs on the device thread,
        /// so no other call for this session can use the device between the freeze and the restore.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // FreezeEvents is forced on before Release so that no new event handler
                        // starts while the claim is dropped. The caller's own setting is put back
                        // afterwards, also when Release throws.
                        bool save_FreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                        // This waits for any event handler already running to return before
                        // Release. A handler can still be calling the client or waiting for
                        // SetEventResponse.
                        WaitForEventHandlerReturned(sessionContext);
                        try
                        {
                            ConcretizationDevice(sessionContext.Device).Release();
                            // Temporary firmware files recorded by CompareFirmwareVersion and
                            // UpdateFirmware are deleted only when Release succeeds. If Release
                            // throws, the finally block still restores FreezeEvents, but the files
                            // stay recorded.
                            DeleteAsyncTemporaryFiles(sessionContext);
                        }
                        finally
                        {
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = save_FreezeEvents;
                        }
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Resets the statistics named in StatisticsBuffer. Only the names are read; each
        /// Statistic's Value is ignored here.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        // StatisticsBuffer is enumerated without a null check, so a null list
                        // fails with NullReferenceException on the device thread.
                        foreach (UnifiedPOS.VoiceRecognition.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            statsList.Add(_stat.Name);
                        }
                        // The number of names chooses the call. Zero names means the parameterless
                        // form. One name is checked for the category selectors "", "M_" and "U_",
                        // or else taken as a single statistic. Two or more are passed as a list.
                        switch (statsList.Count)
                        {
                            case 0:
                                device.ResetStatistics();
                                break;
                            case 1:
                                string name = statsList[0];

                                switch (name)
                                {
                                    // An empty name selects all categories. "M_" and "U_" are
                                    // matched as exact names, not as prefixes.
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
                                        device.ResetStatistic(name);
                                        break;
                                }
                                break;
                            // With two or more names, the selectors are not recognised: a list of
                            // "" and "M_" sends both strings to the device as ordinary statistic
                            // names.
                            default:
                                device.ResetStatistics(statsList.ToArray());
                                break;
                        }
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's statistics text as the device produces it, with no parsing or
        /// conversion on this side.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                // null is returned only if the delegate never assigns res.
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        foreach (UnifiedPOS.VoiceRecognition.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            statsList.Add(_stat.Name);
                        }

                        // The name selection is the same as in ResetStatistics, so the two methods
                        // treat a given StatisticList alike.
                        switch (statsList.Count)
                        {
                            case 0:
                                res = device.RetrieveStatistics();
                                break;
                            case 1:
                                string name = statsList[0];

                                switch (name)
                                {
                                    case "":
                                        res = device.RetrieveStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        res = device.RetrieveStatistics(StatisticCategories.Upos);
                                        break;
                                    default:
                                        res = device.RetrieveStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                res = device.RetrieveStatistics(statsList.ToArray());
                                break;
                        }
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes statistic values. Unlike reset and retrieve, this uses each entry's Value as well
        /// as its Name.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);
                        System.Collections.Generic.List<Microsoft.PointOfService.Statistic> statsList = new System.Collections.Generic.List<Microsoft.PointOfService.Statistic>();
                        foreach (UnifiedPOS.VoiceRecognition.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            // Each contract entry is rebuilt as a POS for .NET Statistic from its
                            // Name and Value.
                            statsList.Add(new Microsoft.PointOfService.Statistic(_stat.Name, _stat.Value));
                        }
                        switch (statsList.Count)
                        {
                            case 0:
                                // With no entries, an empty array is passed, because
                                // UpdateStatistics has no parameterless form.
                                device.UpdateStatistics(statsList.ToArray());
                                break;
                            case 1:
                                Microsoft.PointOfService.Statistic _statistics = statsList[0];
                                // A single entry uses the same category selectors as reset and
                                // retrieve, with its Value applied to the whole category.
                                switch (_statistics.Name)
                                {
                                    case "":
                                        device.UpdateStatistics(StatisticCategories.All, _statistics.Value);
                                        break;
                                    case "M_":
                                        device.UpdateStatistics(StatisticCategories.Manufacturer, _statistics.Value);
                                        break;
                                    case "U_":
                                        device.UpdateStatistics(StatisticCategories.Upos, _statistics.Value);
                                        break;
                                    default:
                                        device.UpdateStatistic(_statistics.Name, _statistics.Value);
                                        break;
                                }
                                break;
                            default:
                                // Two or more entries are sent together as one array. A selector
                                // name such as "U_" inside that array is passed as an ordinary
                                // statistic name.
                                device.UpdateStatistics(statsList.ToArray());
                                break;
                        }
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Compares a firmware file with the device's firmware. The file is fetched first and
        /// registered on the session, so it is cleaned up along with the device.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                // Unknown is returned only if the delegate never sets a result.
                UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult res = UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Unknown;

                // The firmware URI is fetched to a local temporary file first. The device only
                // accepts a file name, and the rest of the work happens in the delegate.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true,
                    delegate(string tempFileName)
                    {
                        // The session is looked up inside the callback, so an unknown ConsumerID
                        // is detected only after the file has been fetched.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The temporary file name is recorded on the session before use.
                                // It is then deleted when the device is released or closed, even
                                // if the comparison throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // Convert maps five results: Same, Newer, Older, Different and
                                // Unknown.
                                res = (UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            });
                    });

                // res is read after the helper returns, which relies on the helper running the
                // callback before it returns.
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Updates the device firmware from a file fetched to a temporary local copy.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                // The second argument is false here and true in CompareFirmwareVersion; its effect
                // lies inside UriToTempFileHelper.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false,
                    delegate(string tempFileName)
                    {
                        // As in CompareFirmwareVersion, the session is checked only after the file
                        // has been fetched.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The file is registered on the device thread before
                                // UpdateFirmware runs, as in CompareFirmwareVersion.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.VoiceRecognition.V1_4.UposException fault = new UnifiedPOS.VoiceRecognition.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion UPOS Methods for Methods

        #region WSPOS Extend Method

        /// <summary>
        /// No ConsumerID is taken; the same configured version is reported to every caller.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.UposVersion GetWSPOSVersion()
        {
            // No session is checked, so this works before OpenSession and after CloseSession.
            return _wsposVersion;
        }

        #endregion WSPOS Extend Method

        #region UPOS Event Handlers
        
        /// <summary>
        /// Forwards one data event to the client and waits for its answer, either over the callback
        /// channel or through the PollForUPOSEvent and SetEventResponse pair. The thread that
        /// raised the event is blocked for the whole exchange.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // sender is the session context whose ServiceDataEvent this handler was attached
                // to in OpenSession.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOSEventHandlingOnGoing marks a handler in progress. The finally block clears
                // it on every exit path, including after a logged exception.
                sessionContext.UPOSEventHandlingOnGoing = true;

                // ConsumerEventPort comes from OpenSession's EndpointAddress, so this branch
                // follows the mode the client chose when opening the session.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback to the client runs on a dedicated thread, and Join then blocks
                    // the device-event thread until it ends. A client answer written into the
                    // event args (ErrorResponse, DirectIO Data/Object) is therefore in place
                    // before the handler returns to the device.
                    Thread thread = new Thread(
                        delegate()
                        {
                            // The channel stored at OpenSession is cast back to the event
                            // contract.
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                // Reset at the top of each attempt, so only a retriable failure in
                                // this attempt repeats the call.
                                tryAgain = false;
                                try
                                {
                                    // When event request properties were set, the client gets a
                                    // DataContainedEvent carrying those property values. Its reply
                                    // can ask for ClearInputProperties and for DataEventEnabled to
                                    // be turned back on. Without those properties, a plain
                                    // DataEvent is sent and nothing is done with the reply.
                                    if (sessionContext.EventRequestProperties != null)
                                    {
                                        // The device is read from this callback thread while the
                                        // thread that raised the event waits in Join.
                                        Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);
                                        Type tp = device.GetType();

                                        UnifiedPOS.VoiceRecognitionEvents.V1_4.ParameterList parameters = new UnifiedPOS.VoiceRecognitionEvents.V1_4.ParameterList();
                                        foreach (string requestPropertyName in sessionContext.EventRequestProperties)
                                        {
                                            // Property names were checked against the device type
                                            // when SetEventRequestProperties stored them, so
                                            // GetProperty is expected to find each one here.
                                            object prop = tp.GetProperty(requestPropertyName).GetValue(device, null);
                                            parameters.Add(requestPropertyName, prop);
                                        }

                                        // Source is Device.ToString(), and the ConsumerID and
                                        // EventID go out exactly as in the other event types.
                                        UnifiedPOS.VoiceRecognitionEvents.V1_4.DataContainedEventData data =
                                            eventPort.DataContainedEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status,
                                            parameters);

                                        // ClearInputProperties is called before DataEventEnabled
                                        // is set again. Re-enabling first could let the next data
                                        // event fire before the previous input was cleared.
                                        if (data.CallClearInputProperties == true)
                                        {
                                            ConcretizationVoiceRecognition(device).ClearInputProperties();
                                        }
                                        if (data.SetDataEventEnabled == true)
                                        {
                                            device.DataEventEnabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // A plain DataEvent carries no properties, and nothing in
                                        // its reply is used.
                                        eventPort.DataEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only timeouts and an unreachable endpoint are retried, with
                                    // no limit and no delay, for as long as the session stays
                                    // open. Any other exception ends delivery of this event
                                    // silently. The exception is not logged or rethrown.
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        // Closing the session is the only way out of the retry
                                        // loop while the client stays unreachable.
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            // break leaves the do-while at once, even though
                                            // tryAgain was just set to true.
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        // Any other failure ends delivery after a single attempt.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    // A new thread is created for each event. Join below makes the handler behave
                    // synchronously toward the device.
                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // Only the latest event args are kept on the session. PollForUPOSEvent builds
                    // its reply from them, and SetEventResponse checks reply EventIDs against
                    // them.
                    sessionContext.DeviceEventArgs = e;
                    // This wakes a PollForUPOSEvent waiting on index 0 of its wait array.
                    sessionContext.DeviceEventHappened.Signal();
                    // Polling mode: this device-event thread stays blocked until the client
                    // answers through SetEventResponse or EventResponseTimeout runs out. The
                    // follow-up actions run only when an answer arrived in time. On a timeout,
                    // ClearInputProperties is not called and DataEventEnabled is not set again.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The DataContainedEvent reply flags are used only when event request
                        // properties are set, matching the callback path. A plain
                        // DataEventResponse stores nothing for this step to act on.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties == true)
                            {
                                ConcretizationVoiceRecognition(sessionContext.Device).ClearInputProperties();
                            }
                            if (sessionContext.SetDataEventEnabled == true)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Both catches log the same way and neither rethrows, so no exception returns to
                // the device from this handler.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // sender is cast again because the variable from the try block is not in scope
                // here.
                ISessionContext sessionContext = sender as ISessionContext;
                // Cleared here on every exit, including exits through the catch blocks, so the
                // flag never stays true after the handler has ended.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a DirectIO event and writes the client's Data and Object back into the event
        /// args. The device reads that reply when this handler returns.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // e.Object must be a string or null. Any other type fails this
                                    // cast; the catch below treats that as non-retriable, and the
                                    // event args keep the device's values.
                                    string str = (string)e.Object;
                                    string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                                    // The payload is converted with the same session settings that
                                    // the DirectIO method uses.
                                    UnifiedPOS.VoiceRecognitionEvents.V1_4.DirectIOData res =
                                        eventPort.DirectIOEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.EventNumber,
                                            e.Data,
                                            artsBinary);

                                    // The client's DirectIO result is written back into the event
                                    // args. The device sees the reply once this handler returns.
                                    e.Data = res.Data;
                                    e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        // Any non-network failure ends the attempt with e.Data and
                                        // e.Object still as the device raised them.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    // The signal wakes a waiting PollForUPOSEvent, which returns these args as a
                    // DirectIOEvent.
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // In polling mode the reply was stored by SetEventResponse as a VoiceRecognition
                        // DirectIOData and is written back into the event args. When the wait
                        // times out, the event args are left as the device raised them.
                        UnifiedPOS.VoiceRecognition.V1_4.DirectIOData res = sessionContext.DeviceEventResponse as UnifiedPOS.VoiceRecognition.V1_4.DirectIOData;
                        e.Data = res.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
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
        /// Reports a device error and puts the client's chosen ErrorResponse into the event args.
        /// The device reads that response when this handler returns.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // Code, locus and the proposed response are each translated
                                    // through EventConvert. For example, a device Retry proposal
                                    // goes out as the event contract's Retry, and a client reply
                                    // of Clear comes back as Microsoft.PointOfService Clear.
                                    UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse res =
                                        eventPort.ErrorEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            (UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                            e.ErrorCodeExtended,
                                            (UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                            (UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                    // The client's ErrorResponse replaces the one the device
                                    // proposed, translated through EventConvert.
                                    e.ErrorResponse = (ErrorResponse)EventConvert[res];
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            // When the session is closed while the client cannot
                                            // be reached, the error is answered with Clear.
                                            e.ErrorResponse = ErrorResponse.Clear;
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        // Any other failure ends the attempt with e.ErrorResponse
                                        // still holding the device's proposal.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    // The signal wakes a waiting PollForUPOSEvent, which returns these args as an
                    // ErrorEvent with the device's proposed response.
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stored the reply as a VoiceRecognition ErrorResponse.
                        // EventConvert carries keys of that type for this lookup.
                        UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse res = (UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (ErrorResponse)EventConvert[res];
                    }
                    else
                    {
                        // In polling mode, if no SetEventResponse arrives within
                        // EventResponseTimeout, the error is answered with Clear. The device's own
                        // proposal is not kept.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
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
        /// Handles output-complete events from the session, marking a handler in progress for its
        /// whole run like the other handlers.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // In polling mode the args are stored for PollForUPOSEvent, which returns them
                    // as a VoiceRecognitionEvent with no member set.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // StatusUpdate events need no data from the client. The wait only holds the
                    // device-event thread until the poller acknowledges or the timeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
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
        /// Forwards a status change. The client's call returns nothing, so nothing is written back
        /// into the event args.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // Status, EventID and TimeStamp are sent as the device raised
                                    // them, with no enum translation.
                                    eventPort.StatusUpdateEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is ignored; a timeout and an acknowledgement end the
                    // handler the same way.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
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

        #endregion UPOS Event Handlers

        #region Polling UPOS Event

        /// <summary>
        /// Returns the next device event for a polling-mode session, or null after a timeout or
        /// when a newer poll takes over. It runs on the request thread and reads the args stored by
        /// the event handlers.
        /// </summary>
        public virtual UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // Failures from the lookup or the mode check are logged by the outer catch and
                // rethrown unchanged.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Polling is refused for sessions opened with a callback address. Events for those
                // sessions go only to the client endpoint.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                        new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                        },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock makes concurrent polls for one session take turns in the hand-over
                // below. A newer poll signals the one already waiting so that it gives up. It then
                // waits up to EventPollingTimeout for that poll to finish before it starts waiting
                // itself.
                lock (sessionContext)
                {
                    // IsPollingNow is true while an earlier poll for this session is between
                    // setting the flag and its finally block.
                    if (sessionContext.IsPollingNow == true)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // If the older poll does not finish within EventPollingTimeout, this poll
                        // goes on anyway.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Set after any hand-over above, marking this call as the poll that a later one
                // must push aside.
                sessionContext.IsPollingNow = true;

                // Changing the order of this array changes what the indices tested below mean.
                IEventWait[] events = new IEventWait[] 
                {
                    sessionContext.DeviceEventHappened,
                    sessionContext.OtherPollForUPOSEventCalled,
                };
                // Index 0 means a device event arrived. Index 1 means another PollForUPOSEvent
                // call aborted this one. Any other value is treated as a timeout. Only index 0
                // goes on to build an event.
                int res = sessionContext.DeviceEventHappened.WaitForAny(events, sessionContext.EventPollingTimeout);

                try
                {
                    // The client receives null, not a fault, when the poll times out or is
                    // superseded. It is expected to poll again.
                    if (res != 0)   // Aborted.
                    {
                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        // Returning null does not signal SetEventResponseCalled. A handler that is
                        // waiting for a reply keeps waiting until its own EventResponseTimeout.
                        return null;
                    }

                    // DeviceEventArgs holds the last event raised by a handler. Its runtime type
                    // decides which one member of VoiceRecognitionEvent is filled.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                        UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent voiceRecognitionEvent = new UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent();
                        voiceRecognitionEvent.DirectIOEvent = new UnifiedPOS.VoiceRecognition.V1_4.DirectIOEvent();
                        voiceRecognitionEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        voiceRecognitionEvent.DirectIOEvent.EventID = e.EventId;
                        voiceRecognitionEvent.DirectIOEvent.TimeStamp = e.TimeStamp;
                        voiceRecognitionEvent.DirectIOEvent.EventNumber = e.EventNumber;
                        voiceRecognitionEvent.DirectIOEvent.Data = e.Data;
                        // The object payload uses the same conversion as the DirectIO method's
                        // reply.
                        voiceRecognitionEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);

                        return voiceRecognitionEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;

                        UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent voiceRecognitionEvent = new UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent();
                        // This matches the callback path. Event request properties turn a data
                        // event into a DataContainedEvent with the current property values read at
                        // poll time.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            voiceRecognitionEvent.DataEvent = new UnifiedPOS.VoiceRecognition.V1_4.DataEvent();
                            voiceRecognitionEvent.DataEvent.Source = sessionContext.Device.ToString();
                            voiceRecognitionEvent.DataEvent.EventID = e.EventId;
                            voiceRecognitionEvent.DataEvent.TimeStamp = e.TimeStamp;
                            voiceRecognitionEvent.DataEvent.Status = e.Status;
                        }
                        else
                        {
                            Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);
                            Type tp = device.GetType();

                            UnifiedPOS.VoiceRecognition.V1_4.ParameterList parameters = new UnifiedPOS.VoiceRecognition.V1_4.ParameterList();
                            foreach (string requestPropertyName in sessionContext.EventRequestProperties)
                            {
                                // Values are read on this request thread, not on the device
                                // thread.
                                object prop = tp.GetProperty(requestPropertyName).GetValue(device, null);
                                parameters.Add(requestPropertyName, prop);
                            }

                            voiceRecognitionEvent.DataContainedEvent = new UnifiedPOS.VoiceRecognition.V1_4.DataContainedEvent();
                            voiceRecognitionEvent.DataContainedEvent.Source = sessionContext.Device.ToString();
                            voiceRecognitionEvent.DataContainedEvent.EventID = e.EventId;
                            voiceRecognitionEvent.DataContainedEvent.TimeStamp = e.TimeStamp;
                            voiceRecognitionEvent.DataContainedEvent.Status = e.Status;
                            voiceRecognitionEvent.DataContainedEvent.Parameters = parameters;
                        }

                        return voiceRecognitionEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                        UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent voiceRecognitionEvent = new UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent();
                        voiceRecognitionEvent.ErrorEvent = new UnifiedPOS.VoiceRecognition.V1_4.ErrorEvent();
                        voiceRecognitionEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        voiceRecognitionEvent.ErrorEvent.EventID = e.EventId;
                        voiceRecognitionEvent.ErrorEvent.TimeStamp = e.TimeStamp;
                        // The error fields go through EventConvert, as on the callback path.
                        voiceRecognitionEvent.ErrorEvent.ErrorCode = (UnifiedPOS.VoiceRecognition.V1_4.ErrorCode)EventConvert[e.ErrorCode];
                        voiceRecognitionEvent.ErrorEvent.ErrorCodeExtended = e.ErrorCodeExtended;
                        voiceRecognitionEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.VoiceRecognition.V1_4.ErrorLocus)EventConvert[e.ErrorLocus];
                        voiceRecognitionEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse)EventConvert[e.ErrorResponse];

                        return voiceRecognitionEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;

                        // OutputComplete is returned as an empty VoiceRecognitionEvent with no member set.
                        UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent voiceRecognitionEvent = new UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent();
                        return voiceRecognitionEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                        UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent voiceRecognitionEvent = new UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEvent();
                        voiceRecognitionEvent.StatusUpdateEvent = new UnifiedPOS.VoiceRecognition.V1_4.StatusUpdateEvent();
                        voiceRecognitionEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        voiceRecognitionEvent.StatusUpdateEvent.EventID = e.EventId;
                        voiceRecognitionEvent.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        voiceRecognitionEvent.StatusUpdateEvent.Status = e.Status;

                        return voiceRecognitionEvent;
                    }
                    else
                    {
                        // Any other event type becomes a Failure fault. The finally block still
                        // resets IsPollingNow.
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Failure,
                            },
                            "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared on every exit from the inner try, whether it ends with a return or a
                    // fault.
                    sessionContext.IsPollingNow = false;
                    // PreviousPollForUPOSEventEnded is signalled when this poll was pushed
                    // aside (index 1). That releases the newer caller waiting in the locked block
                    // above. It is also signalled when a newer caller took over after this poll
                    // had already woken by timeout or on an event; Wait(0) clears that signal.
                    if (res == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // This releases a newer poll that may be blocked in the locked hand-over
                        // above.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
                
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Answers the event that a polling-mode handler is waiting on. If more than one response
        /// member is set, only the first in this order is used: DirectIO, Data, DataContained,
        /// Error, StatusUpdate.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognitionEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // SetEventResponse is allowed only in polling mode.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                        new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                        },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // Each reply must match the kind of the event being waited on and carry the same
                // EventID. Otherwise it is rejected as Illegal and the waiting handler is not
                // released. A reply to an older event therefore cannot answer a newer one.
                if (Response.DirectIOEventResponse != null)
                {
                    // The reply is checked against the args currently stored on the session, which
                    // the handlers overwrite on each event.
                    Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Read back by the DirectIO handler after its wait succeeds.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    // A plain DataEventResponse carries nothing to store. Its only effect is
                    // releasing the handler through the signal at the end.
                    if (Response.DataEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    if (Response.DataContainedEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // These two flags are acted on by the data event handler only when event
                    // request properties are set.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    // Stored only when the reply is accepted. A rejected reply leaves the previous
                    // values in place.
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }


                    if (Response.ErrorEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Read back by the error handler and translated through EventConvert into the
                    // device's ErrorResponse.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A StatusUpdate reply stores nothing; it only releases the waiting handler.
                    Microsoft.PointOfService.StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                            new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is rejected, and the handler keeps waiting.
                    throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                        new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                        },
                        "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // Reached only after a valid reply; every rejected reply threw above.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Polling UPOS Event

        #region Protected Methods for Service Connection Management
        
        /// <summary>
        /// Only delegates to the base class. The fields this class adds are strings and versions,
        /// with nothing of their own to release.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// With throwWhenExistId set, the ID must not already be in use, which is the check for
        /// opening a new session. Without it, the ID must belong to an active session. Both
        /// failures are reported as Illegal faults so the client sees a UPOS error.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check comes first, so a malformed ID is reported as invalid before any
            // existence check.
            if (IsValidSessionID(consumerID) == false)
            {
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                    new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                    {
                        ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                    },
                    "Invalid sessionID.", new FaultCode("Server"));
            }

            // The same method serves both creation and lookup; the flag picks which existence rule
            // applies.
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                        new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                        },
                        "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                        new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal,
                        },
                        "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is closed before the session's handlers are detached in CloseSessionBase.
        /// Events raised while closing still have a handler.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // Runs on the calling thread, not the device thread. The device is closed before
            // CloseSessionBase detaches the session handlers.
            DisposeDevice(sessionContext);
            // The data event handler is passed as null here, unlike the other four.
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Closes the session's device and cleans up after it. CloseDevice calls it on the device
        /// thread, and CloseSessionResources calls it directly during CloseSession.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // DisposeDevice can be called more than once. A session that was never opened (Device
            // null) is skipped, and so is one whose device is already Closed. CloseDevice followed
            // by CloseSession is therefore harmless.
            if (sessionContext.Device == null)
            {
                return;
            }

            Microsoft.PointOfService.PosDevice device = ConcretizationDevice(sessionContext.Device);
            if (device.State == ControlState.Closed)
            {
                return;
            }

            // The order is: freeze events, wait for running handlers, close, then unsubscribe.
            // This stops a handler from running against a device that is closing. The handlers are
            // detached only after Close, so events raised during Close still reach them.
            device.FreezeEvents = true;

            WaitForEventHandlerReturned(sessionContext);
            device.Close();

            // The same delegate instances added in OpenDevice are removed here.
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
            device.DataEvent -= sessionContext.DeviceDataEventHandler;

            // Device is cleared before the temporary files are deleted. Later calls then fail in
            // ConcretizationDevice with a Closed fault instead of touching the closed device.
            sessionContext.Device = null;
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// A missing device is reported as a Closed fault. Every property and method call on a
        /// session with no open device fails the same way.
        /// </summary>
        protected virtual Microsoft.PointOfService.PosDevice ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // Every device access in this class passes through here, so a missing device gives the
            // same Closed fault everywhere.
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.VoiceRecognition.V1_4.UposException>(
                new UnifiedPOS.VoiceRecognition.V1_4.UposException()
                {
                    ErrorCode = UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Closed,
                },
                "Closed", new FaultCode("Server"));
            }

            return device;
        }

        /// <summary>
        /// The device's UnifiedPOS 1.16 VoiceRecognition members. A device without them faults
        /// with Illegal, the same as an unsupported property.
        /// </summary>
        protected virtual OpenPOS.Extension.IVoiceRecognition116 ConcretizationVoiceRecognition(Microsoft.PointOfService.PosDevice device)
        {
            // ConcretizationDevice runs first, so a missing device faults Closed before the
            // interface check can report Illegal.
            OpenPOS.Extension.IVoiceRecognition116 voiceRecognition = ConcretizationDevice(device) as OpenPOS.Extension.IVoiceRecognition116;
            if (voiceRecognition == null)
            {
                throw new PosControlException("VoiceRecognition not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
            }
            return voiceRecognition;
        }

        /// <summary>
        /// A non-matching object yields null from the cast.
        /// </summary>
        protected virtual UnifiedPOS.VoiceRecognitionEvents.V1_4.VoiceRecognitionEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The data, DirectIO, error and status event handlers use this to turn the session's
            // stored channel back into the event contract.
            return deviceEvent as UnifiedPOS.VoiceRecognitionEvents.V1_4.VoiceRecognitionEvent;
        }

        #endregion Protected Methods for Service Connection Management

        #region ItemProperties Code Conversion

        /// <summary>
        /// This is a two-way map between Microsoft.PointOfService enums and the VoiceRecognition contract
        /// enums. Every pair appears in both directions. A value added on one side needs its
        /// reverse entry too, or the lookup fails.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>()
        {
            { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.Advanced },
            { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.None },
            { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.Standard },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
            { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.VoiceRecognition.V1_4.PowerNotification.Disabled },
            { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.VoiceRecognition.V1_4.PowerNotification.Enabled },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },
            { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.VoiceRecognition.V1_4.PowerState.Off },
            { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.VoiceRecognition.V1_4.PowerState.Offline },
            { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.VoiceRecognition.V1_4.PowerState.OffOffline },
            { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.VoiceRecognition.V1_4.PowerState.Online },
            { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.VoiceRecognition.V1_4.PowerState.Unknown },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
            { UnifiedPOS.VoiceRecognition.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },
            { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.VoiceRecognition.V1_4.ControlState.Busy },
            { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.VoiceRecognition.V1_4.ControlState.Closed },
            { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.VoiceRecognition.V1_4.ControlState.Error },
            { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.VoiceRecognition.V1_4.ControlState.Idle },
            { UnifiedPOS.VoiceRecognition.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
            { UnifiedPOS.VoiceRecognition.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
            { UnifiedPOS.VoiceRecognition.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
            { UnifiedPOS.VoiceRecognition.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },
            { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.External },
            { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.Interactive },
            { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.Internal },
            { UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
            { UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
            { UnifiedPOS.VoiceRecognition.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
            { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Different },
            { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Newer },
            { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Older },
            { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Same },
            { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Unknown },
            { UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
            { UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
            { UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
            { UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
            { UnifiedPOS.VoiceRecognition.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
            { OpenPOS.Extension.HearingStatus.None, UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.None },
            { OpenPOS.Extension.HearingStatus.Free, UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Free },
            { OpenPOS.Extension.HearingStatus.Sentence, UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Sentence },
            { OpenPOS.Extension.HearingStatus.Word, UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Word },
            { OpenPOS.Extension.HearingStatus.YesNo, UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.YesNo },
            { OpenPOS.Extension.HearingResult.None, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.None },
            { OpenPOS.Extension.HearingResult.Free, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Free },
            { OpenPOS.Extension.HearingResult.Sentence, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Sentence },
            { OpenPOS.Extension.HearingResult.Word, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Word },
            { OpenPOS.Extension.HearingResult.Yes, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Yes },
            { OpenPOS.Extension.HearingResult.No, UnifiedPOS.VoiceRecognition.V1_4.HearingResult.No },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.None, OpenPOS.Extension.HearingStatus.None },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Free, OpenPOS.Extension.HearingStatus.Free },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Sentence, OpenPOS.Extension.HearingStatus.Sentence },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.Word, OpenPOS.Extension.HearingStatus.Word },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingStatus.YesNo, OpenPOS.Extension.HearingStatus.YesNo },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.None, OpenPOS.Extension.HearingResult.None },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Free, OpenPOS.Extension.HearingResult.Free },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Sentence, OpenPOS.Extension.HearingResult.Sentence },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Word, OpenPOS.Extension.HearingResult.Word },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.Yes, OpenPOS.Extension.HearingResult.Yes },
            { UnifiedPOS.VoiceRecognition.V1_4.HearingResult.No, OpenPOS.Extension.HearingResult.No },
        };

        /// <summary>
        /// This is the same kind of map for the event contract. It also holds VoiceRecognition ErrorResponse
        /// keys because polling-mode error replies arrive as that type.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>()
        {
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
            { Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.Input },
            { Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.InputData },
            { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.Output },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },
            { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.Clear },
            { Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.ContinueInput },
            { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.Retry },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.VoiceRecognitionEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.VoiceRecognition.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };

        #endregion ItemProperties Code Conversion
        /// <summary>
        /// The contract's GenerateConsumerID is implemented explicitly and delegates to the base
        /// class.
        /// </summary>
        string UnifiedPOS.VoiceRecognition.V1_4.VoiceRecognition.GenerateConsumerID() { return base.GenerateConsumerID(); }
    }
}
