/*
 * Application class whose constructor only loads the markup declared in its XAML.
 */
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }
    }
}
