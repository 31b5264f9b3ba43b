namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;


    /// <summary>
    /// Implements the AddActivityDeviceSelectorView view
    /// </summary>
    public partial class AddActivtyDeviceSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddActivtyDeviceSelectorView"/> class.
        /// </summary>
        public AddActivtyDeviceSelectorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup reads the device selector control and the view model, which the view manager has given by now.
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
            // Shares the device user control's view model with the page view model. The handoff is
            // skipped when the page view model is null and is not attempted again here.
            if (this.ViewModel != null)
            {
                (this.ViewModel as AddActivtyDeviceSelectorViewModel).AddActivtyDeviceSelectorUserControlModel = (this.AddActivityDeviceSelectorControl as StatefulUserControl).ViewModel as AddActivtyDeviceSelectorUserControlModel;
                this.GuidedControl.OperationComplete += (this.ViewModel as AddActivtyDeviceSelectorViewModel).GuidedControl_OperationComplete;
            }
        }
    }
}
