/*
 * Shows a popup when the remote is locked or banished, driven by a shared view model. The
 * constructor fetches the view model from the service locator and hands it OpenPopup and
 * ClosePopup as callbacks, which the view model calls on remote events. IsPopupOpen tracks the
 * dialog state and tells listeners through OnPopupStatusChanged.
 */
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteWarningPopup.ViewModels;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteWarningPopup
{
    public partial class RemoteWarningPopup : StatefulUserControl
    {
        private bool m_IsPopuOpen;

        public event EventHandler OnPopupStatusChanged;

        /// <summary>
        /// The setter is private and raises OnPopupStatusChanged, with null event args, only when
        /// the value actually changes; repeated opens or closes stay silent.
        /// </summary>
        public bool IsPopupOpen
        {
            get { return m_IsPopuOpen; }
            private set
            {
                if (value != m_IsPopuOpen)
                {
                    m_IsPopuOpen = value;
                    if (OnPopupStatusChanged != null)
                        OnPopupStatusChanged(this, null);
                }
            }
        }
        
        public RemoteWarningPopup()
        {
            InitializeComponent();
            RemoteWarningPopupViewModel viewModel = ServiceLocator.GetInstance().Get<RemoteWarningPopupViewModel>();
            // If the locator returns no view model, the callbacks are never wired and the popup
            // cannot open.
            if (viewModel != null)
            {
                ViewModel = viewModel;
                viewModel.OpenPopup = OpenPopup;
                viewModel.ClosePopup = ClosePopup;
            }
        }

       
        private void ClosePopup()
        {
            // The flag is cleared before the visibility check, so listeners hear of the close even
            // when the dialog is not on screen.
            IsPopupOpen = false;
            if (WarningPopup != null && WarningPopup.Visibility == Visibility.Visible)
                WarningPopup.CloseDialog();
        }

        private void OpenPopup(bool isRemoteLocked)
        {
            // When the parent view is not activated the request is dropped and IsPopupOpen keeps
            // its value.
            if (!IsParentViewActivated)
                return;

            //We have to show the actual reason why the remote is unresponsive to 
            //CIO or the end user based on some state.
            WarningTitle.Text = isRemoteLocked ? Library_UsersControls_RemoteWarningPopup.RemoteLockedText
                                                : Library_UsersControls_RemoteWarningPopup.RemoteBanishedText;

            if (WarningPopup != null)
            {
                // The flag is set, and listeners told, before the busy indicator is hidden and the
                // dialog opens.
                IsPopupOpen = true;
                UIStateHelper.HideBusy();
                WarningPopup.OpenDialog();
            }
        }
    }
}
