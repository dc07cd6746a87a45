/*
 * Sets one font for a cMultiResButton's normal, hover and down states and its base Font in a
 * single call.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public static class ExtMethods
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetThreeStateButtonFonts(this cMultiResButton btn, Font fnt)
        {
            btn.Font = btn.NormalFont = btn.HoverFont = btn.DownFont = fnt;
        }
    }
}
