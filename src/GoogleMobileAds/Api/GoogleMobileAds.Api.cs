namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Banner anchor passed to CreateBannerView. Values are set explicitly, so adding or reordering
    /// members leaves existing numbers unchanged; Top is the default value.
    /// </summary>
    public enum AdPosition
    {
        Top = 0,

        Bottom = 1,

        TopLeft = 2,

        TopRight = 3,

        BottomLeft = 4,

        BottomRight = 5
    }
    /// <summary>
    /// Unknown is 0, the value default(Gender) yields, so an unset gender reads as Unknown.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    /// <summary>
    /// Google purchase resolution type enum.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// No explicit values, so members are numbered 0 to 3 in declaration order. Failure is 0
        /// and therefore the default; inserting a member in the middle renumbers every member after
        /// it.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }

    /// <summary>
    /// Interface for Google Purchase with your own processor.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Record the resolution.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Interface for deferring all in app purchases to a custom processor.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is called to validate an In App Purchase.
        /// The recieved object should be used to imediately validate the data recieved.
        /// If valid the purchase should be recorded with
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Interface for handling In App Purchases with the default processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key as authorized by the developer admin console.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// This method is called after a successful purchase has been made by the user.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This method determines whether this processor handles a particular in app purchase sku
        /// If this method returns true, the purchase will be deferred to your custom processor.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid purchase the specified sku; otherwise, <c>false</c>.</returns>
        /// <param name="sku">sku of the purchase.</param>
        bool IsValidPurchase(string sku);
    }

    /// <summary>
    /// Interface for handling Google In App Purchase Results.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Call this method when you have finished processing the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
