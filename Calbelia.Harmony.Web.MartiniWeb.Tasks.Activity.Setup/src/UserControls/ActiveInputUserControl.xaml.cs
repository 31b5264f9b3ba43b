/*
 * Code-behind for the active-input step. It only loads its XAML layout, and everything else comes
 * from the GuidedContentUserControl base and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    public partial class ActiveInputUserControl : GuidedContentUserControl
    {

        /// <summary>
        /// InitializeComponent must run first so that the XAML-declared elements exist before the
        /// base class or any binding uses them.
        /// </summary>
        public ActiveInputUserControl()            
        {
            InitializeComponent();
        }

    }
}
