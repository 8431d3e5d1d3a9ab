// Stand-in for the host program's robotManager API: only the members that the product calls, plus
// the host's own registration of the loaded product.
using System;
using System.Windows.Forms;

namespace robotManager.Helpful
{
    public static class Logging
    {
        public static string Status { get; set; }

        public static void Write(string text)
        {
            Console.WriteLine(text);
        }

        public static void WriteError(string text)
        {
            Console.Error.WriteLine(text);
        }
    }

    public static class Translate
    {
        // The stand-in speaks English: the text comes back as given.
        public static string Get(string text)
        {
            return text;
        }
    }

    public static class Others
    {
        public static void DoEvents()
        {
            Application.DoEvents();
        }
    }
}

namespace robotManager.Products
{
    public interface IProduct
    {
        void Initialize();
        void Dispose();
        void Start();
        void Stop();
        System.Windows.Controls.UserControl Settings { get; }
        bool IsStarted { get; }
    }

    public static class Products
    {
        private static IProduct _product;

        // The host registers the product that it loaded.
        public static void LoadProduct(IProduct product)
        {
            _product = product;
        }

        public static bool IsStarted
        {
            get { return _product != null && _product.IsStarted; }
        }

        public static void ProductStop()
        {
            if (_product != null)
            {
                _product.Stop();
            }
        }
    }
}

namespace System.Windows.Controls
{
    // Empty stand-in for WPF's UserControl: WPF is not on Mono.
    public class UserControl
    {
    }
}
