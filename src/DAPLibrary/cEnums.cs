namespace DAPLibrary
{
    /// <summary>
    /// Same enums as DiskAnalyzerPro.cEnums, for the code that names them inside namespace DAPLibrary.
    /// </summary>
    public class cEnums : DiskAnalyzerPro.cEnums
    {
    }
}
