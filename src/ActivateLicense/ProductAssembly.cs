namespace Dart.ActivateLicense
{
    internal class ProductAssembly
    {
        // The prefixes that the product's keys and its plug-in keys begin with.
        public string BaseLicenseKey { get; set; }
        public string BasePluginLicenseKey { get; set; }
    }
}
