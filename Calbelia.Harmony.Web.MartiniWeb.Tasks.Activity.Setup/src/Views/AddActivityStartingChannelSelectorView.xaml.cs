namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;


    /// <summary>
    /// Implements the AddActivityStartingChannelSelectorView view
    /// </summary>
    public partial class AddActivityStartingChannelSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddActivityStartingChannelSelectorView"/> class.
        /// </summary>
        public AddActivityStartingChannelSelectorView()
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
            // Gives the page view model access to the starting channel control's view model. With
            // no page view model at construction, the handoff is skipped and not retried here.
            if (this.ViewModel != null)
            {
                (this.ViewModel as AddActivityStartingChannelSelectorViewModel).AddActivityStartingChannelSelectorUserControlModel = (this.AddActivityStartingChannelSelectorControl as StatefulUserControl).ViewModel as UserControls.ViewModels.AddActivityStartingChannelSelectorUserControlModel;
                this.GuidedControl.OperationComplete += (this.ViewModel as AddActivityStartingChannelSelectorViewModel).GuidedControl_OperationComplete;
            }
        }
    }
}
