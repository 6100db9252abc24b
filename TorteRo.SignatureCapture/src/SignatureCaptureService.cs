/*
 * Hosts a WCF signature capture service whose behavior comes from the base class; this class
 * supplies only a description, two version records and a session timeout check period.
 */
using TorteRo.Common;
using System.Linq;
using System.ServiceModel;

namespace TorteRo.SignatureCapture 
{
    /// <summary>
    /// One service instance serves every call, and calls may run on it concurrently.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/" ,  
        InstanceContextMode = InstanceContextMode.Single   ,  
        ConcurrencyMode = ConcurrencyMode.Multiple 
    )]
    public class SignatureCaptureService : SignatureCaptureServiceProviderBehaviorCore
    {
        const string DeviceControlDescription = "WS-POS Implementation POS for .net SignatureCapture Device";

        /// <summary>
        /// Uses the app setting when its key exists, else the base default; a non-integer value
        /// makes int.Parse throw, failing construction.
        /// </summary>
        public SignatureCaptureService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, 
            System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains("SignatureCaptureService_ProviderSessionTimeoutCheckPeriod")   ?
                int.Parse(System.Configuration.ConfigurationManager.AppSettings["SignatureCaptureService_ProviderSessionTimeoutCheckPeriod"]): ProviderSessionTimeoutCheckPeriodDefaultValue ) { }

        private static UnifiedPOS.SignatureCapture.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.SignatureCapture.V1_4.UposVersion()
            { 
                Major = 1, 
                Minor = 16, 
                Build = 0 
            };

        /// <summary>
        /// Passed as the WS-POS version, separate from the device control version above.
        /// </summary>
        private static UnifiedPOS.SignatureCapture.V1_4.UposVersion _wsposVersion = new UnifiedPOS.SignatureCapture.V1_4.UposVersion()
            { 
                Major = 1, 
                Minor = 4, 
                Build = 0 
            };
    }
}
