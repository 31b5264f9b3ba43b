/*
 * Code-behind for the ready-to-sync HarmonyLink screen, which only loads its XAML-defined layout
 * and adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteReadyToSyncHarmonyLinkView : View
    {
        public RemoteReadyToSyncHarmonyLinkView()
        {
            InitializeComponent();
        }
    }
}
