namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents the default processor of the in-app purchase events.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        ///     Gets the android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        ///     Processes the completed in app purchase.
        /// </summary>
        /// <param name="result">Result of the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        ///     Determines whether the specified sku is a valid purchase.
        /// </summary>
        /// <returns><c>true</c> if processor supports the specified sku;
        /// otherwise, <c>false</c>.</returns>
        /// <param name="sku">Item sku.</param>
        bool IsValidPurchase(string sku);
    }
}
