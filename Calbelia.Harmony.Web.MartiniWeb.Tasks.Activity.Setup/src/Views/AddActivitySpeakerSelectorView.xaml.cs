namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;


    /// <summary>
    /// Implements the AddActivitySpeakerSelectorView view
    /// </summary>
    public partial class AddActivitySpeakerSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddActivitySpeakerSelectorView"/> class.
        /// </summary>
        public AddActivitySpeakerSelectorView()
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
            // Hands the speaker user control's view model to the page view model. This is skipped
            // when the page has no view model, and nothing in this class tries again.
            if (this.ViewModel != null)
            {
                (this.ViewModel as AddActivitySpeakerSelectorViewModel).AddActivitySpeakerSelectorUserControlModel = (this.AddActivitySpeakerSelectorControl as StatefulUserControl).ViewModel as UserControls.ViewModels.AddActivitySpeakerSelectorUserControlModel;
                this.GuidedControl.OperationComplete += (this.ViewModel as AddActivitySpeakerSelectorViewModel).GuidedControl_OperationComplete;
            }
        }
    }
}
