using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    /// <summary>
    /// Add Activity Zone Selector Confirm View implementation class.
    /// </summary>
    public partial class AddActivityZoneSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddActivityZoneSelectorView"/> class.
        /// </summary>
        public AddActivityZoneSelectorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view manager gives the view its view model after the constructor: Setup needs it, and the named
        /// controls, which InitializeComponent creates.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Setup();
        }

        /// <summary>
        /// Binds viewmodel objects to view objects
        /// </summary>
        private void Setup()
        {
            // Passes the zone user control's view model to the page view model. When the page has
            // no view model yet, nothing is wired and this class does not retry.
            if (this.ViewModel != null)
            {
                (this.ViewModel as AddActivityZoneSelectorViewModel).AddActivityZoneSelectorUserControlModel = (this.AddActivityZoneSelectorControl as StatefulUserControl).ViewModel as AddActivityZoneSelectorUserControlModel;
                this.GuidedControl.OperationComplete += (this.ViewModel as AddActivityZoneSelectorViewModel).GuidedControl_OperationComplete;
            }
        }
    }
}
