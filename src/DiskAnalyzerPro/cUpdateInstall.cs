/*
 * Holds a cUtils helper created in the constructor and two integer-keyed string-list maps that
 * start null and are not filled here.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Dynamic;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public class cUpdateInstall
    {
        private cUtils oUtils;

        private Dictionary<int, List<string>> imgIndexMapping = null;
        private Dictionary<int, List<string>> ImgUpdateMapping = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public cUpdateInstall()
        {
            oUtils = new cUtils();
        }
    }
}
