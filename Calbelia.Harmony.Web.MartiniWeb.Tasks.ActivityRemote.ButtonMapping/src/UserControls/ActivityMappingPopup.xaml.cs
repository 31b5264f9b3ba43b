/*
 * Code-behind for a popup user control that adds no behavior beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using C1.Silverlight;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls
{
    public partial class ActivityMappingPopup : UserControl
    {
        public ActivityMappingPopup()
        {
            // InitializeComponent builds the element tree from the markup, so named elements can
            // be used only after it returns.
            InitializeComponent();   
        }
    }
}
