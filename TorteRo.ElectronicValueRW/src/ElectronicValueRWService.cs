using System;

namespace TorteRo.ElectronicValueRW
{
    /// <summary>
    /// ElectronicValueRWServiceクラスです。
    /// </summary>
    [System.ServiceModel.ServiceBehavior(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/",
        InstanceContextMode = System.ServiceModel.InstanceContextMode.Single,
        ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public class ElectronicValueRWService : ElectronicValueRWServiceProviderBehaviorCore
    {
        #region 定数

        /// <summary>
        /// デバイスコントロールバージョン
        /// </summary>
        private static UnifiedPOS.ElectronicValueRW.V1_4.UposVersion _deviceControlVersion =
            new UnifiedPOS.ElectronicValueRW.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
        /// <summary>
        /// WS-POSバージョン
        /// </summary>
        private static UnifiedPOS.ElectronicValueRW.V1_4.UposVersion _wsposVersion =
            new UnifiedPOS.ElectronicValueRW.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };

        /// <summary>
        /// サービスオブジェクトのDescription
        /// </summary>
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net ElectronicValueRW Device";

        #endregion

        /// <summary>
        /// ElectronicValueRWService の新しいインスタンスを初期化します。
        /// </summary>
        public ElectronicValueRWService() :
            base(ElectronicValueRWService.DeviceControlDescription
                , _deviceControlVersion
                , _wsposVersion
                , TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "ElectronicValueRWService_ProviderSessionTimeoutCheckPeriod")
                    ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["ElectronicValueRWService_ProviderSessionTimeoutCheckPeriod"])
                    : ProviderSessionTimeoutCheckPeriodDefaultValue // 未定義の場合のデフォルト値
            )
        {
        }

    }
}
