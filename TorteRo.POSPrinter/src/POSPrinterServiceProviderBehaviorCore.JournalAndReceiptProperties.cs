using Microsoft.PointOfService;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using UnifiedPOS.POSPrinter.V1_4;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
	/// <summary>
	/// ServiceProvider:ServiceProvider Behavior
	/// </summary>
	public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter
	{
		#region method

		#region Journal

		/// <summary>
		/// Returns a 'true' (1) if the journal is empty.
		/// Note: JrnEmpty and JrnNearEnd are set independently. The following are the possible combinations:no paper present (JrnEmpty = 1), paper present, but not in sensor (JrnEmpty = 0 and JrnNearEnd = 1), paper present (JrnEmpty = 0 and JrnNearEnd = 0).
		/// </summary>
		/// <returns><para>Return value:</para>
		/// <para>- true:</para>
		/// <para>1 (true), the paper roll is completely out of paper.</para>
		/// <para>- false:</para>
		/// <para>0 (false), the paper roll is not empty or there is no sensor to detect this condition.</para></returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual bool GetJrnEmpty(string ConsumerID)
		{
			try
			{
				var runValue = false;
				// GetSessionContext runs inside the try, so a failure while looking up the
				// consumer's session is also logged. It is turned into a fault only if it is a
				// PosControlException.
				var sessionContext = GetSessionContext(ConsumerID);
				// The lambda writes into runValue, and the method returns whatever is in runValue
				// once ExecuteOnWorkerThread returns. The device property is read only inside the
				// lambda, so every device access stays on the session's worker thread. If the
				// lambda never assigns, the caller gets the initial false.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).JrnEmpty);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				// GetCurrentMethod is called here in the method body, not inside the lambda, so
				// the log names GetJrnEmpty. Called from within the lambda, it would name the
				// compiler-generated method instead.
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				// Convert maps the device library's error code onto the contract's ErrorCode. Only
				// the mapped value crosses the wire, so a code with no mapping cannot be sent as
				// it stands.
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				// A fault thrown from this catch is not caught by the System.Exception clause
				// below. C# never routes an exception raised in one catch clause to a sibling
				// clause of the same try.
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				// A bare throw rethrows the original exception with its stack trace. Non-device
				// errors therefore reach WCF untranslated, after being logged.
				throw;
			}
		}

		/// <summary>
		/// Returns a 'true' (1) if there is a paper roll in the journal station near the end position.
		/// Note: JrnEmpty and JrnNearEnd are set independently. The following are the possible combinations:no paper present (JrnEmpty = 1), paper present, but not in sensor (JrnEmpty = 0 and JrnNearEnd = 1), paper present (JrnEmpty = 0 and JrnNearEnd = 0).
		/// </summary>
		/// <returns><para>Return value:</para>
		/// <para>- true:</para>
		/// <para>1 (true), a paper roll is near to the end.</para>
		/// <para>- false:</para>
		/// <para>0 (false), the paper is not near to the end, or There is sensor to detect this condition.</para></returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual bool GetJrnNearEnd(string ConsumerID)
		{
			try
			{
				// Same worker-thread pattern as GetJrnEmpty. The two flags are read in separate
				// calls, so a client asking for both can see values taken at different moments.
				var runValue = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// JrnNearEnd is independent of JrnEmpty, as the doc comment's combinations show.
				// This method does not combine the two.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).JrnNearEnd);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Returns value with enum PrinterCartridgeStates. specifies the state of the print cartridges in the attached printers.
		/// Note: The sum of consts in [MonoColor, Ton2Color]
		/// </summary>
		/// <returns>Return value:
		/// MonoColor, BlackColor, ColorCartridgeIsLow, ColorCartridgeIsOut, BlackCartridgeIsLow, BlackCartridgeIsOut,
		/// Ton2IsLow, Ton2KIsOut, Color1, Color2, Color3, Color4,
		/// Color5, Color6, Color7,CyanColor, MagentaColor, YellowColor, BlackColor2</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates GetJrnCartridgeState(string ConsumerID)
		{
			try
			{
				// The zero value is a placeholder until the worker thread overwrites it. It is
				// returned unchanged only if the lambda does not assign.
				var runValue = (UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates)0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The device's cartridge state is a flags-style value, described in the doc
				// comment as a sum of constants. It is translated through Convert and then cast to
				// the contract enum, so the contract type never holds a raw device value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = (UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates)Convert[ConcretizationDevice(sessionContext.Device).JrnCartridgeState]);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Returns the number of the print cartridge currently used. This value can be set to select a cartridge if it is not changed automatically.
		/// Note: JrnCurrentCartridge = 1 selects the first, 2 selects the second, and so on JrnCurrentCartridge = 1 is the default value when the device is opened. If JrnCurrentCartridge is set to a cartridge which does not exist, the value will become '1'
		/// Note: Use One of the print cartridge types
		/// </summary>
		/// <returns>Return value:
		/// MonoColor, BlackColor, ColorCartridgeIsLow, ColorCartridgeIsOut, BlackCartridgeIsLow, BlackCartridgeIsOut,
		/// Ton2IsLow, Ton2KIsOut, Color1, Color2, Color3, Color4,
		/// Color5, Color6, Color7, CyanColor, MagentaColor, YellowColor, BlackColor2</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetJrnCurrentCartridge(string ConsumerID)
		{
			try
			{
				// The zero placeholder is not a valid cartridge number (numbering starts at 1).
				// Seeing it in a response means the lambda did not assign.
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The device reports the current cartridge as a PrinterColors value. The cast to
				// int exposes its underlying number to the client. SetJrnCurrentCartridge casts
				// the same number back, so a value read here can be written back unchanged.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = (int)ConcretizationDevice(sessionContext.Device).JrnCurrentCartridge);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Returns the number of the print cartridge currently used. This value can be set to select a cartridge if it is not changed automatically.
		/// Note: JrnCurrentCartridge = 1 selects the first, 2 selects the second, and so on JrnCurrentCartridge = 1 is the default value when the device is opened. If JrnCurrentCartridge is set to a cartridge which does not exist, the value will become '1'
		/// Note: Use One of the print cartridge types
		/// </summary>
		/// <param name="setJrnCurrentCartridge"><para>MonoColor, BlackColor, ColorCartridgeIsLow, ColorCartridgeIsOut, BlackCartridgeIsLow, BlackCartridgeIsOut,</para>
		/// <para>Ton2IsLow, Ton2KIsOut, Color1, Color2, Color3, Color4,</para>
		/// <para>Color5, Color6, Color7, CyanColor, MagentaColor, YellowColor, BlackColor2</para></param>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual void SetJrnCurrentCartridge(string ConsumerID, int JrnCurrentCartridge)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// A C# cast from int to an enum accepts any integer, including numbers with no
				// named member. No range check happens here, so an unsupported cartridge number
				// reaches the device, and any rejection comes back as a PosControlException fault.
				// Per the doc comment, a cartridge that does not exist makes the device fall back
				// to 1.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(sessionContext.Device).JrnCurrentCartridge = (Microsoft.PointOfService.PrinterColors)JrnCurrentCartridge);
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		#endregion Journal

		#region Receipt

		/// <summary>
		/// Gets the Number of character positions per line on the selected printer receiptk of the receipt printing station.
		/// </summary>
		/// <returns>Return value defined
		/// 40 Printers which can print 40 characters per line.
		/// 42 Printers which can print 42 characters per line.
		/// 48 Printers which can print 48 characters per line.
		/// 56 Printers which can print 56 characters per line.
		/// 69 Printers which can print 69 characters per line.
		/// 70 Printers which can print 70 characters per line.
		/// 71 Printers which can print 71 characters per line.
		/// 72 Printers which can print 72 characters per line.
		/// 92 Printers which can print 92 characters per line.
		/// 98 Printers which can print 98 characters per line.
		/// </returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecLineChars(string ConsumerID)
		{
			try
			{
				// The zero placeholder is never a valid line width. It shows up only if the
				// worker-thread read did not run.
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The value is the currently selected width in characters per line, one of the
				// entries GetRecLineCharsList reports.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLineChars);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Sets the Number of character positions per line on the selected printer receipt of the receipt printing station.
		/// </summary>
		/// <param name="setRecLineChars">Return value defined
		/// 40 Printers which can print 40 characters per line.
		/// 42 Printers which can print 42 characters per line.
		/// 48 Printers which can print 48 characters per line.
		/// 56 Printers which can print 56 characters per line.
		/// 69 Printers which can print 69 characters per line.
		/// 70 Printers which can print 70 characters per line.
		/// 71 Printers which can print 71 characters per line.
		/// 72 Printers which can print 72 characters per line.
		/// 92 Printers which can print 92 characters per line.
		/// 98 Printers which can print 98 characters per line.
		/// </param>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual void SetRecLineChars(string ConsumerID, int RecLineChars)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// The value is passed to the device as given. Whether it is one of the entries
				// from GetRecLineCharsList is left to the device, which raises a
				// PosControlException, returned as a fault, when it refuses the value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(sessionContext.Device).RecLineChars = RecLineChars);
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the list of values of available character font sizes based on the device ability.
		/// </summary>
		/// <returns><para>Return value containing defined :</para>
		/// <para>40 Printers which can print 40 characters per line.</para>
		/// <para>42 Printers which can print 42 characters per line.</para>
		/// <para>48 Printers which can print 48 characters per line.</para>
		/// <para>56 Printers which can print 56 characters per line.</para>
		/// <para>69 Printers which can print 69 characters per line.</para>
		/// <para>70 Printers which can print 70 characters per line.</para>
		/// <para>71 Printers which can print 71 characters per line.</para>
		/// <para>72 Printers which can print 72 characters per line.</para>
		/// <para>92 Printers which can print 92 characters per line.</para>
		/// <para>98 Printers which can print 98 characters per line.</para>
		/// </returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual LineCharsList GetRecLineCharsList(string ConsumerID)
		{
			try
			{
				// The list is created before the session lookup and filled on the worker thread.
				// If the device reports no line-width options, the client receives an empty list,
				// not null.
				var runValue = new LineCharsList();
				var sessionContext = GetSessionContext(ConsumerID);
				// AddRange copies the device's entries in the order the device gives them. Clients
				// that pick a width by index rely on that order.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue.AddRange(ConcretizationDevice(sessionContext.Device).RecLineCharsList));
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the height of the current receipt paper, specified in unit of the recvertical motion unit.
		/// <para>Note that this value may differ depending on the selected printer receipt.</para>
		/// </summary>
		/// <returns>Return character height size(units)</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecLineHeight(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The reported height depends on the currently selected line width, as the doc
				// comment notes. Read it again after SetRecLineChars rather than caching it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLineHeight);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the height of the current receipt paper, specified in unit of the recvertical motion unit.
		/// <para>Note that this value may differ depending on the selected printer receipt.</para>
		/// </summary>
		/// <param name="setRecLineHeight">height(Motion)</param>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual void SetRecLineHeight(string ConsumerID, int RecLineHeight)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// Height is in the device's vertical motion units, not characters. Like the other
				// setters, it is forwarded without local validation.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(sessionContext.Device).RecLineHeight = RecLineHeight);
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the line spacing of the receipt printing.
		/// </summary>
		/// <returns>Return value character height size(units)</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecLineSpacing(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Line spacing is read through the same worker-thread pattern. Its units match
				// RecLineHeight.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLineSpacing);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Sets the line spacing of the receipt printing.
		/// </summary>
		/// <param name="setRecLineSpacing">line spacing(Motion)</param>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual void SetRecLineSpacing(string ConsumerID, int RecLineSpacing)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// Spacing uses the same motion units as line height. A value smaller than the
				// current line height is not checked here; the device decides how to treat it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(sessionContext.Device).RecLineSpacing = RecLineSpacing);
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the width of the current receipt paper, specified in units of the recvertical motion unit.
		/// <para>Note that this value may differ depending on the selected printer receipt.</para>
		/// </summary>
		/// <returns>Return character height units(specified in Motion)</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecLineWidth(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Line width is reported in motion units, not characters. It can change when the
				// selected line width changes.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLineWidth);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the letter quality print mode setting in the receipt printing.
		/// </summary>
		/// <returns><para>Return value:</para>
		/// <para>- true: </para>
		/// <para>1 (true), printer can print in letter quality mode</para>
		/// <para>- false: </para>
		/// <para>0 (false), printer can print in Fast mode</para>
		/// <para>Caution!</para>
		/// <para>If the device doesn't have letter quality print mode, then the property should always shows false.</para>
		/// </returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual bool GetRecLetterQuality(string ConsumerID)
		{
			try
			{
				var runValue = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// On a device without a letter-quality mode, the property is expected to read
				// false, per the doc comment. This method returns the device value as is.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLetterQuality);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Sets the letter quality print mode setting in the receipt printing.
		/// </summary>
		/// <param name="setRecLetterQuality"><para>Set value:</para><para>- true: </para><para>1 (true), printer can print in letter quality mode</para><para>- false: </para><para>0 (false), printer can print in Fast mode</para>
		/// <para>Caution!</para>
		/// <para>If the device doesn't have letter quality print mode, then the property should always shows false.</para>
		/// </param>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual void SetRecLetterQuality(string ConsumerID, bool RecLetterQuality)
		{
			try
			{
				var sessionContext = GetSessionContext(ConsumerID);
				// The flag is passed straight to the device. Whether a device without
				// letter-quality mode accepts true is up to the device.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => ConcretizationDevice(sessionContext.Device).RecLetterQuality = RecLetterQuality);
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets a 'true' (1) if the receipt paper roll is empty.
		/// Note: RecEmpty and RecNearEnd are set independently. The following are the possible combinations:no paper present (RecEmpty = 1), paper present, but not in sensor (RecEmpty = 0 and RecNearEnd = 1), paper present (RecEmpty = 0 and RecNearEnd = 0).
		/// </summary>
		/// <returns>Return value:</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual bool GetRecEmpty(string ConsumerID)
		{
			try
			{
				var runValue = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// RecEmpty and RecNearEnd are read in separate calls and can change between them.
				// Each call reflects only the moment it runs on the worker thread.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecEmpty);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets a 'true' (1) if there is a receipt paper roll at the receipt printing station near the end.
		/// Note: RecEmpty and RecNearEnd are set independently. The following are the possible combinations:no paper present (RecEmpty = 1), paper present, but not in sensor (RecEmpty = 0 and RecNearEnd = 1), paper present (RecEmpty = 0 and RecNearEnd = 0).
		/// </summary>
		/// <returns>Return value:</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual bool GetRecNearEnd(string ConsumerID)
		{
			try
			{
				var runValue = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// The near-end flag is independent of the empty flag. "Not near end" can also mean
				// the device has no sensor for it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecNearEnd);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the maximum number of lines in the sideways printing, for the receipt printing station.
		/// </summary>
		/// <returns>Return value</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecSidewaysMaxLines(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The maximum line count for sideways printing comes from the device, and this
				// value is returned unchanged.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecSidewaysMaxLines);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the maximum number of characters in sideways printing, for the receipt printing station.
		/// </summary>
		/// <returns>Return value</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecSidewaysMaxChars(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The character limit for sideways printing is returned as the device reports it,
				// with no adjustment here.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecSidewaysMaxChars);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <summary>
		/// Gets the number of lines the printer can print between current position and the paper cut position.
		/// </summary>
		/// <returns>Return value</returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYY: Reserved, device category-specific</exception>
		public virtual int GetRecLinesToPaperCut(string ConsumerID)
		{
			try
			{
				var runValue = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The line count to the paper cut position is read fresh on every call, because it
				// depends on the printer's current position.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() => runValue = ConcretizationDevice(sessionContext.Device).RecLinesToPaperCut);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <returns><para>Return value defined :</para>
		/// <para>Normal Barcode prints in normal orientation (Characters are read horizontally from left to right).</para>
		/// <para>Left90 Barcode prints sideways 90 degrees counterclockwise into a page-mode area (Characters are read vertically from bottom to top).</para>
		/// <para>Right90 Barcode prints sideways 90 degrees clockwise into a page-mode area (Characters are read vertically from top to bottom).</para>
		/// <para>Rotate180 Barcode prints upside down (180 degrees clockwise into a page-mode area) (Characters are read horizontally from right to left).</para>
		/// </returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYYY: Reserved, device category-specific</exception>
		public virtual RotationList GetRecBarCodeRotationList(string ConsumerID)
		{
			try
			{
				// The contract uses its own Rotation type, so the list is built element by element
				// instead of being handed over directly.
				var runValue = new RotationList();
				var sessionContext = GetSessionContext(ConsumerID);
				// The whole loop runs inside the lambda, so reading the device array and
				// converting it both happen on the worker thread. An exception part-way through
				// leaves runValue partly filled, but it is not returned because the exception
				// propagates to the catches.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					Microsoft.PointOfService.Rotation[] rotationList = ConcretizationDevice(sessionContext.Device).RecBarCodeRotationList;
					foreach (Microsoft.PointOfService.Rotation rotation in rotationList)
					{
						// Each device Rotation is mapped through Convert to the contract's
						// Rotation, keeping the device's order. If the device array is empty, an
						// empty list is returned.
						runValue.Add((UnifiedPOS.POSPrinter.V1_4.Rotation)Convert[rotation]);
					}
				}
				);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		/// <returns><para>Return value defined :</para>
		/// <para>Normal Bitmap prints in normal orientation (Characters are read horizontally from left to right).</para>
		/// <para>Left90 Bitmap prints sideways 90 degrees counterclockwise into a page-mode area (Characters are read vertically from bottom to top).</para>
		/// <para>Right90 Bitmap prints sideways 90 degrees clockwise into a page-mode area (Characters are read vertically from top to bottom).</para>
		/// <para>Rotate180 Bitmap prints upside down (180 degrees clockwise into a page-mode area) (Characters are read horizontally from right to left).</para>
		/// </returns>
		/// <exception cref="FaultException&lt;UposException&gt;">See "ws105_PosService.xsd" as well if you set it to work with this exception.
		/// JposConst.JPOS_E_ELEMENT: Element Error
		/// JposConst.JPOS_E_YYYY: Reserved, device category-specific
		/// JposConst.JPOS_E_YYYY: Reserved, device category-specific</exception>
		public virtual RotationList GetRecBitmapRotationList(string ConsumerID)
		{
			try
			{
				// Same pattern as GetRecBarCodeRotationList: the result starts empty and is filled
				// on the worker thread with converted entries.
				var runValue = new RotationList();
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
				{
					Microsoft.PointOfService.Rotation[] rotationList = ConcretizationDevice(sessionContext.Device).RecBitmapRotationList;
					foreach (Microsoft.PointOfService.Rotation rotation in rotationList)
					{
						// Each bitmap rotation is mapped through Convert just as the bar code
						// rotations are, so both lists use the same translation.
						runValue.Add((UnifiedPOS.POSPrinter.V1_4.Rotation)Convert[rotation]);
					}
				}
				);
				return runValue;
			}
			catch (Microsoft.PointOfService.PosControlException exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				UnifiedPOS.POSPrinter.V1_4.UposException faultValue = new UnifiedPOS.POSPrinter.V1_4.UposException();
				faultValue.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[exceptionValue.ErrorCode];
				faultValue.ErrorCodeExtended = exceptionValue.ErrorCodeExtended;
				throw new FaultException<UposException>(faultValue, exceptionValue.Message);
			}
			catch (System.Exception exceptionValue)
			{
				LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), exceptionValue);
				throw;
			}
		}

		#endregion Receipt

		#endregion method
	}
}
