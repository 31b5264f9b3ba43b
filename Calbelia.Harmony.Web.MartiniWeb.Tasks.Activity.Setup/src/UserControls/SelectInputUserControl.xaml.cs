using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Activity;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    /// <summary>
    /// The control will allow the user to select which input activates the activity being
    /// created. It will display a list of all the inputs on the current device. The selected
    /// input will be represented by a radio button.
    /// </summary>
    public partial class SelectInputUserControl : GuidedContentUserControl
    {
        #region Data members
        private SelectInputUserControlModel userControlModel;
        #endregion
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SelectInputUserControl()
        {
            InitializeComponent();
            // ViewModel must already be a SelectInputUserControlModel when InitializeComponent
            // returns. Otherwise the cached reference is null and the subscription on the next
            // line throws.
            userControlModel = ViewModel as SelectInputUserControlModel;
            (ViewModel as SelectInputUserControlModel).InputNotSupported += SelectInputUserControl_InputNotSupported;
        }

        void SelectInputUserControl_InputNotSupported(object sender, EventArgs e)
        {
            // Raised by the view model when an input is not supported. This only opens the popup;
            // the wizard advances when the popup is closed.
            this.InputNotSupportedPopupControl.OpenDialog();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.InputNotSupportedPopupControl.CloseDialog();
            // Closing the popup also advances the wizard with the "Next" exit state. The
            // ActivityInputAnimeShown flag is then set in global state.
            userControlModel.RaiseOperationComplete(new EventArgs<string>("Next"));
            GlobalState.SetValue<bool>("/martiniWeb/account/ActivityInputAnimeShown", true);
        }
    }
}
