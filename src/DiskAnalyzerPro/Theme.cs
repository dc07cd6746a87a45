/*
 * Holds shared font settings, a family name read from the string table and three point sizes,
 * which CreateFont combines into new Font objects.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    internal static class Theme
    {
        public static bool IsEnabled;
        public static string FontFamilyName;
        public static float LargeFontSize;
        public static float BodyFontSize;
        public static float SmallFontSize;

        /// <summary>
        /// Each call returns a new Font, which the caller owns and should dispose.
        /// </summary>
        public static Font CreateFont(float size, FontStyle style)
        {
            return new Font(FontFamilyName, size, style);
        }

        static Theme()
        {
            IsEnabled = false;

            // The static constructor runs before any member is first used, so FontFamilyName is
            // set before CreateFont reads it.
            FontFamilyName = StringTable.StringLookup.GetString(128886);

            LargeFontSize = 21f;
            BodyFontSize = 11f;
            SmallFontSize = 9f;
        }
    }
}
