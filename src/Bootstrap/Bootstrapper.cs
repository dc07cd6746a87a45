namespace Bootstrap
{
    internal static class Bootstrapper
    {
        // Stood for an obfuscator/loader start-up hook; this program has nothing to bootstrap.
        internal static void bxj9qlFzrl2Gk()
        {
        }
    }
}
