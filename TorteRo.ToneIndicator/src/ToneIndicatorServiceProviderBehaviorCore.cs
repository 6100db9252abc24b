/*
 * Serves the tone indicator contract by forwarding each call to a Microsoft POS for .NET
 * ToneIndicator held by the caller's session. Every call first finds the session by ConsumerID.
 * Device work then runs as a delegate on that session's device thread, and library enums and
 * exceptions are turned into contract values and typed faults through the static Convert and
 * EventConvert maps. A session's expected order is OpenSession, OpenDevice, then claim, enable and
 * sound calls, then Release, CloseDevice and CloseSession. Device events reach the four
 * SessionContext_Service handlers. Each handler either pushes the event to the client on a
 * separate thread, or hands it to PollForUPOSEvent and waits for SetEventResponse.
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

namespace TorteRo.ToneIndicator
{
    /// <summary>
    /// This class exposes one Microsoft POS for .NET tone indicator per client session over the WSPOS
    /// tone indicator contract. Each session owns its device and device thread. Events go either to a
    /// client callback endpoint or to a poll queue.
    /// </summary>
    public class ToneIndicatorServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ToneIndicator.V1_4.ToneIndicator, IDisposable
    {
        /// <summary>
        /// Returned as is by GetDeviceControlDescription. This class assigns it only in the
        /// constructor, so every session reads the same text, and the answer does not depend on
        /// whether a device is open.
        /// </summary>
        string _deviceControlDescription;
        /// <summary>
        /// Returned by GetDeviceControlVersion without any device access, so it is available on a
        /// session that has not called OpenDevice yet.
        /// </summary>
        UnifiedPOS.ToneIndicator.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Returned by GetWSPOSVersion, which takes no ConsumerID, so this value is the one piece
        /// of state a caller can read without any session at all.
        /// </summary>
        UnifiedPOS.ToneIndicator.V1_4.UposVersion _wsposVersion;

        #region Constructor

        /// <summary>
        /// A private parameterless constructor, so instances are built only through the constructor
        /// that takes versions and a timeout period.
        /// </summary>
        private ToneIndicatorServiceProviderBehaviorCore()
            : base()
        { }

        /// <summary>
        /// The descriptions and versions are fixed per service instance and shared by every
        /// session. The timeout check period goes to the base class.
        /// </summary>
        public ToneIndicatorServiceProviderBehaviorCore(
            string deviceControlDescription,
            UnifiedPOS.ToneIndicator.V1_4.UposVersion deviceControlVersion,
            UnifiedPOS.ToneIndicator.V1_4.UposVersion wsposVersion,
            int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // The three values are stored exactly as passed. No null or range check is made, so
            // whatever the host supplies reaches clients through the matching getters unchanged.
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
        public virtual bool GetAsyncMode(string ConsumerID)
        {
            // Declared outside the try so it is in scope for the delegate below. It is assigned
            // only after the lookup succeeds, and the catch blocks never read it.
            ISessionContext sessionContext;
            try
            {
                // The anonymous delegate captures this local, so the device thread writes into the
                // same variable the method later returns. The initial false is only what the
                // caller would get if the delegate never ran.
                bool res = false;
                // If the lookup throws, the device thread is never used, and the exception goes to
                // whichever catch below matches its type; only a PosControlException is turned
                // into a typed fault.
                sessionContext = GetSessionContext(ConsumerID);

                // The result is read right after this call returns, so the code relies on the
                // delegate having finished by then. Every device access in this class goes through
                // this same call on the session's own thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // For a session with no opened device, for example before OpenDevice or
                        // after CloseDevice, ConcretizationDevice throws the Closed fault. That
                        // fault is not a PosControlException, so it leaves through the general
                        // catch and is rethrown unchanged.
                        res = ConcretizationDevice(sessionContext.Device).AsyncMode;
                    });

                // The value goes back exactly as the device reported it, with no caching; a second
                // call asks the device again.
                return res;
            }
            catch (PosControlException e)
            {
                // The original exception is logged before translation, so the log keeps the
                // library's message and codes even though the client only sees the translated
                // fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                // Worked case: a device call that fails with
                // Microsoft.PointOfService.ErrorCode.NotClaimed yields a fault whose ErrorCode is
                // the contract's NotClaimed, found by looking the boxed library value up in
                // Convert rather than casting its number.
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                // The extended code is an int on both sides and is copied without translation, so
                // device-specific detail values reach the client unchanged.
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // The fault reason text is the device exception's message. The typed detail
                // carries only the two codes, so the client gets UPOS-style error information
                // instead of an opaque exception.
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                // Anything that is not a PosControlException, including faults already built by
                // ConcretizationDevice or GetSessionContext, is logged and rethrown with throw
                // alone, which keeps the original stack trace.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes the flag on the device thread and returns nothing. No check is made on the value
        /// here. Whether the device accepts the change is up to the device, and a refusal comes
        /// back as a PosControlException translated into a fault with the matching contract code.
        /// </summary>
        public virtual void SetAsyncMode(string ConsumerID, bool AsyncMode)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes the device's CapMelody value through unchanged. The initial 0 only matters if the
        /// delegate does not run, and a device without melody support reports its own value rather
        /// than one chosen here.
        /// </summary>
        public virtual int GetCapMelody(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapMelody;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads CapPitch from the device on every call. Nothing is cached, so the answer reflects
        /// the currently opened device, and a session without one gets the Closed fault instead of
        /// false.
        /// </summary>
        public virtual bool GetCapPitch(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapPitch;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same path as the other capability reads. The boolean comes straight from the device, and
        /// a missing device ends in the Closed fault from ConcretizationDevice rather than a
        /// default false.
        /// </summary>
        public virtual bool GetCapVolume(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapVolume;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's InterToneWait as a plain int with no unit conversion. The value set
        /// through SetInterToneWait is the one the device reports back here, if the device stored
        /// it.
        /// </summary>
        public virtual int GetInterToneWait(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).InterToneWait;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The int is handed to the device unchanged. Any range rule belongs to the device and
        /// surfaces as a PosControlException, which the catch below turns into a fault, for example
        /// Illegal for a value the device rejects.
        /// </summary>
        public virtual void SetInterToneWait(string ConsumerID, int InterToneWait)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).InterToneWait = InterToneWait;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// MelodyType is exposed as a plain int on both sides, so unlike the enum-typed properties
        /// it needs no Convert lookup.
        /// </summary>
        public virtual int GetMelodyType(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).MelodyType;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes the new melody type straight to the device. The service adds no validation, so an
        /// unsupported number fails only if the device itself refuses it.
        /// </summary>
        public virtual void SetMelodyType(string ConsumerID, int MelodyType)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).MelodyType = MelodyType;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's MelodyVolume unchanged. There is no scaling between the contract
        /// and the library for volumes.
        /// </summary>
        public virtual int GetMelodyVolume(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).MelodyVolume;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets MelodyVolume on the device thread. A refusal by the device comes back as a
        /// translated fault, and the session keeps no copy of the value.
        /// </summary>
        public virtual void SetMelodyVolume(string ConsumerID, int MelodyVolume)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).MelodyVolume = MelodyVolume;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// OutputId identifies the asynchronous request that an OutputComplete event refers to.
        /// Handlers pass e.OutputId to the client, so a client can compare that number with what
        /// this getter returns after starting a sound.
        /// </summary>
        public virtual int GetOutputID(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).OutputId;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the first tone's duration from the device. Like every property here, it needs an
        /// opened device on this session, or the Closed fault is returned.
        /// </summary>
        public virtual int GetTone1Duration(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone1Duration;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The duration is forwarded without conversion. A zero or negative value is not filtered
        /// here, and what happens to it is up to the device.
        /// </summary>
        public virtual void SetTone1Duration(string ConsumerID, int Tone1Duration)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone1Duration = Tone1Duration;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the first tone's pitch as the device reports it. Whether pitch can be changed at
        /// all is reported separately by GetCapPitch.
        /// </summary>
        public virtual int GetTone1Pitch(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone1Pitch;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Forwards the pitch unchanged to the device thread. If the device has no pitch support,
        /// the resulting PosControlException becomes a fault carrying the translated code.
        /// </summary>
        public virtual void SetTone1Pitch(string ConsumerID, int Tone1Pitch)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone1Pitch = Tone1Pitch;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the first tone's volume straight from the device, with no caching or scaling.
        /// </summary>
        public virtual int GetTone1Volume(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone1Volume;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Hands the volume to the device unchanged; any limit is enforced by the device, not by
        /// this service.
        /// </summary>
        public virtual void SetTone1Volume(string ConsumerID, int Tone1Volume)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone1Volume = Tone1Volume;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Second-tone duration, read on the device thread exactly like the first tone's value.
        /// </summary>
        public virtual int GetTone2Duration(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone2Duration;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Forwards the second tone's duration to the device. No link to the first tone's settings
        /// is enforced here.
        /// </summary>
        public virtual void SetTone2Duration(string ConsumerID, int Tone2Duration)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone2Duration = Tone2Duration;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the second tone's pitch as reported by the device.
        /// </summary>
        public virtual int GetTone2Pitch(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone2Pitch;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets the second tone's pitch on the device thread; validation is left to the device.
        /// </summary>
        public virtual void SetTone2Pitch(string ConsumerID, int Tone2Pitch)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone2Pitch = Tone2Pitch;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the second tone's volume unchanged from the device.
        /// </summary>
        public virtual int GetTone2Volume(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                int res = 0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).Tone2Volume;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets the second tone's volume on the device thread, with the usual translation of device
        /// refusals into faults.
        /// </summary>
        public virtual void SetTone2Volume(string ConsumerID, int Tone2Volume)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Tone2Volume = Tone2Volume;
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The only getter besides the power, state and firmware ones whose value passes through
        /// Convert. The value read from the device is a library enum and must be mapped before it
        /// can be returned as the contract type.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // A zero cast is used as the starting value. It is replaced by the mapped device
                // value whenever the delegate runs, so its meaning as an enum member never reaches
                // a successful caller.
                UnifiedPOS.ToneIndicator.V1_4.PowerReporting res = (UnifiedPOS.ToneIndicator.V1_4.PowerReporting)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Enum values are translated through Convert, not by casting the number
                        // directly, because the two enum families do not share numeric values.
                        res = (UnifiedPOS.ToneIndicator.V1_4.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports the device's CapStatisticsReporting unchanged. RetrieveStatistics and
        /// ResetStatistics do not check it first, so calling them on a device without statistics
        /// fails inside the device.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes CapUpdateStatistics through. UpdateStatistics does not consult it and relies on
        /// the device to refuse when the capability is absent.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the text the device produced for its most recent health check. This pairs with
        /// CheckHealth: call that first, then read the result here.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The same device property GetEncryptedClaimedConsumerID reads for each session, so this
        /// shows per session what that scan looks for across all sessions.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports DeviceEnabled from the device. A session without an opened device gets the
        /// Closed fault, not false.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Enabling or disabling runs on the device thread like any other setter. Refusals, for
        /// example because the device is not claimed, come back as faults with the translated code.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's FreezeEvents. During Release the device value is briefly forced to
        /// true and then restored, so a read from another thread could see the forced value only if
        /// it is served in between.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets FreezeEvents for the caller. Release restores this value after its forced freeze,
        /// but DisposeDevice leaves the flag frozen because the device is closed right after.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Power notification is an enum on both sides, so the device value is mapped through
        /// Convert. Worked: library PowerNotification.Enabled becomes the contract's Enabled.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.ToneIndicator.V1_4.PowerNotification res = (UnifiedPOS.ToneIndicator.V1_4.PowerNotification)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.ToneIndicator.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The incoming contract value is the key here and the result is cast to the library type.
        /// Convert keys are boxed enums, and boxed enum equality includes the type, so the
        /// contract's Enabled and the library's Enabled are separate keys in the one dictionary.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.PowerNotification PowerNotify)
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Maps the device's PowerState through Convert. Worked: library PowerState.OffOffline
        /// returns as the contract's OffOffline.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.ToneIndicator.V1_4.PowerState res = (UnifiedPOS.ToneIndicator.V1_4.PowerState)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.ToneIndicator.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Maps the device's ControlState through Convert. A session whose device was never opened
        /// or was closed through CloseDevice has no device object, so it gets the Closed fault
        /// rather than a Closed state value.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.ControlState GetState(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                UnifiedPOS.ToneIndicator.V1_4.ControlState res = (UnifiedPOS.ToneIndicator.V1_4.ControlState)0;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = (UnifiedPOS.ToneIndicator.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes CapCompareFirmwareVersion through. CompareFirmwareVersion does not check it, so a
        /// device without the capability refuses inside the device call.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports CapUpdateFirmware from the device. UpdateFirmware still downloads the file
        /// before the device can refuse, because the capability is not consulted first.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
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
            // The lookup runs only for its checks, and its return value is discarded. These two
            // methods have no try block, so a lookup failure leaves without being logged here.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Like GetDeviceControlDescription, this needs only a live session, not an opened device,
        /// and it never touches the device thread.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Unlike the control description, this one comes from the device's
        /// ServiceObjectDescription. It therefore needs an opened device and fails with the Closed
        /// fault otherwise.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Converts the device's System.Version into the contract's three-part UposVersion.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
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
                return new UnifiedPOS.ToneIndicator.V1_4.UposVersion() { Build = res.Build, Major = res.Major, Minor = res.Minor };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceDescription unchanged. It needs an opened device like the
        /// other device-backed strings.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's DeviceName as the opened instance reports it. This can differ from
        /// the session's DeviceName, which was used only to find the device in OpenDevice.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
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
            // Declared outside the try only for scope; it is filled once and then reused by every
            // pass of the retry loop below.
            ICollection<string> ids;

            try
            {
                // The id collection is taken once. A restarted walk goes over this same collection
                // again rather than fetching a fresh one.
                ids = GetAllSessionIDs();
                // Stays null until a claimed device is found. Its being non-null is also the
                // signal that ends every later iteration.
                string claimedConsumerID = null;
                // An id whose body threw InvalidOperationException is recorded here, so the
                // restarted walk passes over it. Without this set, the same id would trigger the
                // restart again on every pass.
                var failedIDs = new HashSet<string>();

                // The scan restarts from the first id whenever an InvalidOperationException
                // escapes an iteration. Enumerating a collection that changes underneath the
                // foreach raises this exception. A retry restarts the whole walk, but a consumer
                // already found ends it at once.
                bool retry = true;
                // Only the InvalidOperationException branch sets retry, and each time it adds an
                // id not seen before. So the walk runs at most once more than the number of ids:
                // with three ids, at most four passes.
                while (retry)
                {
                    retry = false;
                    foreach (string id in ids)
                    {
                        // Skipping happens before the claimed check. That order does not matter,
                        // because the check can only end the pass.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // The first claimed session found wins. Once claimedConsumerID is set,
                            // every later pass and retry stops immediately.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }

                            // Each session is queried on its own device thread, one at a time. The
                            // empty handlers below skip an id whose lookup or device access fails
                            // with one of the caught types, for example the Closed fault
                            // ConcretizationDevice raises for a session with no device. The walk
                            // then moves on.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                delegate()
                                {
                                    // Only the first session found claimed is recorded, because
                                    // the next iteration breaks before querying. A second device
                                    // reporting Claimed is never looked at.
                                    if (ConcretizationDevice(sessionContext.Device).Claimed == true)
                                    {
                                        // Written on the device thread into the captured local.
                                        // The loop reads it on the calling thread once
                                        // ExecuteOnWorkerThread has returned.
                                        claimedConsumerID = id;
                                    }
                                });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // The failing id is remembered and the pass is abandoned at once. The
                            // outer loop then starts the walk again from the first id.
                            failedIDs.Add(id);
                            retry = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>)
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

                return null;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates and registers the session for ConsumerID. The EndpointAddress choice here fixes,
        /// for the whole life of the session, whether events are pushed or must be polled.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Handed to CreateSessionContext and later read by every event handler as
                // ConsumerEventPort. A null here is what makes PollForUPOSEvent and
                // SetEventResponse accept calls for this session.
                UnifiedPOS.ToneIndicatorEvents.V1_4.ToneIndicatorEvent eventPort = null;

                // A null EndpointAddress puts the session in polling mode: ConsumerEventPort stays
                // null. PollForUPOSEvent and SetEventResponse work only in that mode. When an
                // address is given, events are pushed to the client instead.
                if (EndpointAddress != null)
                {
                    // The "ToneIndicatorEventPort" client endpoint configuration must exist. Only the
                    // address comes from the caller; binding and behaviours come from
                    // configuration.
                    ChannelFactory<UnifiedPOS.ToneIndicatorEvents.V1_4.ToneIndicatorEvent> channelFactory =
                        new ChannelFactory<UnifiedPOS.ToneIndicatorEvents.V1_4.ToneIndicatorEvent>(
                            "ToneIndicatorEventPort",
                            new EndpointAddress(EndpointAddress));

                    // A channel created this way opens on its first call. An unreachable client
                    // address is therefore only noticed when the first event is pushed, where the
                    // handlers' retry loops deal with timeouts.
                    eventPort = channelFactory.CreateChannel();
                }

                // The session object is built here but is not yet findable by GetSessionContext,
                // since AddSession runs only at the end of this method.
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
                    // The endpoint is matched by comparing its configured address with the address
                    // this request arrived on. If several endpoints share that address, each match
                    // is applied in turn and the last one's values remain.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // Find returns null when the endpoint carries no such behaviour, which the
                        // null check below turns into keeping the defaults.
                        ConfigDeviceBehavior cfg = endpoint.Behaviors.Find<ConfigDeviceBehavior>();

                        if (cfg != null)
                        {
                            // This name is what OpenDevice later passes to PosExplorer.GetDevice,
                            // so it decides which physical tone indicator the session drives.
                            sessionContext.DeviceName = cfg.deviceName;
                            // Copied unchanged. Unlike the two event timeouts just below, it is
                            // not scaled from seconds.
                            sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
                            // The configuration is in seconds and the session uses milliseconds.
                            // For example, 30 becomes 30000. Zero or negative values are passed
                            // through unchanged, so their meaning is left to the waits that use
                            // them.
                            sessionContext.EventPollingTimeout = cfg.eventPollingTimeout > 0 ? (cfg.eventPollingTimeout * 1000) : cfg.eventPollingTimeout;
                            // Same scaling as the polling timeout: 5 becomes 5000 milliseconds,
                            // while 0 stays 0 and -1 stays -1. The result is how long each
                            // polling-mode handler waits for SetEventResponse.
                            sessionContext.EventResponseTimeout = cfg.eventResponseTimeout > 0 ? (cfg.eventResponseTimeout * 1000) : cfg.eventResponseTimeout;
                            // Later handed to the ARTS binary conversions in DirectIO, its event
                            // handler and PollForUPOSEvent, so it affects only DirectIO payloads.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates and opens the device for an existing session. Every property and method except
        /// the control description, control version and session calls needs this step first, or the
        /// Closed fault is returned.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // The session must already exist; OpenDevice never creates one, so OpenSession has
                // to come first.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // PosExplorer is created per call on the device thread. The lookup and
                        // instance creation therefore happen on the thread that will own the
                        // device.
                        PosExplorer posExplorer = new PosExplorer();
                        // The device is found by the DeviceName taken from endpoint configuration,
                        // not by anything the client sends. CreateInstance, Open and the event
                        // wiring all run on the session's own device thread.
                        DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.ToneIndicator, sessionContext.DeviceName);
                        // The instance is stored on the session before Open is attempted. A
                        // failing Open therefore still leaves it in sessionContext.Device, and
                        // later calls reach that unopened object instead of getting the Closed
                        // fault.
                        sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                        // Open comes before the device events are subscribed. The session handlers
                        // receive events only from an opened device.
                        ConcretizationDevice(sessionContext.Device).Open();
                        // The four delegates come from the session context, and DisposeDevice
                        // removes the same four members, so subscription and removal must keep
                        // using matching handlers. No DataEvent is subscribed, which matches the
                        // empty data handler.
                        ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                        ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                        ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                        ConcretizationDevice(sessionContext.Device).OutputCompleteEvent += sessionContext.DeviceOutputCompleteEventHandler;
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Closes the device but keeps the session registered, so OpenDevice can later reopen it
        /// with the same ConsumerID.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Ends the session completely: the device is disposed if still open, the service event
        /// handlers are detached, and the session is removed.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // A session that does not exist fails here, before any resource is touched.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the session is removed from the table.
                CloseSessionResources(sessionContext);
                // Runs only if CloseSessionResources returned normally. If that step throws, the
                // session stays registered.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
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
        /// NumberOfCycles and InterSoundWait are passed to the device unchanged. Any OutputComplete
        /// event the device raises for this request arrives through
        /// SessionContext_ServiceOutputCompleteEvent.
        /// </summary>
        public virtual void Sound(string ConsumerID, int NumberOfCycles, int InterSoundWait)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Sound(NumberOfCycles, InterSoundWait);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Calls the device's SoundImmediate with no arguments. Tone settings come from whatever
        /// the property setters last stored on the device.
        /// </summary>
        public virtual void SoundImmediate(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).SoundImmediate();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Asks the device to drop pending output. Whether queued sounds produce events as a result
        /// is up to the device, and any such event follows the normal handler path.
        /// </summary>
        public virtual void ClearOutput(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).ClearOutput();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Level is translated through Convert before the call; worked: the contract's Internal
        /// becomes HealthCheckLevel.Internal. The result text is read afterwards with
        /// GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel Level)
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Timeout is passed to the device unchanged. The claim belongs to this session's device
        /// instance, and GetEncryptedClaimedConsumerID later finds the claiming session by asking
        /// each device for Claimed.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command to the device and returns its reply. The object parameter
        /// travels as ARTS binary text on the contract side and as a plain string on the device
        /// side.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            ISessionContext sessionContext;
            try
            {
                // The library type is used here; the contract type is built only on the way out.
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
                        // Converted on the device thread just before the device call. The legacy
                        // flag and code page come from the session, so two sessions can treat the
                        // same bytes differently.
                        string deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                        // The device may change both Data and Object. The returned pair is what
                        // the client receives after conversion back.
                        res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                    });

                // The reply conversion runs on the calling thread after the worker has finished.
                // res.Object is also expected to be a string.
                return new UnifiedPOS.ToneIndicator.V1_4.DirectIOData()
                {
                    Data = res.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object),
                };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Releases the claim without closing the device. For a session with no device, the first
        /// ConcretizationDevice call fails with the Closed fault before FreezeEvents is read, so
        /// nothing needs restoring.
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
                        // Freezing first means no event starts between the wait below and Release
                        // itself.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                        // This waits for any event handler already running to return before
                        // Release. A handler can still be calling the client or waiting for
                        // SetEventResponse.
                        WaitForEventHandlerReturned(sessionContext);
                        try
                        {
                            ConcretizationDevice(sessionContext.Device).Release();
                            // Temporary firmware files are deleted only when Release returns
                            // normally. If it throws, they stay recorded until DisposeDevice
                            // deletes them on close.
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
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Resets statistics chosen by the names in StatisticsBuffer; each entry's Value is ignored
        /// here. A null buffer makes the foreach throw before any device call.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The device is resolved once per call and reused for every branch below,
                        // so the Closed fault, if any, comes before the name list is even built.
                        Microsoft.PointOfService.ToneIndicator device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        // Only the Name of each entry is kept, and the order of the buffer is
                        // preserved into the array passed for two or more names.
                        foreach (UnifiedPOS.ToneIndicator.V1_4.Statistic _stat in StatisticsBuffer)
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
                                // Worked: a single entry "U_" resets the UPOS category, while
                                // "U_X" is not a selector and is reset as one statistic named
                                // "U_X".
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
                                        // Any single name other than the three selectors is passed
                                        // as one statistic name, and the device decides whether it
                                        // exists.
                                        device.ResetStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                // With two or more names, even the selector strings are treated as
                                // plain names: the list "U_", "M_" does not select both
                                // categories.
                                device.ResetStatistics(statsList.ToArray());
                                break;
                        }
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the statistics text the device produces for the names in StatisticsBuffer; entry
        /// values are ignored.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                // Null only if the delegate never assigns it; every branch of the switch assigns
                // the device's result.
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ToneIndicator device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        foreach (UnifiedPOS.ToneIndicator.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            statsList.Add(_stat.Name);
                        }

                        // The name selection is the same as in ResetStatistics, so the two methods
                        // treat a given StatisticList alike.
                        switch (statsList.Count)
                        {
                            case 0:
                                // An empty buffer means the parameterless library call, which is a
                                // different call from the single "" selector that asks for the All
                                // category.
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
                                        // Worked: a single entry "M_" retrieves the manufacturer
                                        // category, while "M_X" retrieves the one statistic of
                                        // that name.
                                        res = device.RetrieveStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                // Several names go to the device as one array, so the device
                                // answers for all of them in one string.
                                res = device.RetrieveStatistics(statsList.ToArray());
                                break;
                        }
                    });

                // The device's text is returned unchanged, without parsing or reformatting.
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike reset and retrieve, this keeps each entry's Value as well as its Name, because
        /// the device needs a value to write.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ToneIndicator device = ConcretizationDevice(sessionContext.Device);
                        // Built from the library's Statistic type, so the contract entries are
                        // copied into new objects before the device sees them.
                        System.Collections.Generic.List<Microsoft.PointOfService.Statistic> statsList = new System.Collections.Generic.List<Microsoft.PointOfService.Statistic>();
                        foreach (UnifiedPOS.ToneIndicator.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            // Name and Value are copied as they are; an entry with a null Name
                            // reaches the device as such in the list form.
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
                                        // Worked: a single entry named "" with value "0" asks the
                                        // device to set every statistic in all categories to "0".
                                        device.UpdateStatistics(StatisticCategories.All, _statistics.Value);
                                        break;
                                    case "M_":
                                        device.UpdateStatistics(StatisticCategories.Manufacturer, _statistics.Value);
                                        break;
                                    case "U_":
                                        device.UpdateStatistics(StatisticCategories.Upos, _statistics.Value);
                                        break;
                                    default:
                                        // Any other single name updates one statistic with that
                                        // entry's value.
                                        device.UpdateStatistic(_statistics.Name, _statistics.Value);
                                        break;
                                }
                                break;
                            default:
                                // Two or more entries go as one array, each with its own value,
                                // and selector names are not expanded here either.
                                device.UpdateStatistics(statsList.ToArray());
                                break;
                        }
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Compares the device firmware with a file named by FirmwareFileName, which the helper
        /// turns into a local temporary file before the device sees it.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                // Unknown is returned only if the delegate never sets a result.
                UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult res = UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Unknown;

                // The firmware URI is fetched to a local temporary file first. The device only
                // accepts a file name, and the rest of the work happens in the delegate.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true,
                    delegate(string tempFileName)
                    {
                        // The session is looked up only when the helper invokes the callback with
                        // a temporary file name. An unknown ConsumerID is therefore reported only
                        // at that point.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The temporary file name is recorded on the session before use.
                                // It is then deleted when the device is released or closed, even
                                // if the comparison throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // The device's comparison result is mapped through Convert;
                                // worked: library CompareFirmwareResult.Older returns as the
                                // contract's Older.
                                res = (UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            });
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same path as CompareFirmwareVersion: fetch to a temporary file, record it on the
        /// session, then hand the local name to the device.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false,
                    delegate(string tempFileName)
                    {
                        // Looked up inside the callback, so the session must still exist when the
                        // helper calls back.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The file is registered on the device thread before
                                // UpdateFirmware runs, as in CompareFirmwareVersion.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // The device receives only the local temporary name, never the
                                // caller's FirmwareFileName.
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ToneIndicator.V1_4.UposException fault = new UnifiedPOS.ToneIndicator.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(fault, e.Message);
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
        public virtual UnifiedPOS.ToneIndicator.V1_4.UposVersion GetWSPOSVersion()
        {
            // No session or device is consulted, so this can be called before OpenSession.
            return _wsposVersion;
        }

        #endregion WSPOS Extend Method

        #region UPOS Event Handlers
        
        /// <summary>
        /// A tone indicator has no input, so it raises no data events: there is nothing to deliver.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
        }

        /// <summary>
        /// Handles a DirectIO event for one session and lets the client answer it. The client's
        /// reply is written into the same event args the device will read.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                // The sender is the session context that raised the service event, which gives
                // this handler the session's mode, timeouts and device.
                ISessionContext sessionContext = sender as ISessionContext;
                // The flag is set for the whole handling and cleared in the finally block,
                // whichever path ends the handling.
                sessionContext.UPOSEventHandlingOnGoing = true;

                // A non-null port means the session was opened with a callback address, so the
                // event is pushed; otherwise it is handed to PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // A separate thread runs the client call, and this handler joins it. The
                    // device event thread is blocked for as long as the call and all its retries
                    // take, and e is fully updated by the time Join returns.
                    Thread thread = new Thread(
                        delegate()
                        {
                            // The typed port is obtained once per event and reused by every retry
                            // of this event.
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                // Reset at the start of each attempt, so only a retryable failure
                                // in this attempt makes the loop go around again.
                                tryAgain = false;
                                try
                                {
                                    // The event object is expected to be a string or null; the
                                    // cast fails for anything else, and that failure ends the loop
                                    // through the else branch.
                                    string str = (string)e.Object;
                                    string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                                    // The source sent to the client is the device object's
                                    // ToString text. PollForUPOSEvent uses the same text, so both
                                    // modes report the same source.
                                    UnifiedPOS.ToneIndicatorEvents.V1_4.DirectIOData res =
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
                                    // Only TimeoutException and EndpointNotFoundException are
                                    // retried, with no pause between attempts and no attempt
                                    // count; only IsClosed stops the retries.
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
                                        // Any other failure ends the loop without logging, leaving
                                        // e as the device raised it.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    // Join waits for the thread started just before, so e is read back by the
                    // device only after the client has answered or the loop gave up.
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // DeviceEventArgs is overwritten by each event. SetEventResponse compares a
                    // reply's EventID with this value.
                    sessionContext.DeviceEventArgs = e;
                    // The signal wakes a poll waiting in WaitForAny, which then reports index 0
                    // and builds the event from DeviceEventArgs.
                    sessionContext.DeviceEventHappened.Signal();
                    // EventResponseTimeout is in milliseconds after the scaling in OpenSession.
                    // Only a successful wait applies the client's reply to e.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // In polling mode the reply was stored by SetEventResponse as a ToneIndicator
                        // DirectIOData and is written back into the event args. When the wait
                        // times out, the event args are left as the device raised them.
                        UnifiedPOS.ToneIndicator.V1_4.DirectIOData res = sessionContext.DeviceEventResponse as UnifiedPOS.ToneIndicator.V1_4.DirectIOData;
                        // Both Data and Object are replaced, so the device sees the client's whole
                        // reply rather than a mix of old and new values.
                        e.Data = res.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Both catches only log, so no exception leaves the handler and the device's event
                // raising carries on.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // The session is taken from sender again because the variable from the try block
                // is out of scope here. The flag is cleared even after an early break out of the
                // retries.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles a device error event and lets the client choose the ErrorResponse that the
        /// device will act on.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Marks handling as in progress; cleared in the finally block below.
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
                                    // Worked: a device error with ErrorCode.Offline, locus Output
                                    // and response Retry reaches the client as the event
                                    // contract's Offline, Output and Retry, each mapped through
                                    // EventConvert.
                                    UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse res =
                                        eventPort.ErrorEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            (UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                            e.ErrorCodeExtended,
                                            (UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                            (UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                    // The client's ErrorResponse replaces the one the device
                                    // proposed, translated through EventConvert.
                                    e.ErrorResponse = (ErrorResponse)EventConvert[res];
                                }
                                catch (Exception ex)
                                {
                                    // The same two network failures as in the other handlers are
                                    // retried until the client answers or the session closes.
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
                                        // Any other failure ends the loop and leaves
                                        // e.ErrorResponse as the device proposed it, unlike the
                                        // closed-session case, which forces Clear.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    // The device's error handling waits until the client's choice, or the
                    // fallback, has been written into e.
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // The error args are stored for PollForUPOSEvent, which reports the device's
                    // proposed ErrorResponse to the poller.
                    sessionContext.DeviceEventArgs = e;
                    // Wakes a waiting poll with index 0 so it can return this error event.
                    sessionContext.DeviceEventHappened.Signal();
                    // The client must answer with an ErrorEventResponse carrying this event's
                    // EventID within EventResponseTimeout; otherwise the else branch applies.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stored the reply as a ToneIndicator ErrorResponse.
                        // EventConvert carries keys of that type for this lookup.
                        UnifiedPOS.ToneIndicator.V1_4.ErrorResponse res = (UnifiedPOS.ToneIndicator.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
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
                // Failures are only logged; the device then goes on with whatever ErrorResponse e
                // holds at that point.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Cleared in every case so later freezes and releases are not held by this
                // handler.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards an output-complete notice; no reply from the client changes the event args.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Set for the duration of the notice, including any waiting for the client or
                // poller.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            // The typed port is fetched once and reused across retries.
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                try
                                {
                                    tryAgain = false;
                                    // Only identifiers and the OutputId are sent; the client's
                                    // reply, if any, is not used.
                                    eventPort.OutputCompleteEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
                                }
                                catch (Exception ex)
                                {
                                    // Retried like the other handlers until delivery succeeds or
                                    // the session is closed.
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
                    // The device event thread stays blocked until delivery ends.
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // Stored for the poller, which turns it into an OutputCompleteEvent with the
                    // same OutputId.
                    sessionContext.DeviceEventArgs = e;
                    // Wakes a waiting poll with index 0.
                    sessionContext.DeviceEventHappened.Signal();
                    // OutputComplete events need no data from the client. The wait only holds the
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
                // Cleared whatever path the handling took.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a status update to the client; the device's Status number goes through
        /// unchanged.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Marks handling as in progress until the finally block.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            // Obtained once per event and reused across retries.
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // Status is an int on both sides, so no map is needed; the
                                    // client sees the device's own number.
                                    eventPort.StatusUpdateEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status);
                                }
                                catch (Exception ex)
                                {
                                    // Timeouts and missing endpoints are retried until success or
                                    // session close.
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
                    // Blocks the device event thread until delivery ends.
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // Stored for the poller, which turns it into a StatusUpdateEvent.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The wait's result is ignored: a reply only shortens the wait, and a timeout
                    // changes nothing.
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
                // Cleared on every path.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        #endregion UPOS Event Handlers

        #region Polling UPOS Event

        /// <summary>
        /// Waits for one device event and returns it. After a non-null result, the client must
        /// answer through SetEventResponse with the same EventID before EventResponseTimeout, or
        /// the waiting handler gives up; an unanswered error is then answered with Clear.
        /// </summary>
        public virtual UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // The session must exist. Polling never creates one, so OpenSession without an
                // address has to come first.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Polling is refused for sessions opened with a callback address. Events for those
                // sessions go only to the client endpoint.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The fault carries the Illegal code with a fixed reason text, so a client can
                    // tell that the session uses the callback address and not polling.
                    throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                        new UnifiedPOS.ToneIndicator.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                        },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock makes concurrent polls for one session take turns in the hand-over
                // below. A newer poll signals the one already waiting so that it gives up. It then
                // waits up to EventPollingTimeout for that poll to finish before it starts waiting
                // itself.
                lock (sessionContext)
                {
                    // Checked under the session lock, so two new polls arriving together cannot
                    // both skip the hand-over.
                    if (sessionContext.IsPollingNow == true)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The wait is bounded by EventPollingTimeout. A newer poll proceeds after
                        // that long even if the older one never signals.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Set after the lock is left. From here until the finally block this call counts
                // as the poll in progress, which is what a newer call checks under the lock.
                sessionContext.IsPollingNow = true;

                // The array order fixes the meaning of the index WaitForAny returns: 0 for a
                // device event, 1 for a newer poll.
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
                        // Logged so the server shows why the client got null, whether from the
                        // timeout or from being replaced.
                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // DeviceEventArgs holds the last event raised by a handler. Its runtime type
                    // decides which one member of ToneIndicatorEvent is filled.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                        UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent toneIndicatorEvent = new UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent();
                        toneIndicatorEvent.DirectIOEvent = new UnifiedPOS.ToneIndicator.V1_4.DirectIOEvent();
                        // Source is the device object's ToString text, the same text the push mode
                        // sends.
                        toneIndicatorEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        toneIndicatorEvent.DirectIOEvent.EventID = e.EventId;
                        toneIndicatorEvent.DirectIOEvent.TimeStamp = e.TimeStamp;
                        toneIndicatorEvent.DirectIOEvent.EventNumber = e.EventNumber;
                        toneIndicatorEvent.DirectIOEvent.Data = e.Data;
                        // Converted from the device's string to ARTS binary with the session's
                        // legacy and code-page settings, the reverse of the conversion applied to
                        // the client's reply.
                        toneIndicatorEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);

                        return toneIndicatorEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                        UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent toneIndicatorEvent = new UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent();
                        toneIndicatorEvent.ErrorEvent = new UnifiedPOS.ToneIndicator.V1_4.ErrorEvent();
                        toneIndicatorEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        toneIndicatorEvent.ErrorEvent.EventID = e.EventId;
                        toneIndicatorEvent.ErrorEvent.TimeStamp = e.TimeStamp;
                        // Codes, locus and the proposed response are looked up in EventConvert, so
                        // the poller sees the device's suggestion before choosing its own reply.
                        toneIndicatorEvent.ErrorEvent.ErrorCode = (UnifiedPOS.ToneIndicator.V1_4.ErrorCode)EventConvert[e.ErrorCode];
                        toneIndicatorEvent.ErrorEvent.ErrorCodeExtended = e.ErrorCodeExtended;
                        toneIndicatorEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.ToneIndicator.V1_4.ErrorLocus)EventConvert[e.ErrorLocus];
                        toneIndicatorEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.ToneIndicator.V1_4.ErrorResponse)EventConvert[e.ErrorResponse];

                        return toneIndicatorEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;

                        UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent toneIndicatorEvent = new UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent();
                        toneIndicatorEvent.OutputCompleteEvent = new UnifiedPOS.ToneIndicator.V1_4.OutputCompleteEvent();
                        toneIndicatorEvent.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        toneIndicatorEvent.OutputCompleteEvent.EventID = e.EventId;
                        toneIndicatorEvent.OutputCompleteEvent.TimeStamp = e.TimeStamp;
                        // The OutputId lets the poller match this notice with the request it
                        // started.
                        toneIndicatorEvent.OutputCompleteEvent.OutputID = e.OutputId;

                        return toneIndicatorEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs e =
                            sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                        UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent toneIndicatorEvent = new UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEvent();
                        toneIndicatorEvent.StatusUpdateEvent = new UnifiedPOS.ToneIndicator.V1_4.StatusUpdateEvent();
                        toneIndicatorEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        toneIndicatorEvent.StatusUpdateEvent.EventID = e.EventId;
                        toneIndicatorEvent.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        // The device's status number is returned unchanged.
                        toneIndicatorEvent.StatusUpdateEvent.Status = e.Status;

                        return toneIndicatorEvent;
                    }
                    else
                    {
                        // Any other event type becomes a Failure fault. The finally block still
                        // resets IsPollingNow.
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Failure,
                            },
                            "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared before the hand-over signal, so the newer poll that wakes next sees
                    // no poll in progress.
                    sessionContext.IsPollingNow = false;
                    // PreviousPollForUPOSEventEnded is signalled when this poll was pushed
                    // aside (index 1). That releases the newer caller waiting in the locked block
                    // above. It is also signalled when a newer caller took over after this poll
                    // had already woken by timeout or on an event; Wait(0) clears that signal.
                    if (res == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // Releases a newer poll blocked in the locked hand-over so it can start
                        // its own wait at once.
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
        /// Delivers the poller's answer to the handler waiting for the current event and releases
        /// it.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.ToneIndicator.V1_4.ToneIndicatorEventResponse Response)
        {
            try
            {
                // The session must exist; the mode check follows immediately.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // SetEventResponse is allowed only in polling mode.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                        new UnifiedPOS.ToneIndicator.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                        },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // Each reply must match the kind of the event being waited on and carry the same
                // EventID. Otherwise it is rejected as Illegal and the waiting handler is not
                // released. A reply to an older event therefore cannot answer a newer one.
                if (Response.DirectIOEventResponse != null)
                {
                    // The reply kind must match the event stored by the handler; an as cast
                    // returns null for any other event type, which is rejected just below.
                    Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    // Worked: if the stored DirectIO event has EventID 7, a reply with EventID 6
                    // is refused and the handler keeps waiting until its timeout.
                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Stored as the contract's DirectIOData. The DirectIO handler reads it back
                    // with an as cast to that type and converts Obj for the device.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }


                    if (Response.ErrorEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Stored as the contract ErrorResponse value. The error handler maps it
                    // through the ToneIndicator ErrorResponse keys of EventConvert, so a reply of
                    // Retry makes the device see ErrorResponse.Retry.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    Microsoft.PointOfService.OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    // OutputComplete replies carry no data. Only the kind and EventID are checked,
                    // and nothing is stored in DeviceEventResponse.
                    if (Response.OutputCompleteEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    // Status replies are checked the same way and also store nothing; the signal
                    // below is all they do.
                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                            new UnifiedPOS.ToneIndicator.V1_4.UposException()
                            {
                                ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                            },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with none of the four members set is refused, so the handler is
                    // not released by an empty reply.
                    throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                        new UnifiedPOS.ToneIndicator.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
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
        /// Only forwards to the base class. The fields this class adds are plain values and static
        /// maps, with nothing of their own to release.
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
            // The format check comes first. A malformed ID gets the "Invalid sessionID." message
            // in either mode.
            if (IsValidSessionID(consumerID) == false)
            {
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                    new UnifiedPOS.ToneIndicator.V1_4.UposException()
                    {
                        ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                    },
                    "Invalid sessionID.", new FaultCode("Server"));
            }

            // The flag chooses between the open-session check, where the ID must be new, and every
            // other call, where it must be active.
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                        new UnifiedPOS.ToneIndicator.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
                        },
                        "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                // Reached for calls on existing sessions: an ID never opened, or already removed
                // by CloseSession, fails here.
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                        new UnifiedPOS.ToneIndicator.V1_4.UposException()
                        {
                            ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal,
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
            // Disposes the device on the calling thread, not inside ExecuteOnWorkerThread, then
            // detaches the service handlers wired in OpenSession.
            DisposeDevice(sessionContext);
            // The data event handler is passed as null here, unlike the other four.
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Shuts down and forgets the session's device. It is called from CloseDevice on the device
        /// thread and from CloseSessionResources on the caller's thread.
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

            // The device is resolved only after the null check, so ConcretizationDevice cannot
            // throw its Closed fault here.
            Microsoft.PointOfService.ToneIndicator device = ConcretizationDevice(sessionContext.Device);
            // Worked case: CloseDevice then CloseSession. The first call clears Device, and the
            // second returns at the null check. The State check covers a device object that is
            // present but already closed.
            if (device.State == ControlState.Closed)
            {
                return;
            }

            // The order is: freeze events, wait for running handlers, close, then unsubscribe.
            // This stops a handler from running against a device that is closing. The handlers are
            // detached only after Close, so events raised during Close still reach them.
            device.FreezeEvents = true;

            WaitForEventHandlerReturned(sessionContext);
            // If Close throws, the handlers stay subscribed and Device stays set, so a later
            // DisposeDevice starts again from the State check.
            device.Close();

            // The same four session delegates that OpenDevice subscribed are removed, so the
            // session context no longer receives this device's events.
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
            device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;

            // Device is cleared before the temporary files are deleted. Later calls then fail in
            // ConcretizationDevice with a Closed fault instead of touching the closed device.
            sessionContext.Device = null;
            // Files recorded by CompareFirmwareVersion and UpdateFirmware in
            // TempFileNamesForDeleteWhenCloseDevice are handled here, as after a successful
            // Release.
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// A missing device is reported as a Closed fault. Every property and method call on a
        /// session with no open device fails the same way. A device that is not a ToneIndicator yields
        /// null from the cast.
        /// </summary>
        protected virtual Microsoft.PointOfService.ToneIndicator ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // Every device-backed call goes through this check. That is why a session without
            // OpenDevice, or after CloseDevice, answers with the Closed error code instead of a
            // null reference failure.
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.ToneIndicator.V1_4.UposException>(
                new UnifiedPOS.ToneIndicator.V1_4.UposException()
                {
                    ErrorCode = UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Closed,
                },
                "Closed", new FaultCode("Server"));
            }

            // The cast does not create or open anything. It only exposes the tone indicator
            // members of the instance OpenDevice stored.
            return device as Microsoft.PointOfService.ToneIndicator;
        }

        /// <summary>
        /// A non-matching object yields null from the cast.
        /// </summary>
        protected virtual UnifiedPOS.ToneIndicatorEvents.V1_4.ToneIndicatorEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The session keeps the port as a plain object. Each push handler calls this once per
            // event, before its retry loop, to get the typed callback contract.
            return deviceEvent as UnifiedPOS.ToneIndicatorEvents.V1_4.ToneIndicatorEvent;
        }

        #endregion Protected Methods for Service Connection Management

        #region ItemProperties Code Conversion

        /// <summary>
        /// This is a two-way map between Microsoft.PointOfService enums and the ToneIndicator contract
        /// enums. Every pair appears in both directions. A value added on one side needs its
        /// reverse entry too, or the lookup fails.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>()
        {
            { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.ToneIndicator.V1_4.PowerReporting.Advanced },
            { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.ToneIndicator.V1_4.PowerReporting.None },
            { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.ToneIndicator.V1_4.PowerReporting.Standard },
            { UnifiedPOS.ToneIndicator.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
            { UnifiedPOS.ToneIndicator.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
            { UnifiedPOS.ToneIndicator.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
            { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.ToneIndicator.V1_4.PowerNotification.Disabled },
            { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.ToneIndicator.V1_4.PowerNotification.Enabled },
            { UnifiedPOS.ToneIndicator.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
            { UnifiedPOS.ToneIndicator.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },
            { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.ToneIndicator.V1_4.PowerState.Off },
            { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.ToneIndicator.V1_4.PowerState.Offline },
            { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.ToneIndicator.V1_4.PowerState.OffOffline },
            { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.ToneIndicator.V1_4.PowerState.Online },
            { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.ToneIndicator.V1_4.PowerState.Unknown },
            { UnifiedPOS.ToneIndicator.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
            { UnifiedPOS.ToneIndicator.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
            { UnifiedPOS.ToneIndicator.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
            { UnifiedPOS.ToneIndicator.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
            { UnifiedPOS.ToneIndicator.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },
            { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.ToneIndicator.V1_4.ControlState.Busy },
            { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.ToneIndicator.V1_4.ControlState.Closed },
            { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.ToneIndicator.V1_4.ControlState.Error },
            { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.ToneIndicator.V1_4.ControlState.Idle },
            { UnifiedPOS.ToneIndicator.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
            { UnifiedPOS.ToneIndicator.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
            { UnifiedPOS.ToneIndicator.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
            { UnifiedPOS.ToneIndicator.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },
            { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.External },
            { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.Interactive },
            { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.Internal },
            { UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
            { UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
            { UnifiedPOS.ToneIndicator.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
            { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Different },
            { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Newer },
            { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Older },
            { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Same },
            { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Unknown },
            { UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
            { UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
            { UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
            { UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
            { UnifiedPOS.ToneIndicator.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
        };

        /// <summary>
        /// This is the same kind of map for the event contract. It also holds ToneIndicator ErrorResponse
        /// keys because polling-mode error replies arrive as that type.
        /// </summary>
        protected static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>()
        {
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
            { Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.Input },
            { Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.InputData },
            { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.Output },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },
            { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.Clear },
            { Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.ContinueInput },
            { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.Retry },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.ToneIndicatorEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.ToneIndicator.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };

        #endregion ItemProperties Code Conversion
        /// <summary>
        /// The contract's GenerateConsumerID is implemented explicitly and delegates to the base
        /// class.
        /// </summary>
        string UnifiedPOS.ToneIndicator.V1_4.ToneIndicator.GenerateConsumerID() { return base.GenerateConsumerID(); }
    }
}
