// Stand-in for the namespace Xceed.Utils.LicenseChecking of the Xceed Zip library (not available
// here). DAPForm-SetFonts.cs names it only in a using directive; a namespace needs one type to exist.
namespace Xceed.Utils.LicenseChecking
{
    internal static class LicenseCheckingNamespace
    {
    }
}
