/*
 * Builds the image address for an active-input step and passes on the child model's
 * NextButtonState changes as its own. When ActiveInputUserControlModel is replaced, the
 * PropertyChanged subscription moves from the old child to the new one, so NextButtonState
 * notifications always come from whichever child is current.
 */
#region

using System;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class ActiveInputViewModel : ViewModel
    {
        Uri m_ImageSource;
        IGuidableViewModel m_ActiveInputUserControlModel;

        public ActiveInputViewModel()
            : base()
        {
            string imageAssetLocation = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");
            // A slash is added when missing so the resource path joins as a separate segment; for
            // example "/img" and "a.png" give "/img/a.png", not "/imga.png".
            if (!imageAssetLocation.EndsWith("/"))
            {
                imageAssetLocation = imageAssetLocation + "/";
            }
            // RelativeOrAbsolute lets the configured asset location be either a full URL or a
            // relative path.
            ImageSource = new Uri(imageAssetLocation + Tasks_Activity_Setup_ActiveInputView.ImagePath, UriKind.RelativeOrAbsolute);
        }

        #region Properties

        public Uri ImageSource
        {
            get
            {
                return m_ImageSource;
            }
            set
            {
                // Uri's != compares values, so assigning an equal Uri raises no notification.
                if (m_ImageSource != value)
                {
                    m_ImageSource = value;
                    RaisePropertyChanged("ImageSource");
                }
            }
        }

        public IGuidableViewModel ActiveInputUserControlModel
        {
            get { return m_ActiveInputUserControlModel; }
            set
            {
                if (m_ActiveInputUserControlModel != value)
                {
                    // Detaching first stops the old child's later changes from reaching this
                    // model.
                    if (m_ActiveInputUserControlModel != null)
                    {
                        m_ActiveInputUserControlModel.PropertyChanged -= ActiveInputUserControl_PropertyChanged;
                    }

                    m_ActiveInputUserControlModel = value;

                    if (m_ActiveInputUserControlModel != null)
                    {
                        m_ActiveInputUserControlModel.PropertyChanged += ActiveInputUserControl_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Reads straight through to the child, so ActiveInputUserControlModel must be set before
        /// this is read.
        /// </summary>
        public GuidedFlowCommandState NextButtonState { get { return ActiveInputUserControlModel.NextButtonState; } }

        #endregion

        private void ActiveInputUserControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this one property name is forwarded; other changes on the child are ignored.
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }
    }
}
