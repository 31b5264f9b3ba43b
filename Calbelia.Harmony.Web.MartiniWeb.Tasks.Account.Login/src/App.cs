/*
 * WPF application class whose constructor loads the App.xaml markup from this assembly's relative
 * component URI.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login
{
    public class App : global::System.Windows.Application
    {
        
        private bool _contentLoaded;
        
        public App()
        {
            this.InitializeComponent();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/Web.MartiniWeb.Tasks.Account.Login;component/App.xaml", global::System.UriKind.Relative));
        }
    }
}

#pragma warning restore 1591
