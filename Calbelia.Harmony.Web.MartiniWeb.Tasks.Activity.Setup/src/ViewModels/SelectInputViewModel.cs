/*
 * Backs the select-input page: it builds the URI of its illustration and chooses header and cancel
 * text for a saved or new activity from the ActivityStore in task state. It also wraps an embedded
 * guided-flow view model and relays that model's NextButtonState changes, so bindings on this page
 * update when the inner control's Next state changes.
 */
using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_SelectInputView;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class SelectInputViewModel : ViewModel
    {
        #region Members

        private ActivityStore m_ActivityStore;
        private Uri m_ImageSource;
        private string m_HeaderText;
        private string m_CancelConfirmationSubTitle1;
        private IGuidableViewModel m_SelectInputUserControlModel;

        protected override void Activating()
        {
            // Reads the store saved by the activity type selector; SetText needs it to be present.
            m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            SetText();
        }

        public SelectInputViewModel()
        {
            // Joins the global image asset path and the file name, adding a slash when missing,
            // e.g. assets gives assets/Inputs.jpg and assets/ stays as is.
            var imageAssetPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");

            if (!imageAssetPath.EndsWith("/"))
            {
                imageAssetPath += "/";
            }

            ImageSource = new Uri(imageAssetPath + "Inputs.jpg", UriKind.RelativeOrAbsolute);
        }

        public Uri ImageSource
        {
            get
            {
                return m_ImageSource;
            }
            set
            {
                if (m_ImageSource != value)
                {
                    m_ImageSource = value;
                    RaisePropertyChanged("ImageSource");
                }
            }
        }

        private void SetText()
        {
            // Unlike the inputs introduction page, a saved activity uses this page's own first
            // subtitle rather than the settings-confirmation one.
            if (m_ActivityStore.IsSavedActivity)
            {
                HeaderText = Res.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Res.CancelConfirmationSubTitle1;
            }
            else
            {
                HeaderText = Res.HeaderText;
                CancelConfirmationSubTitle1 = Res.CancelConfirmationSubTitle1 + " " + Res.CancelConfirmationSubTitle2;
            }
        }

        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }
       
        public IGuidableViewModel SelectInputUserControlModel
        {
            get
            {
                return m_SelectInputUserControlModel;
            }
            set
            {
                if (m_SelectInputUserControlModel != value)
                {
                    // Detaches from the previous model before attaching to the new one, so a
                    // replaced model no longer raises notifications here.
                    if (m_SelectInputUserControlModel != null)
                    {
                        m_SelectInputUserControlModel.PropertyChanged -= SelectInputUserControl_PropertyChanged;
                    }
                    m_SelectInputUserControlModel = value;
                    // The new value must be non-null, because the handler is attached without a
                    // check.
                    m_SelectInputUserControlModel.PropertyChanged += SelectInputUserControl_PropertyChanged;
                }
            }
        }
        
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                // Forwards the inner model's state, so SelectInputUserControlModel must be
                // assigned before this is read.
                return SelectInputUserControlModel.NextButtonState;
            }
        }

        void SelectInputUserControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only NextButtonState changes are re-raised; other property changes on the inner
            // model are ignored.
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }

       
        #endregion
    }
}
