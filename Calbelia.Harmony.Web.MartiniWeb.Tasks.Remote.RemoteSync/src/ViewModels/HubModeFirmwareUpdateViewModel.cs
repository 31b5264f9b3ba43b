/*
 * Fills in the completion screen of the hub-mode firmware update. Activated sets the image path
 * and the header, body and button texts from resource strings, and each setter raises a change
 * notification for binding. Done marks the active remote to return to the gallery after sync and
 * then navigates, and Deactivated hides the busy indicator before the base class runs.
 */
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    public class HubModeFirmwareUpdateViewModel : ViewModel
    {
        #region Class Member Declarations

        [Inject]
        public IRemoteCommunicator RemoteCommunicator;

        /// <summary>
        /// These backing fields are written only through their setters during Activated.
        /// </summary>
        private string m_RemoteImagePath;
        private string m_HeaderText;
        private string m_ContentText;
        private string m_NextOrDoneButtonText;

        #endregion

        #region Properties

        public string RemoteImagePath
        {
            get { return m_RemoteImagePath; }
            set
            {
                m_RemoteImagePath = value;
                RaisePropertyChanged("RemoteImagePath");
            }
        }
        
        public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string ContentText
        {
            get { return m_ContentText; }
            set
            {
                m_ContentText = value;
                RaisePropertyChanged("ContentText");
            }
        }

        public string NextOrDoneButtonText
        {
            get { return m_NextOrDoneButtonText; }
            set
            {
                m_NextOrDoneButtonText = value;
                RaisePropertyChanged("NextOrDoneButtonText");
            }
        }

        #endregion

        #region Constructors

        public HubModeFirmwareUpdateViewModel()
        {
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Called when this ViewModel is activated
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            
            // The resource string is a format template. Slot 0 gets the asset path from global
            // state, and slot 1 gets the model name followed by ProImageString of the account's
            // active remote, so GlobalState.Account must be non-null here.
            RemoteImagePath = string.Format(Tasks_Remote_RemoteSync_HubModeFirmwareUpdateView.RemoteImagePath,
                                                GlobalState.GetValue<string>("/martiniWeb/assetPath"),
                                                GlobalState.Product.HarmonyModelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            // The header, content and button all use the completed-update texts, so this screen
            // only ever shows the finished state.
            HeaderText = Tasks_Remote_RemoteSync_HubModeFirmwareUpdateView.FirmwareUpdateCompletedHeaderText;
            ContentText = Tasks_Remote_RemoteSync_HubModeFirmwareUpdateView.FirmwareUpdateCompleteText;
            NextOrDoneButtonText = Tasks_Remote_RemoteSync_HubModeFirmwareUpdateView.DoneButtonText;
        }

        /// <summary>
        /// Called when this ViewModel is deactivated
        /// </summary>
        protected override void Deactivated()
        {
            // The busy indicator is hidden on every exit from this screen, before the base class
            // deactivates.
            UIStateHelper.HideBusy();
            
            base.Deactivated();
        }

        #endregion

        #region Public Methods

        public void DoneButtonAction()
        {
            // This is set to true before navigating. Cancel on the availability screen resets the
            // same flag to false.
            GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
            Navigate("done");
        }

       #endregion
    }
}
