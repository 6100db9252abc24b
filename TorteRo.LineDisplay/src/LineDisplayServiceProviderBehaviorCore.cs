/*
 * Serves line display capability and property calls for remote consumers by forwarding each call
 * to a device bound to a session. Each public method looks up the caller's session context from
 * its consumer ID and runs the device read or write as a delegate on that session's device worker
 * thread. Enum values are mapped between the device library and the contract types through the
 * Convert indexer. A PosControlException becomes a typed FaultException carrying a UposException,
 * and any other exception is logged and rethrown unchanged. The session lookup, Convert and
 * logging come from the ServiceProviderBehavior base class, which is set up with the timeout check
 * period.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Microsoft.PointOfService;

using TorteRo.Common;

using UnifiedPOS.LineDisplay.V1_4;

namespace TorteRo.LineDisplay
{
	public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay, IDisposable
	{
#region Private Construction

		/// <summary>
		/// Being private, this parameterless constructor prevents creating an instance without a
		/// description, two versions and a session timeout check period.
		/// </summary>
		private LineDisplayServiceProviderBehaviorCore()
		{
		}

#endregion Private Construction

#region Public Construction

		/// <summary>
		/// Passes the timeout check period to the ServiceProviderBehavior base and stores the
		/// description and both version values in fields. Nothing in the shown methods reads them
		/// back.
		/// </summary>
		public LineDisplayServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.LineDisplay.V1_4.UposVersion deviceControlVersion, UnifiedPOS.LineDisplay.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
			: base(providerSessionTimeoutCheckPeriod)
		{
			// The three assignments only copy the arguments. No null or range check is made here,
			// so a null description is stored as given.
			this._deviceControlDescription = deviceControlDescription;
			this._deviceControlVersion     = deviceControlVersion;
			this._wsposVersion             = wsposVersion;
		}

#endregion Public Construction

#region Private Members Variable

		/// <summary>
		/// Holds the description string given to the public constructor. It is assigned only there.
		/// </summary>
		private string _deviceControlDescription;
		/// <summary>
		/// Version of the device control, stored exactly as passed in.
		/// </summary>
		private UnifiedPOS.LineDisplay.V1_4.UposVersion _deviceControlVersion;
		/// <summary>
		/// Second version value from the constructor, kept separately from the device control
		/// version.
		/// </summary>
		private UnifiedPOS.LineDisplay.V1_4.UposVersion _wsposVersion;

#endregion Private Members Variable

		/// <summary>
		/// Returns the blink capability as a contract enum. The device enum value is looked up
		/// through the Convert indexer and cast to DisplayBlink. Every getter in this class follows
		/// the same steps: resolve the session, read on the worker thread, return the captured
		/// local, and translate errors.
		/// </summary>
		public virtual UnifiedPOS.LineDisplay.V1_4.DisplayBlink GetCapBlink(string ConsumerID)
		{
			// The try also covers GetSessionContext, so a failed session lookup goes through the
			// same logging and fault translation as a device error.
			try
			{
				// Declared outside the lambda so the worker-thread delegate can assign it as a
				// captured variable. The method returns this local right after
				// ExecuteOnWorkerThread, so the delegate must have run by that point for the
				// result to be the device value and not the default.
				UnifiedPOS.LineDisplay.V1_4.DisplayBlink value          = default(UnifiedPOS.LineDisplay.V1_4.DisplayBlink);
				// The consumer ID selects which session, and therefore which device and worker
				// thread, serves this call.
				ISessionContext      sessionContext = GetSessionContext(ConsumerID);

				// All device access in this class goes through the session's worker thread, not
				// the thread handling the service request.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The device reports its own enum type. Convert maps that value to the
					// matching contract value, and the cast turns it into DisplayBlink.
					value = (UnifiedPOS.LineDisplay.V1_4.DisplayBlink)Convert[ConcretizationDevice(sessionContext.Device).CapBlink];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				// The log entry records the method in which the exception was caught, taken from
				// MethodBase.GetCurrentMethod().
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				// A fresh contract exception object is built for each fault. It holds only the two
				// error codes, and the message is passed separately.
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				// The device error code goes through the same Convert indexer used for the enum
				// properties. The extended code on the next line is copied with no mapping.
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				// Throwing FaultException<UposException> sends the error to the WCF client as a
				// typed fault with the mapped codes in its detail and the device exception's
				// message as the reason.
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				// Any exception other than PosControlException is logged here as well before it
				// leaves the method.
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				// The bare throw rethrows the same exception object and keeps its original stack
				// trace. No fault translation happens on this path.
				throw;
			}
		}

		/// <summary>
		/// A bool capability, so the device value is returned as is with no Convert lookup. Error
		/// handling is the same as in GetCapBlink.
		/// </summary>
		public virtual bool GetCapBitmap(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Only this read runs on the worker thread. The session lookup above it runs
					// on the calling thread.
					value = ConcretizationDevice(sessionContext.Device).CapBitmap;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Reports whether the blink rate can be changed, returning the device's bool directly.
		/// </summary>
		public virtual bool GetCapBlinkRate(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapBlinkRate;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Reads the brightness capability flag on the session's worker thread and returns it
		/// unchanged.
		/// </summary>
		public virtual bool GetCapBrightness(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapBrightness;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Like GetCapBlink: the device enum value is mapped through Convert and cast to the
		/// contract CharacterSetCapability type.
		/// </summary>
		public virtual UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability GetCapCharacterSet(string ConsumerID)
		{
			try
			{
				UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability value          = default(UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability);
				ISessionContext        sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The cast needs Convert to return a value that converts to
					// CharacterSetCapability. A mapping for the wrong type would throw here, and
					// that exception would reach the general catch below.
					value = (UnifiedPOS.LineDisplay.V1_4.CharacterSetCapability)Convert[ConcretizationDevice(sessionContext.Device).CapCharacterSet];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Unlike the other enum-typed capabilities, this one bypasses Convert and is cast straight
		/// to int. The caller therefore gets the device enum's underlying numeric value.
		/// </summary>
		public virtual int GetCapCursorType(string ConsumerID)
		{
			try
			{
				int             value          = default(int);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Because no mapping table is used, the numbering of the device enum becomes
					// the numbering the contract sees.
					value = (int)ConcretizationDevice(sessionContext.Device).CapCursorType;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the custom glyph capability flag from the device with no conversion.
		/// </summary>
		public virtual bool GetCapCustomGlyph(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapCustomGlyph;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the descriptors capability flag, read on the worker thread.
		/// </summary>
		public virtual bool GetCapDescriptors(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapDescriptors;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the horizontal marquee capability flag exactly as the device reports it.
		/// </summary>
		public virtual bool GetCapHMarquee(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapHMarquee;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the inter-character wait capability flag from the device without mapping.
		/// </summary>
		public virtual bool GetCapICharWait(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapICharWait;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's bool for the character set mapping capability.
		/// </summary>
		public virtual bool GetCapMapCharacterSet(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapMapCharacterSet;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// The read-back capability is an enum, so it is mapped through Convert and cast to the
		/// contract DisplayReadBack type.
		/// </summary>
		public virtual UnifiedPOS.LineDisplay.V1_4.DisplayReadBack GetCapReadBack(string ConsumerID)
		{
			try
			{
				UnifiedPOS.LineDisplay.V1_4.DisplayReadBack value          = default(UnifiedPOS.LineDisplay.V1_4.DisplayReadBack);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = (UnifiedPOS.LineDisplay.V1_4.DisplayReadBack)Convert[ConcretizationDevice(sessionContext.Device).CapReadBack];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// The reverse-video capability enum is translated through Convert, then cast to
		/// DisplayReverse.
		/// </summary>
		public virtual UnifiedPOS.LineDisplay.V1_4.DisplayReverse GetCapReverse(string ConsumerID)
		{
			try
			{
				UnifiedPOS.LineDisplay.V1_4.DisplayReverse  value          = default(UnifiedPOS.LineDisplay.V1_4.DisplayReverse);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = (UnifiedPOS.LineDisplay.V1_4.DisplayReverse)Convert[ConcretizationDevice(sessionContext.Device).CapReverse];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the screen mode capability flag unchanged.
		/// </summary>
		public virtual bool GetCapScreenMode(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapScreenMode;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the vertical marquee capability flag as read on the session's worker thread.
		/// </summary>
		public virtual bool GetCapVMarquee(string ConsumerID)
		{
			try
			{
				bool            value          = default(bool);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CapVMarquee;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the current blink rate as an int taken directly from the device property. Unlike
		/// the Cap getters, this reads a setting that SetBlinkRate can change.
		/// </summary>
		public virtual int GetBlinkRate(string ConsumerID)
		{
			try
			{
				int             value          = default(int);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).BlinkRate;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Writes the blink rate on the worker thread without checking the value here. Any range
		/// check belongs to the device property, and a PosControlException it throws reaches the
		/// client as a fault.
		/// </summary>
		public virtual void SetBlinkRate(string ConsumerID, int BlinkRate)
		{
			try
			{
				// The session is resolved before any device access. A failing lookup means the
				// setter delegate never runs.
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The parameter is captured by the lambda and assigned on the worker thread.
					// No value is returned, so the only result the caller can see is success or an
					// exception.
					ConcretizationDevice(sessionContext.Device).BlinkRate = BlinkRate;
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the active character set number from the device as an int, with no conversion.
		/// </summary>
		public virtual int GetCharacterSet(string ConsumerID)
		{
			try
			{
				int             value          = default(int);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CharacterSet;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Sets the active character set on the device. The int from the caller is passed through
		/// unchanged, so it must be a value the device accepts.
		/// </summary>
		public virtual void SetCharacterSet(string ConsumerID, int CharacterSet)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// A rejected value surfaces as the device's exception and is translated by the
					// catch blocks below, like any other device error.
					ConcretizationDevice(sessionContext.Device).CharacterSet = CharacterSet;
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Unlike the other getters, the result starts as a new, empty CharacterSetList and not a
		/// default value. The delegate fills it, so a device reporting no character sets yields an
		/// empty list.
		/// </summary>
		public virtual UnifiedPOS.LineDisplay.V1_4.CharacterSetList GetCharacterSetList(string ConsumerID)
		{
			try
			{
				UnifiedPOS.LineDisplay.V1_4.CharacterSetList value          = new UnifiedPOS.LineDisplay.V1_4.CharacterSetList();
				ISessionContext  sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// AddRange copies the device's entries into the contract list, so later
					// changes to the device's own collection do not change what was returned.
					value.AddRange(ConcretizationDevice(sessionContext.Device).CharacterSetList);
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the device's column count as an int, read on the session's worker thread.
		/// </summary>
		public virtual int GetColumns(string ConsumerID)
		{
			try
			{
				int             value          = default(int);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).Columns;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the number of the current window from the device, with no mapping. It is
		/// read-only through this class.
		/// </summary>
		public virtual int GetCurrentWindow(string ConsumerID)
		{
			try
			{
				int             value          = default(int);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);

				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).CurrentWindow;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				UnifiedPOS.LineDisplay.V1_4.UposException uposException = new UnifiedPOS.LineDisplay.V1_4.UposException();
				uposException.ErrorCode         = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(uposException, ex.Message);
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
	}
}
