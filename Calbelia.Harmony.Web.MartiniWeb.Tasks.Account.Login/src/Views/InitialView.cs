/*
 * Presents a Silverlight screen whose layout comes from a XAML resource loaded at construction.
 * The constructor loads that layout, attaches a load handler and calls the library's mouse-wheel
 * setup. Each activation also asks the attached InitialViewModel to initialize.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    
    
    public class InitialView : View {
        
        /// <summary>
        /// Stays null until InitializeComponent looks up the element named "LayoutRoot" in the
        /// loaded XAML.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;
        
        /// <summary>
        /// Set before loading so a second InitializeComponent call returns early instead of
        /// reloading the XAML.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitialView Constructor
        /// </summary>
        public InitialView() {
            this.InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(this.View_Loaded);

            Library.Common.MouseWheel.Enable();
           
        }

        public override void Activate(bool activate)
        {
            // The base handles activation before the view model is initialized, for both true and
            // false.
            base.Activate(activate);
            // Initialize runs on every activation, not once per construction, so it repeats each
            // time the screen is shown; deactivation only reaches the base.
            if (activate)
            {
                ((ViewModels.InitialViewModel)this.ViewModel).Initialize();
            }
        }
       
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
       
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Web.MartiniWeb.Tasks.Account.Login;component/Views/InitialView.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
        }
    }
}

#pragma warning restore 1591
