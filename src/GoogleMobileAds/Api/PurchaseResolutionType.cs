namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     In-app purchase resolution types.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        ///     In-app purchase that started from an ad failed.
        /// </summary>
        Failure,

        /// <summary>
        ///     In-app purchase from an ad succeeded.
        /// </summary>
        Success,

        /// <summary>
        ///     The in-app purchase from an ad did not finish
        ///     due to user cancel.
        /// </summary>
        Cancelled,

        /// <summary>
        ///     In-app purchase type or operation in response
        ///     to in-app purchase from ad wasn't supported.
        /// </summary>
        InvalidProduct
    }
}
