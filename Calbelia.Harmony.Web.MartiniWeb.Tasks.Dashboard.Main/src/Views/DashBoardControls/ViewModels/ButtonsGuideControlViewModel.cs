/*
 * Keeps the list of active remote pairings for a buttons guide view and reacts when one is picked.
 * When the state list changes, it copies the global pairings, fills in each one's display name and
 * image path, and publishes the list again. Picking a remote either sends a message to switch the
 * buttons control to that remote or sets a popup flag that the ok handler clears.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
    using Calbelia.Harmony.Web.Library.Models;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public class ButtonsGuideControlViewModel : ViewModel
    {
        // relative path to Martini Skin images
        private string _imageSourceFormat = "{0}Images/{1}.png";
        private List<Remote> _activeRemoteSurfaces = new List<Remote>();
        private bool m_IsAddKeyboardAlertPopup;
        public bool IsAddKeyboardAlertPopup
        {
            get { return m_IsAddKeyboardAlertPopup; }
            set
            {
                m_IsAddKeyboardAlertPopup = value;
                RaisePropertyChanged("IsAddKeyboardAlertPopup");
            }
        }

        public List<Remote> ActiveRemoteSurfaces
        {
            get
            {
                return _activeRemoteSurfaces;
            }
            set
            {
                _activeRemoteSurfaces = value;
                RaisePropertyChanged("ActiveRemoteSurfaces");
            }
        }

        /// <summary>
        /// The popup flag is cleared first so a null or new pick never leaves an old alert showing;
        /// a remote whose skin id prints as 101 gets the alert instead of the switch message.
        /// </summary>
        public void HandleRemoteSelected(Remote selectedRemote)
        {
            IsAddKeyboardAlertPopup = false;
            if (selectedRemote != null)
            {
                if (selectedRemote.SkinId.ToString() != "101")
                {
                    Messenger.Publish(new SwitchButtonsControlMessage() { ButtonControlSwitchMode = ButtonControlSwitchMode.RemoteSpecificButtons, SwitchToRemote = selectedRemote });
                }
                else
                {
                    IsAddKeyboardAlertPopup = true;
                }
            }
        }

        public void okAddKeyboardAlertButtonClick()
        {
            IsAddKeyboardAlertPopup = false;
        }

        protected override void StateListChanged()
        {
            // ToList puts the pairings in a new list, so later list changes stay out of
            // GlobalState, while the Remote objects in it are shared and are written to below.
            ActiveRemoteSurfaces = GlobalState.ActiveRemotePairings.ToList();

            foreach (Remote activeRemote in ActiveRemoteSurfaces)
            {
                activeRemote.RemoteDisplayName = ModelNameUtil.PairingDisplayName(activeRemote.SkinId);
                // With asset path "assets/" and skin id 7 the format gives "assets/Images/7.png";
                // the asset path goes in unchanged, so it must end with its own separator.
                activeRemote.RemoteImagePath = string.Format(_imageSourceFormat, GlobalState.GetValue<string>("/martiniWeb/assetPath"), activeRemote.SkinId.ToString());
            }

            // Set again as a new list because the setter above fired before names and image paths
            // were filled in, and the same list raised again is no change to the view's items.
            ActiveRemoteSurfaces = ActiveRemoteSurfaces.ToList();

            base.StateListChanged();
        }
    }
}
