namespace StringTable
{
    /// <summary>
    /// The program's pool of hidden strings. Each text is read by its id; the four entry points
    /// are the same lookup under different names. The texts are not part of this source: every
    /// id comes back as the stable token "S" + id, which the resources and settings use as the
    /// name of the entry it stands for.
    /// </summary>
    public static class StringLookup
    {
        public static string Get(int id)
        {
            return "S" + id;
        }

        public static string GetString(int id)
        {
            return Get(id);
        }

        /// <summary>
        /// The same lookup under the name the licence helper (cArmadilloHelper) calls; that code
        /// stays as it was given.
        /// </summary>
        public static string eyvMzXMTDW(int id)
        {
            return Get(id);
        }

        public static string DecryptString(int id)
        {
            return Get(id);
        }
    }
}
