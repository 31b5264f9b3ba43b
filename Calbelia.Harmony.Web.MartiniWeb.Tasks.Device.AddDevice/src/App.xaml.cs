/*
 * Application subclass whose constructor loads its accompanying markup through
 * InitializeComponent.
 */
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }
    }
}
