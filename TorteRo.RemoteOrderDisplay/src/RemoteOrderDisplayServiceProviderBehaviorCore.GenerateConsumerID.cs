using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

using TorteRo.Common;

using Microsoft.PointOfService;		// for UnifiedPOS.PosHelper
using RODInitiate = TorteRo.RemoteOrderDisplay.RemoteOrderDisplayServiceProviderBehaviorCore;
using RemoteOrderDisplayContract = UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay;

namespace TorteRo.RemoteOrderDisplay
{
    /// <summary>
    /// Implementation of RemoteOrderDisplay Device service operations.
    /// You can customize and extend the code written here according to your
    /// requirement, especially, the RemoteOrderDisplayServiceProviderBehavior class.
    /// </summary>
    /// <notes>
    /// For implementing a property (method) that UnifiedPOS request a byte array, 
    /// please implement a code which converts a ARTSBinary defined UnifiedPOS to a double-byte character.
    /// Several sample code exist "ConvertARTSBinaryToString" and "ConvertStringToARTSBinary".
    /// In ARTS POS data, the range 0x0000 to 0x007f is the same as UNICODE.
    /// </notes>
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, RemoteOrderDisplayContract, IDisposable
    {
        #region RemoteOrderDisplay members

        // generate ConsumerID
        string RemoteOrderDisplayContract.GenerateConsumerID()
        {
            // The contract's GenerateConsumerID is implemented explicitly, so it is reachable only
            // through the RemoteOrderDisplay contract type; this line forwards to the shared
            // ServiceProviderBehavior base so every device service hands out identifiers the same
            // way. Calling GenerateConsumerID without the base qualifier would not reach the
            // explicit member, but any identifier rules belong in the base class, not here.
            return base.GenerateConsumerID();
        }

        #endregion RemoteOrderDisplay members

    }

}
