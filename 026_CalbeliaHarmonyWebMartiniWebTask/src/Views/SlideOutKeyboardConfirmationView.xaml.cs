using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Web.Library.WFM.Silverlight.Controllers;
using Web.Library.WFM.Silverlight.Views;
using Web.Library.WFM.Silverlight.Models;
using Web.Library.WFM.Silverlight.Presenters;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Models.V1.Commands.Account;
using Calbelia.Harmony.Web.MartiniWeb.Common.ApiManagers;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Controllers;
using NJson = Newtonsoft.Json;
using HApiM = Calbelia.Harmony.Web.MartiniWeb.Common.ApiManagers.HarmonyApiManager;
using HApiMBtn = Calbelia.Harmony.Web.MartiniWeb.Common.ApiManagers.HarmonyApiManager.ButtonMapping;
using Calbelia.Harmony.Web.Web.Library.WFM.Silverlight.Views;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    public partial class SlideOutKeyboardConfirmationView : View
    {
        /// <summary>
        /// The code-behind adds nothing beyond building the view from its markup. Unlike the other
        /// views, it defines no Next or Cancel handlers.
        /// </summary>
        public SlideOutKeyboardConfirmationView()
        {
            // This must run before any element named in the markup is used.
            InitializeComponent();
        }
    }
}
