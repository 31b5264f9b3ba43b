/*
 * A guided view exposes a view model that callers can get or replace.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    public interface IGuidableView
    {
        ViewModel ViewModel
        {
            get;
            set;
        }
    }
}
