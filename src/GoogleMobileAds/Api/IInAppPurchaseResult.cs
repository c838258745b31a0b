namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     An interface encapsulating the result of a purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        ///     Gets the product ID.
        /// </summary>
        /// <value>The product SKU.</value>
        string ProductId { get; }

        /// <summary>
        ///     Finishes the purchase acknowledging it.
        /// </summary>
        void FinishPurchase();
    }
}
