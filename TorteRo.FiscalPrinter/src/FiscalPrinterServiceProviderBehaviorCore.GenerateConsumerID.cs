/*
 * Exposes the base class's consumer ID generation through the versioned fiscal printer contract,
 * so callers of that interface get the base result unchanged.
 */
using System;
using System.ServiceModel;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.FiscalPrinter.V1_4;

namespace TorteRo.FiscalPrinter
{
    #region Service Provider Behavior

    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
    {
        /// <summary>
        /// As an explicit interface implementation, this runs only when called through a reference
        /// typed as the interface.
        /// </summary>
        string UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter.GenerateConsumerID()
        {
            return base.GenerateConsumerID();
        }
    }
}
#endregion
