// Stand-in for Apitron PDF Kit, backed by PDFsharp.
// KitLicense.SetLicense is the library's own key call: this stand-in accepts any key and checks
// nothing.
namespace Apitron.Licensing
{
    public static class KitLicense
    {
        public static void SetLicense(string licenseKey)
        {
        }
    }
}
