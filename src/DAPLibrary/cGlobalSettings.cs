namespace DAPLibrary
{
    /// <summary>
    /// The library code names the program's settings hub as DAPLibrary.cGlobalSettings (and
    /// unqualified inside namespace DAPLibrary); all its members are the inherited statics.
    /// </summary>
    public class cGlobalSettings : DiskAnalyzerPro.cGlobalSettings
    {
    }
}
