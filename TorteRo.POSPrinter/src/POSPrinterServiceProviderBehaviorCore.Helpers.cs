using System;
using System.Reflection;
using UnifiedPOS;
using UnifiedPOS.POSPrinter.V1_4;
using TorteRo.Common;
using System.Diagnostics;
using System.ServiceModel;

namespace TorteRo.POSPrinter
{
    /// <summary> 
    /// POSPrinter サービスプロバイダビヘイビアの基底クラス。
    /// Port Type POSPrinter について、デバイスが Baseline レベルでサポートする機能を実行します。
    /// </summary>
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
        #region Operation implementation 

        #region GenerateConsumerID

        /// <summary>
        /// Explicit implementation of the POSPrinter contract operation; it forwards to the base
        /// behavior so the generated consumer ID comes from the shared service provider logic.
        /// </summary>
        string UnifiedPOS.POSPrinter.V1_4.POSPrinter.GenerateConsumerID()
        {
            // Calls the base implementation directly; calling the interface method here would
            // recurse into this same method.
            return base.GenerateConsumerID();
        }

        #endregion

        #endregion
        
        #region Private Method 

        /// <summary>
        /// デバイスから提供される ARTS バイナリデータ列を文字列に変換する。
        /// </summary>
        /// <param name="isLegacySO">レガシー OPOS か否か</param>
        /// <param name="codePageConversion">コードページ変換を行うか否か</param>
        /// <param name="bin">デバイスから提供される ARTS バイナリデータ列</param>
        /// <returns>
        /// 変換された文字列。
        /// </returns>
        [DebuggerHidden]
        private string ConvertARTSBinaryToString(bool isLegacySO, bool codePageConversion, string bin)
        {
            // The base conversion does the work; this private wrapper only keeps the call hidden
            // from the debugger.
            return base.ConvertARTSBinaryToString(isLegacySO, codePageConversion, bin);
        }

        /// <summary>
        /// エスケープシーケンスを置換します。
        /// </summary>
        /// <param name="data">置換元文字列</param>
        /// <returns>置換後文字列</returns>
        [DebuggerHidden]
        private string ProcessEscapeSequence(string data)
        {
            // Escape sequence replacement is left to the base class, so behavior matches the other
            // device services.
            return base.ProcessEscapeSequence(data);
        }

        /// <summary>
        /// COMデバイスから応答が無いか確認し、応答が無い場合は処理終了まで待ち合わせます。
        /// </summary>
        /// <param name="sessionContext">セッション管理情報</param>
        /// <exception cref="Microsoft.PointOfService.PosControlException">
        /// エラー
        /// </exception>
        [DebuggerHidden]
        private new void WaitForEventHandlerReturned(ISessionContext sessionContext)
        {
            // Hides the base method with new so calls inside this class step through a
            // debugger-hidden frame; the base method still blocks until the handler returns.
            base.WaitForEventHandlerReturned(sessionContext);
        }

        /// <summary> 
        /// 非同期実行用に作成したテンポラリフォルダ・ファイルを削除する 
        /// </summary >
        /// <param name="sessionContext">セッション管理情報</param>
        [DebuggerHidden]
        private new void DeleteAsyncTemporaryFiles(ISessionContext sessionContext)
        {
            // Temporary folders and files for async execution are removed by the base class for
            // this session.
            base.DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// メソッド名とイベント名のログ出力
        /// </summary>
        /// <param name="currentMethod">実行中メソッド情報</param>
        /// <param name="message">出力メッセージ</param>
        [DebuggerHidden]
        private new void LogWriteLineMessage(MethodBase currentMethod, string message)
        {
            // Forwards the method and message to the base logger unchanged.
            base.LogWriteLineMessage(currentMethod, message);
        }

        /// <summary>
        /// 文字列をARTSフォーマットのバイナリに変換します。
        /// </summary>
        /// <param name="isLegacySO">レガシー OPOS か否か</param>
        /// <param name="codePageConversion">コードページ変換を行うか否か</param>
        /// <param name="str">文字列</param>
        /// <returns>変換後のARTSバイナリ</returns>
        /// <exception cref="System.IO.IOException">コードページに対応する変換文字列が見つからないときにスローされます</exception>
        /// <exception cref="System.FormatException">不正なフォーマットのデータが見つかったときにスローされます</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <list type="bullet">
        /// <item><description>
        /// ifIgnoreByte属性に*がセットされている場合で、避けられた文字数が正の値で strの文字数より大きいとき。</description></item>
        /// <item><description>
        /// ifLengthByte属性に+がセットされている場合で、length属性が指定されているとき。</description></item>
        /// <item><description>
        /// ifDataStringCheckByte属性に+がセットされている場合で、dataStirngCheckOffset属性が指定されているとき。</description></item>
        /// <item><description>
        /// ifDataStringCheckByte属性に+がセットされている場合、dataStirngCheckLength属性が指定されているとき。</description></item>
        /// </list>
        /// </exception>
        [DebuggerHidden]
        private string ConvertStringToARTSBinary(bool isLegacySO, bool codePageConversion, string str)
        {
            // The exceptions listed above come from the base conversion; this wrapper neither
            // catches nor translates them.
            return base.ConvertStringToARTSBinary(isLegacySO, codePageConversion, str);
        }            

        /// <summary>
        /// Turns every line break of the text (CR LF, CR or LF) into the line break of this host.
        /// </summary>
        private string ConvertTextToLocalLineBreakChar(string text)
        {
            return text == null ? null : text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// Called on the device thread before the device is released. The devices served here
        /// are not shared, so there is nothing to apply; a provider of shared devices overrides it.
        /// </summary>
        protected virtual void ApplyDeviceSharingSetting(ISessionContext sessionContext)
        {
        }

        /// <summary>
        /// Called on the device thread after the device is released; nothing to do for devices
        /// that are not shared.
        /// </summary>
        protected virtual void AfterDeviceRelease(ISessionContext sessionContext)
        {
        }

        #endregion
    }
}
