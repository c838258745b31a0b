namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Allows intercepting an in-app purchase triggered from an ad.
    ///     The method <see cref="ICustomInAppPurchase.RecordResolution" /> of the
    ///     <see cref="ICustomInAppPurchase" /> instance must be called always in the
    ///     Processing class.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        ///     Called when a custom in app purchase triggered from an ad is received.
        /// </summary>
        /// <param name="purchase">The purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
