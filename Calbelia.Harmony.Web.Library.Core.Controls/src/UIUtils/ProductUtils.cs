/*
 * Extension method that reports whether a Product has at least one keyboard whose KeyboardLayoutId
 * is 1, 2 or 3.
 */
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UIUtils
{
    public static class ProductUtils
    {
        public static bool HasQwertyKeyboard(this Product product)
        {
            var hasQwertyKeyboard = false;

            if (product != null && product.Keyboards != null)
            {
                try
                {
                    // Example: layout ids {5, 2} give true. A null product, null Keyboards or any
                    // exception during the search leaves the default, false.
                    hasQwertyKeyboard = (product.Keyboards.FirstOrDefault(n => n.KeyboardLayoutId == 1 || n.KeyboardLayoutId == 2 || n.KeyboardLayoutId == 3) != null);
                }
                catch { }
            }

            return hasQwertyKeyboard;
        }
    }
}
