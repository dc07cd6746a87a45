/*
 * Keeps compile-time string constants: addresses of help and related-product pages, and a format
 * string for tracking requests.
 */
namespace DiskAnalyzerPro
{
    public class AppConstants
    {
        /// <summary>
        /// Ends with a question mark so query parameters can be appended directly.
        /// </summary>
        public const string CompanyURL = "http://www.product-home.example/index.html?";
        public const string TutorialURL = "http://www.product-home.example/tutorials.html";

        // RightBackup URLs
        public const string RBEula = "http://companion-product.example/PrivacyPolicy#EULA";
        public const string RBPP = "http://companion-product.example/PrivacyPolicy#PrivacyPolicy";
        public const string RBDownload = "http://companion-product.example/";

        // Tracking: format for DAPForm.FireEventTrackingPixelInThread ({0} button type, {1} label).
        public const string UTM_MousePressTrackerURI = "http://127.0.0.1:8765/mousepress?btn={0}&label={1}";
    }
}
