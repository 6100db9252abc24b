/*
 * Exposes slip-cartridge, page-mode, power-reporting and statistics-capability properties of a POS
 * for .NET printer through the UnifiedPOS V1.4 POSPrinter service contract. Each method resolves
 * the caller's session from ConsumerID. It then reads or writes one property of the device
 * returned by ConcretizationDevice, inside a delegate passed to the session's
 * DeviceThread.ExecuteOnWorkerThread. Values cross between library and contract types in three
 * ways: enums go through the Convert indexer, Point and Rectangle are copied field by field, and
 * integer-backed enums are plain casts. A PosControlException becomes a
 * FaultException<UposException> carrying the mapped error codes, while any other exception is
 * logged and rethrown unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.POSPrinter.V1_4;
using ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode;
using PageModePrintDirection = UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection;
using Point = UnifiedPOS.POSPrinter.V1_4.Point;
using PowerReporting = UnifiedPOS.POSPrinter.V1_4.PowerReporting;
using PrinterCartridgeStates = UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates;
using PrinterStation = UnifiedPOS.POSPrinter.V1_4.PrinterStation;
using Rectangle = UnifiedPOS.POSPrinter.V1_4.Rectangle;

namespace TorteRo.POSPrinter
{
	public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
	{
		#region POSPrinter Shared Property Implementations

		/// <summary>
		/// POS for .NET v1.2 changed property SlpCartridgeState to type Microsoft.PointOfService.PrinterCartridgeStates
		/// </summary>
		public virtual PrinterCartridgeStates GetSlpCartridgeState(String ConsumerID)
		{
			try
			{
				// The local starts at the contract enum's default and is captured by the lambda
				// below. The method returns whatever the lambda has written into it by the time
				// ExecuteOnWorkerThread returns.
				PrinterCartridgeStates value = default(PrinterCartridgeStates);
				// The session is looked up before any device access and outside the lambda. If the
				// lookup throws, no device property is touched, and the failure still passes
				// through the catch clauses below because it is inside the try.
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				// The catch clauses below can only handle device errors that propagate out of this
				// call. Anything raised in the delegate and not rethrown here never reaches them.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The device reports the library's PrinterCartridgeStates. The Convert indexer
					// translates it, and the cast types the result as the contract enum chosen by
					// the alias at the top of the file, because the two enums share a name but are
					// distinct types.
					value = (PrinterCartridgeStates) Convert[ConcretizationDevice(sessionContext.Device).SlpCartridgeState];
				});
				// Reading the captured local here depends on the delegate having finished before
				// ExecuteOnWorkerThread returned; otherwise the default set above would be
				// returned.
				return value;
			}
			catch (PosControlException ex)
			{
				// Logging happens before translation, so the log keeps the full
				// PosControlException even though only its message and codes reach the client.
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				// The library's ErrorCode is mapped through the same Convert indexer and cast to
				// the contract's ErrorCode. ErrorCodeExtended is a plain integer and is copied
				// unchanged on the next line.
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				// Wrapping the result in FaultException<UposException> lets a WCF client catch a
				// typed fault that carries both codes. The original exception is not attached, so
				// its stack trace survives only in the log.
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				// This clause has to stay after the PosControlException clause, because C# rejects
				// a catch for a derived type placed after a catch for its base type.
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				// A bare throw rethrows the same exception with its stack trace, so failures that
				// are not PosControlException leave untranslated rather than as a UposException
				// fault.
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property SlpCurrentCartridge to type Microsoft.PointOfService.PrinterColors
		/// </summary>
		public virtual Int32 GetSlpCurrentCartridge(String ConsumerID)
		{
			try
			{
				// Starts at 0, and 0 is what is returned if the lambda never assigns it.
				Int32 value = 0;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The library exposes the current slip cartridge as PrinterColors. Casting to
					// Int32 sends the enum's underlying number with no Convert mapping, so the
					// contract sees the library member's raw numeric value.
					value = (Int32) ConcretizationDevice(sessionContext.Device).SlpCurrentCartridge;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property SlpCurrentCartridge to type Microsoft.PointOfService.PrinterColors
		/// </summary>
		public virtual void SetSlpCurrentCartridge(String ConsumerID, Int32 SlpCurrentCartridge)
		{
			try
			{
				// Setters follow the same lookup-then-delegate shape as the getters but return
				// nothing, so the only feedback a caller gets is an exception.
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The integer is cast straight back to PrinterColors, the reverse of the
					// getter. C# accepts any Int32 in such a cast, so this method passes on
					// numbers that name no PrinterColors member without rejecting them.
					ConcretizationDevice(sessionContext.Device).SlpCurrentCartridge = (PrinterColors) SlpCurrentCartridge;
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				// The translation is identical to the getters', so a failed write looks to the
				// client exactly like a failed read.
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property CapConcurrentPageMode to type System.Boolean
		/// </summary>
		public virtual bool GetCapConcurrentPageMode(String ConsumerID)
		{
			try
			{
				// default(Boolean) is false, so false comes back if the lambda does not assign.
				bool value = default(Boolean);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Capability flags are Boolean in both the library and the contract, so no
					// Convert mapping or cast is needed.
					value = ConcretizationDevice(sessionContext.Device).CapConcurrentPageMode;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property CapRecPageMode to type System.Boolean
		/// </summary>
		public virtual bool GetCapRecPageMode(String ConsumerID)
		{
			try
			{
				bool value = default(Boolean);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Uses the same Boolean pass-through as GetCapConcurrentPageMode, reading
					// CapRecPageMode instead.
					value = ConcretizationDevice(sessionContext.Device).CapRecPageMode;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property CapSlpPageMode to type System.Boolean
		/// </summary>
		public virtual bool GetCapSlpPageMode(String ConsumerID)
		{
			try
			{
				bool value = default(Boolean);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Uses the same Boolean pass-through, reading CapSlpPageMode.
					value = ConcretizationDevice(sessionContext.Device).CapSlpPageMode;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeArea to type System.Drawing.Point
		/// </summary>
		public virtual Point GetPageModeArea(String ConsumerID)
		{
			try
            {
                // The local is written as System.Drawing.Point because the alias makes the short
                // name Point mean the contract type in this file. Empty is (0, 0).
                System.Drawing.Point value = System.Drawing.Point.Empty;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).PageModeArea;
				});
				// The library struct is copied into a new contract Point one field at a time. For
				// example, an area reported as 512 by 832 returns X = 512 and Y = 832.
				return new Point() {X = value.X, Y = value.Y};
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeDescriptor to type Microsoft.PointOfService.PrinterPageModeDescriptor
		/// </summary>
		public virtual Int32 GetPageModeDescriptor(String ConsumerID)
		{
			try
			{
                Int32 value = 0;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// PrinterPageModeDescriptor is sent as its Int32 value without a Convert
					// mapping, so the contract receives the library enum's raw number, including
					// any combination of bits that value holds.
					value = (Int32) ConcretizationDevice(sessionContext.Device).PageModeDescriptor;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeHorizontalPosition to type System.Int32
		/// </summary>
		public virtual Int32 GetPageModeHorizontalPosition(String ConsumerID)
		{
			try
			{
                Int32 value = 0;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The value is Int32 on both sides and passes through unchanged.
					value = ConcretizationDevice(sessionContext.Device).PageModeHorizontalPosition;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeHorizontalPosition to type System.Int32
		/// </summary>
		public virtual void SetPageModeHorizontalPosition(String ConsumerID, Int32 PageModeHorizontalPosition)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The parameter has the same name as the property. The right-hand side is the
					// method argument captured by the lambda, and no range check happens in this
					// method.
					ConcretizationDevice(sessionContext.Device).PageModeHorizontalPosition = PageModeHorizontalPosition;
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModePrintArea to type System.Drawing.Rectangle
		/// </summary>
		public virtual Rectangle GetPageModePrintArea(String ConsumerID)
		{
			try
			{
				// The name is fully qualified for the same reason as in GetPageModeArea.
				// Rectangle.Empty has X, Y, Width and Height all zero.
				System.Drawing.Rectangle value = System.Drawing.Rectangle.Empty;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					value = ConcretizationDevice(sessionContext.Device).PageModePrintArea;
				});
				// All four fields are copied into a new contract Rectangle. For example, an area
				// at (0, 0) sized 512 by 400 returns X 0, Y 0, Width 512, Height 400.
				return new Rectangle() {Height = value.Height, Width = value.Width, X = value.X, Y = value.Y};
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModePrintArea to type System.Drawing.Rectangle
		/// </summary>
		public virtual void SetPageModePrintArea(String ConsumerID, Rectangle PageModePrintArea)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The System.Drawing.Rectangle constructor takes x, y, width and height in
					// that order, which differs from the order in the getter's initializer.
					// Swapping the arguments would exchange position and size.
					ConcretizationDevice(sessionContext.Device).PageModePrintArea = new System.Drawing.Rectangle(PageModePrintArea.X, PageModePrintArea.Y, PageModePrintArea.Width, PageModePrintArea.Height);
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModePrintDirection to type Microsoft.PointOfService.PageModePrintDirection
		/// </summary>
		public virtual PageModePrintDirection GetPageModePrintDirection(String ConsumerID)
		{
			try
			{
				PageModePrintDirection value = default(PageModePrintDirection);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Both namespaces define PageModePrintDirection. The alias makes the local the
					// contract type, and Convert maps the library value into it.
					value = (PageModePrintDirection) Convert[ConcretizationDevice(sessionContext.Device).PageModePrintDirection];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModePrintDirection to type Microsoft.PointOfService.PageModePrintDirection
		/// </summary>
		public virtual void SetPageModePrintDirection(String ConsumerID, PageModePrintDirection PageModePrintDirection)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// Here the mapping runs the other way: the contract value goes through Convert
					// and is cast to the fully qualified library enum, which the alias would
					// otherwise hide.
					ConcretizationDevice(sessionContext.Device).PageModePrintDirection = (Microsoft.PointOfService.PageModePrintDirection) Convert[PageModePrintDirection];
                });
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeStation to type Microsoft.PointOfService.PrinterStation
		/// </summary>
		public virtual PrinterStation GetPageModeStation(String ConsumerID)
		{
			try
			{
				PrinterStation value = default(PrinterStation);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The library's PrinterStation is mapped to the contract PrinterStation
					// through Convert, as with the other enum-typed properties.
					value = (PrinterStation) Convert[ConcretizationDevice(sessionContext.Device).PageModeStation];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeStation to type Microsoft.PointOfService.PrinterStation
		/// </summary>
		public virtual void SetPageModeStation(String ConsumerID, PrinterStation PageModeStation)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// This is the reverse mapping into Microsoft.PointOfService.PrinterStation.
					// The full name is needed because the alias makes the short name refer to the
					// contract enum.
					ConcretizationDevice(sessionContext.Device).PageModeStation = (Microsoft.PointOfService.PrinterStation) Convert[PageModeStation];
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeVerticalPosition to type System.Int32
		/// </summary>
		public virtual Int32 GetPageModeVerticalPosition(String ConsumerID)
		{
			try
			{
				Int32 value = 0;
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// This is the same Int32 pass-through as the horizontal position.
					value = ConcretizationDevice(sessionContext.Device).PageModeVerticalPosition;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property PageModeVerticalPosition to type System.Int32
		/// </summary>
		public virtual void SetPageModeVerticalPosition(String ConsumerID, Int32 PageModeVerticalPosition)
		{
			try
			{
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// As in the horizontal setter, the argument is written exactly as given, with
					// no range check in this method.
					ConcretizationDevice(sessionContext.Device).PageModeVerticalPosition = PageModeVerticalPosition;
				});
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property CapPowerReporting to type Microsoft.PointOfService.PowerReporting
		/// </summary>
		public virtual PowerReporting GetCapPowerReporting(String ConsumerID)
		{
			try
			{

				PowerReporting value = default(PowerReporting);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// PowerReporting exists in both namespaces. Convert maps the library value,
					// and the cast types it as the contract enum aliased at the top.
					value = (PowerReporting) Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}


		/// <summary>
		/// POS for .NET v1.2 changed property CapStatisticsReporting to type System.Boolean
		/// </summary>
		public virtual bool GetCapStatisticsReporting(String ConsumerID)
		{
			try
			{
				bool value = default(Boolean);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// The value is Boolean on both sides and is returned without mapping.
					value = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				throw;
			}
		}

		/// <summary>
		/// POS for .NET v1.2 changed property CapUpdateStatistics to type System.Boolean
		/// </summary>
		public virtual bool GetCapUpdateStatistics(String ConsumerID)
		{
			try
			{
				bool value = default(Boolean);
				ISessionContext sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					// This is the same Boolean pass-through as CapStatisticsReporting, reading
					// CapUpdateStatistics instead.
					value = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
				});
				return value;
			}
			catch (PosControlException ex)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
				var uposException = new UposException();
				uposException.ErrorCode = (ErrorCode) Convert[ex.ErrorCode];
				uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
				throw new FaultException<UposException>(uposException, ex.Message);
			}
			catch (Exception e)
			{
				LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
				// As in every method here, the rethrow keeps the original exception object, so WCF
				// applies its own handling to it.
				throw;
			}
		}

		#endregion POSPrinter Shared Property Implementations
	}
}
