/*
 * Application class whose constructor loads the resources and settings declared in its XAML
 * markup.
 */
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }
    }
}
