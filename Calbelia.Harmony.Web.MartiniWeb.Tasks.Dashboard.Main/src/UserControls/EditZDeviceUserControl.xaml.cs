/*
 * Wraps a popup dialog whose state lives in an EditZDeviceUserControlModel. OpenDialog subscribes
 * to the popup's Closed event and sets OpenPopup to show the popup. When the popup closes, the
 * handler unsubscribes itself and re-raises the close through this control's own Closed field. The
 * OK and Cancel buttons only forward to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class EditZDeviceUserControl : StatefulUserControl
    {
        public EventHandler Closed;
        public EditZDeviceUserControl()
        {
            InitializeComponent();
        }

        public void OpenDialog()
        {
            // A subscription is added on every open and removed by the close handler. This keeps
            // one handler per open/close cycle instead of one more per call.
            this.EditZDevicePopupControl.Closed += new EventHandler(popupControl_Closed);
            this.ViewModelObject.OpenPopup = true;
        }

        private void popupControl_Closed(object sender, EventArgs e)
        {
            if (this.EditZDevicePopupControl != null)
            {
                // Removing with a new EventHandler instance works because delegate equality
                // compares the target and the method.
                this.EditZDevicePopupControl.Closed -= new EventHandler(popupControl_Closed);
            }

            if (this.Closed != null)
            {
                this.Closed(this, e);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleCancelClick();
        }

        private void OkEditButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleOkClick();
        }

        public EditZDeviceUserControlModel ViewModelObject
        {
            // Returns null when the base ViewModel is not an EditZDeviceUserControlModel, so the
            // callers above would then throw.
            get { return this.ViewModel as EditZDeviceUserControlModel; }
        }
    }
}
