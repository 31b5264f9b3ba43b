/*
 * Application object whose constructor loads the markup declared for it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup
{
    public partial class App : Application
    {
        public App()
        {
            // Without this call, settings and resources declared in App.xaml are not applied.
            this.InitializeComponent();
        }
    }
}
