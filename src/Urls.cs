namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The product's web pages. Their real addresses are not known here, so these are placeholders
    /// on a domain reserved for examples.
    /// </summary>
    public static class Urls
    {
        public static string Support
        {
            get { return "https://www.example.com/watermark-remover/support"; }
        }

        public static string Purchase
        {
            get { return "https://www.example.com/watermark-remover/purchase"; }
        }
    }
}
