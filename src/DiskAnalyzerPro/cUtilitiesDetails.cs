/*
 * Holds the details of one product entry as a set of independent get/set properties over private
 * backing fields, with no validation, computation or behaviour of its own. A new instance starts
 * with every string empty, the image null, the two short values at zero and the flag false.
 * Callers fill the values through the setters in any order and read them back unchanged. Nothing
 * ties one property to another, so keeping the values consistent is up to the caller.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
namespace DiskAnalyzerPro
{
    public class cUtilitiesDetails
    {
        #region Declarations
        /// <summary>
        /// Every string field starts as string.Empty, so a freshly built instance never returns
        /// null text; the setters store whatever is passed, null included, so that guarantee only
        /// holds until a caller assigns null.
        /// </summary>
        private string strProductName = string.Empty;
        private string strProductTitle = string.Empty;
        private string strButtonText = string.Empty;
        /// <summary>
        /// Starts null, so any code that draws or measures the image must check for null first; the
        /// setter keeps the reference it is given and this class never disposes it.
        /// </summary>
        private Image imgProductImage = null;
        /// <summary>
        /// False until a caller sets it; this class never checks the file system or anything else
        /// to decide its value.
        /// </summary>
        private bool bIsInstalled = false;
        private string strCompletePath = string.Empty;
        private string strDownloadURL = string.Empty;
        /// <summary>
        /// Both short fields start at zero and hold 16-bit values, so a caller assigning from an
        /// int variable needs an explicit cast, and values must fit in the range -32768 to 32767.
        /// </summary>
        private short shKey = 0;
        private string strKeyFeaturestr1 = string.Empty;
        private string strKeyFeaturestr2 = string.Empty;
        private string strKeyFeaturestr3 = string.Empty;
        /// <summary>
        /// Kept as a plain string; no decoding happens here, so it stays separate from ProductImage
        /// unless the caller converts one into the other.
        /// </summary>
        private string strBase64String = string.Empty;
        private string strImageURL = string.Empty;
        private string strEULA = string.Empty;
        private string strPrivacyPolicy = string.Empty;
        private short shPriority = 0;
        private string strProductkey = string.Empty;
        private string strProductFolder = string.Empty;
        private string strProductexe = string.Empty;
        private string strProductkeyVal = string.Empty;
        private string strscanparams = string.Empty;
        #endregion
        #region Properties
        public string ProductName
        {
            // NoInlining on each accessor keeps the JIT from folding the getter or setter into its
            // caller, so every read and write stays a real method call, as it does for every
            // accessor in this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductName = value; }
        }
        public string ProductTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductTitle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductTitle = value; }
        }
        public string ButtonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strButtonText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strButtonText = value; }
        }
        /// <summary>
        /// The getter hands back the same Image reference the setter stored, so disposing it
        /// through one holder affects every user of that reference.
        /// </summary>
        public Image ProductImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return imgProductImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { imgProductImage = value; }
        }
        /// <summary>
        /// A plain stored flag: setting it changes nothing else in the object.
        /// </summary>
        public bool IsInstalled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bIsInstalled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bIsInstalled = value; }
        }
        public string CompletePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strCompletePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strCompletePath = value; }
        }
        public string DownloadURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strDownloadURL; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strDownloadURL = value; }
        }
        /// <summary>
        /// Returns the stored short unchanged; zero is both the default and a valid value, so the
        /// getter alone cannot show whether it was ever set.
        /// </summary>
        public short Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return shKey; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { shKey = value; }
        }
        public string KeyFeaturestr1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strKeyFeaturestr1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strKeyFeaturestr1 = value; }
        }
        public string KeyFeaturestr2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strKeyFeaturestr2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strKeyFeaturestr2 = value; }
        }
        public string KeyFeaturestr3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strKeyFeaturestr3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strKeyFeaturestr3 = value; }
        }
        public string Base64String
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strBase64String; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strBase64String = value; }
        }
        public string ImageURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strImageURL; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strImageURL = value; }
        }
        public string EULA
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strEULA; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strEULA = value; }
        }
        public string PrivacyPolicy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strPrivacyPolicy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strPrivacyPolicy = value; }
        }
        /// <summary>
        /// Same 16-bit storage and zero default as Key; no ordering or range is enforced here.
        /// </summary>
        public short Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return shPriority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { shPriority = value; }
        }
        public string Productkey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductkey; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductkey = value; }
        }
        public string ProductFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductFolder = value; }
        }
        public string Productexe
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductexe; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductexe = value; }
        }
        /// <summary>
        /// Independent of Productkey; setting one does not change the other.
        /// </summary>
        public string ProductkeyVal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strProductkeyVal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strProductkeyVal = value; }
        }
        /// <summary>
        /// Returned exactly as stored; no splitting or parsing of its contents happens in this
        /// class.
        /// </summary>
        public string Scanparams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strscanparams; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strscanparams = value; }
        }
        #endregion
        #region Constructors
        /// <summary> 
        /// Class constructor 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cUtilitiesDetails()
        {
        }
        #endregion
    }
}
