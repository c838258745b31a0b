namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     An interface encasing an in-app purchase responsible for the "Developer"
    ///     resolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        ///     Gets the productId.
        /// </summary>
        /// <value>The productId.</value>
        string ProductId { get; }

        /// <summary>
        ///     Records the resolution.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
