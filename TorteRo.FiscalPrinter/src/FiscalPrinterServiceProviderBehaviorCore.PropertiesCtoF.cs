/*
 * Exposes a set of fiscal printer properties to remote consumers as service operations, each one a
 * getter or setter for a single device property. Every method first finds the caller's session
 * from its ConsumerID. It then reads or writes the property on the device returned by
 * ConcretizationDevice, inside a delegate passed to that session's
 * DeviceThread.ExecuteOnWorkerThread. Enum values move between the UnifiedPOS V1_4 contract types
 * and the Microsoft.PointOfService types through the Convert indexer, in both directions. A
 * PosControlException is logged and turned into a typed FaultException carrying a converted error
 * code; any other exception is logged and rethrown unchanged.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using TorteRo.Common;
using UnifiedPOS.FiscalPrinter.V1_4;

using Common = TorteRo.Common;
using Microsoft.PointOfService;

using PosFiscalPrinter = Microsoft.PointOfService.FiscalPrinter;
using PosFiscalPrinterConst = Microsoft.PointOfService.FiscalPrinterConst;
using Cmn = TorteRo.Common;

namespace TorteRo.FiscalPrinter
{
	public partial class FiscalPrinterServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter
	{
		#region FiscalPrinter メソッド
		/// <summary>
		/// Reads the device's ContractorId and maps it to the contract's FiscalContractorID. Every
		/// getter below repeats the same shape: session lookup, a worker-thread delegate, then two
		/// levels of exception handling.
		/// </summary>
		public virtual FiscalContractorID GetContractorID(string ConsumerID)
		{
			try {
				// B2C is only a placeholder. C# requires a captured local to be definitely
				// assigned before the return reads it, because the compiler cannot tell that the
				// delegate ran. The caller sees B2C only if the delegate has not assigned value by
				// the time ExecuteOnWorkerThread returns.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalContractorID value = FiscalContractorID.B2C;

				// The lookup sits inside the try, so a PosControlException thrown while finding
				// the session goes through the same fault path as a device error.
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// The delegate captures sessionContext and value. Its assignment to value is what
				// the return below reads, so the device property itself is touched only inside the
				// delegate handed to the session's worker thread.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					// The device enum is the key into Convert, and the result is cast to the
					// contract enum; ConcretizationDevice narrows the session's Device to a type
					// that exposes the fiscal properties.
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalContractorID) Convert[ConcretizationDevice(sessionContext.Device).ContractorId];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				// The fault detail carries two codes: ErrorCode is mapped through Convert into the
				// contract's ErrorCode, while ErrorCodeExtended is copied over as the raw number.
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				// FaultException<UposException> lets WCF send the detail to the client as a typed
				// fault rather than a generic one; the original exception's Message becomes the
				// fault reason.
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				// A bare throw rethrows with the original stack trace, so failures that are not
				// POS control errors reach WCF unwrapped after being logged.
				throw;
			}
		}
		/// <summary>
		/// Writes the contractor id. The incoming contract value is converted to
		/// Microsoft.PointOfService.FiscalContractorId inside the delegate, so the conversion runs
		/// in the same worker-thread call as the assignment.
		/// </summary>
		public virtual void SetContractorID(string ConsumerID, FiscalContractorID ContractorID)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					// Setters return nothing, so in this method the exception handlers below are
					// the only way an error becomes a fault for the client.
					ConcretizationDevice(sessionContext.Device).ContractorId = (Microsoft.PointOfService.FiscalContractorId) Convert[ContractorID];
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Returns CountryCode as a plain int. Unlike the enum-typed getters it does not go through
		/// Convert, so the client receives the device's own numbering unchanged.
		/// </summary>
		public virtual int GetCountryCode(string ConsumerID)
		{
			try {
				// Zero is the definite-assignment placeholder; it is returned if the delegate
				// leaves value untouched.
				Int32 value = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					// The (int) cast gives the device value's underlying number, with no
					// translation into contract constants.
					value = (int) ConcretizationDevice(sessionContext.Device).CountryCode;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Bool getters such as this one need no Convert lookup; the device value is copied
		/// straight into the captured local.
		/// </summary>
		public virtual bool GetCoverOpen(string ConsumerID)
		{
			try {
				// false is the placeholder returned if the delegate does not assign value.
				Boolean value = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).CoverOpen;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads DateType, mapping the device enum to the contract's FiscalDateType through
		/// Convert.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalDateType GetDateType(string ConsumerID)
		{
			try {
				// CONFIGURATION only satisfies definite assignment; it is not a chosen default
				// reading from the device.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalDateType value = UnifiedPOS.FiscalPrinter.V1_4.FiscalDateType.CONFIGURATION;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalDateType) Convert[ConcretizationDevice(sessionContext.Device).DateType];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Writes DateType, using the getter's mapping in reverse: the contract value is the
		/// Convert key and the device enum is the cast target.
		/// </summary>
		public virtual void SetDateType(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalDateType DateType)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					// The conversion and the assignment both happen inside the delegate, so they
					// run together, in that order, in the worker-thread call.
					ConcretizationDevice(sessionContext.Device).DateType = (Microsoft.PointOfService.FiscalDateType) Convert[DateType];
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Same pattern as GetCoverOpen: a direct bool read on the worker thread, with no
		/// conversion.
		/// </summary>
		public virtual bool GetDayOpened(string ConsumerID)
		{
			try {
				Boolean value = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).DayOpened;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// DescriptionLength is assigned to the Int32 local with no cast and no Convert lookup; the
		/// compiler accepts this only because the device property converts implicitly to int.
		/// </summary>
		public virtual int GetDescriptionLength(string ConsumerID)
		{
			try {
				Int32 value = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).DescriptionLength;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads DuplicateReceipt. SetDuplicateReceipt below works on the same device property
		/// through the same session lookup.
		/// </summary>
		public virtual bool GetDuplicateReceipt(string ConsumerID)
		{
			try {
				Boolean value = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).DuplicateReceipt;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Writes the bool straight to the device property; this get/set pair needs no conversion
		/// in either direction.
		/// </summary>
		public virtual void SetDuplicateReceipt(string ConsumerID, bool DuplicateReceipt)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					ConcretizationDevice(sessionContext.Device).DuplicateReceipt = DuplicateReceipt;
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads ErrorLevel, mapped through Convert into the contract's FiscalErrorLevel.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalErrorLevel GetErrorLevel(string ConsumerID)
		{
			try {
				// CRITICAL is only a definite-assignment placeholder. A caller receives it without
				// the device reporting it only if the delegate does not assign value.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalErrorLevel value = UnifiedPOS.FiscalPrinter.V1_4.FiscalErrorLevel.CRITICAL;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalErrorLevel)  Convert[ConcretizationDevice(sessionContext.Device).ErrorLevel];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// ErrorOutId is passed through as an int with no cast or conversion, like
		/// DescriptionLength.
		/// </summary>
		public virtual int GetErrorOutID(string ConsumerID)
		{
			try {
				Int32 value = 0;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).ErrorOutId;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads ErrorState, converting the device's state enum to the contract's
		/// FiscalPrinterState.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterState GetErrorState(string ConsumerID)
		{
			try {
				// REQMONITORING only satisfies definite assignment and is returned only if the
				// delegate leaves value untouched.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterState value = UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterState.REQMONITORING;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterState) Convert[ConcretizationDevice(sessionContext.Device).ErrorState];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads ErrorStation, converted to the contract's FiscalPrinterStations enum.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterStations GetErrorStation(string ConsumerID)
		{
			try {
				// CASHDROWER is the definite-assignment placeholder, not a reading from the
				// device.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterStations value = UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterStations.CASHDROWER;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinterStations) Convert[ConcretizationDevice(sessionContext.Device).ErrorStation];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads ErrorString. Unlike the other getters, the placeholder here is null, so the client
		/// can receive null either from the device or when the delegate does not assign value.
		/// </summary>
		public virtual string GetErrorString(string ConsumerID)
		{
			try {
				String value = null;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).ErrorString;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads FiscalReceiptStation, converting the device enum to the contract enum of the same
		/// name.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation GetFiscalReceiptStation(string ConsumerID)
		{
			try {
				UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation value = UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation.ONLYDRAWER;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					// The contract type is written fully qualified because both imported
					// namespaces define a FiscalReceiptStation, so the bare name would be
					// ambiguous.
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation) Convert[ConcretizationDevice(sessionContext.Device).FiscalReceiptStation];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// The parameter shares its name with both enum types, which is why every type reference in
		/// this method is written fully qualified.
		/// </summary>
		public virtual void SetFiscalReceiptStation(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptStation FiscalReceiptStation)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					ConcretizationDevice(sessionContext.Device).FiscalReceiptStation = (Microsoft.PointOfService.FiscalReceiptStation) Convert[FiscalReceiptStation];
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads FiscalReceiptType, converting the device enum to the contract's FiscalReceiptType.
		/// </summary>
		public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptType GetFiscalReceiptType(string ConsumerID)
		{
			try {
				// SEARCHBASIS is only the definite-assignment placeholder.
				UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptType value = UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptType.SEARCHBASIS;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = (UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptType) Convert[ConcretizationDevice(sessionContext.Device).FiscalReceiptType];
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Writes FiscalReceiptType; the contract value is converted to the device enum inside the
		/// delegate, immediately before the assignment.
		/// </summary>
		public virtual void SetFiscalReceiptType(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalReceiptType FiscalReceiptType)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					ConcretizationDevice(sessionContext.Device).FiscalReceiptType = (Microsoft.PointOfService.FiscalReceiptType) Convert[FiscalReceiptType];
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Reads FlagWhenIdle as a bool, with no conversion.
		/// </summary>
		public virtual bool GetFlagWhenIdle(string ConsumerID)
		{
			try {
				Boolean value = false;

				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					value = ConcretizationDevice(sessionContext.Device).FlagWhenIdle;
				});

				return value;
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Writes FlagWhenIdle directly. As in every setter here, a PosControlException caught by
		/// this method becomes a typed fault, and any other exception is logged and rethrown.
		/// </summary>
		public virtual void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle)
		{
			try {
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => {
					ConcretizationDevice(sessionContext.Device).FlagWhenIdle = FlagWhenIdle;
				});
			} catch (PosControlException ex) {
				LogWriteLineException( MethodBase.GetCurrentMethod(), ex );
				UposException fault = new UposException();
				fault.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode) Convert[ex.ErrorCode];
				fault.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(fault, ex.Message);
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}
		#endregion
	}
}
