/*
 * View model for the introductory page of a guided activity setup flow. When its state list
 * changes, it sets a global guided flag and fills its bound header, button, info and IsTempleton
 * properties from resources, chosen by whether a remote Harmony350 is active and whether the
 * product has the SpritePlus capability. Next, Previous and Cancel do no work of their own: each
 * raises OperationComplete with its name as the payload, and the subscriber decides what follows.
 * It also resolves a help document path and opens an external portal page in a new browser window.
 */
using System;
using System.Windows.Browser;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    /// <summary>
    /// All three guided buttons report Enabled from constant getters, so the page never blocks
    /// navigation itself.
    /// </summary>
    public class IntroToActivitiesUserControlModel : ViewModel, IGuidableViewModel
    {
        #region Public Methods

        public void Next()
        {
            // The string payload is how the subscriber tells the three actions apart, so these
            // literals must match what the subscriber checks.
            RaiseOperationComplete(new EventArgs<string>("Next"));
        }

        public void Previous()
        {
            RaiseOperationComplete(new EventArgs<string>("Previous"));
        }

        public void Cancel()
        {
            // It is guided mode so Cancel button will not be used.
            RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        /// <summary>
        /// Gets and sets the state of the Next button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                // The state of the Next button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            // The empty setter discards any assigned state, so the getter keeps returning Enabled.
            set { }
        }

        /// <summary>
        /// Gets and sets the state of the Previous button in a guided flow Task
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                // The state of the Previous button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                // The state of the Cancel button is always Enabled in from this class
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public event System.EventHandler<EventArgs<string>> OperationComplete;

        public string QuickTipsHelpDocument
        {
            get 
            {
                // The try makes any exception from the global state checks or from resource
                // resolution fall back to the plain HelpDocument resource instead of propagating
                // to the binding.
                try
                {
                    // When a remote Olive is active, the HelpDocument key is resolved against the
                    // product's supported capabilities. Otherwise the fixed Ravenswood variant is
                    // returned.
                    if (GlobalState.IsActiveRemoteOlive())
                    {
                        return CapabilitiesBasedResourceResolver.ResolveValue(
                            Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.ResourceManager,
                            "HelpDocument", GlobalState.Product.SupportedCapabilities);

                    }
                    else
                    {
                        return Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.HelpDocumentRavenswood;
                    }
                }
                catch
                {
                    return Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.HelpDocument;
                }
            }
        }

        /// <summary>
        /// These backing fields are filled only by StateListChanged and stay null until it first
        /// runs.
        /// </summary>
        string m_ActivityInfo;
        string m_ActivityInfoTextForTempleton;
        string m_TextForNextButton;
        string m_InstructionTitleText;
        bool m_IsTempleton;

        /// <summary>
        /// Ninject fills this through property injection, so it is set only when the instance comes
        /// from the kernel.
        /// </summary>
        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }


        #endregion
        #region Public Commands & Bound Fields

        public string ActivityInfo
        {
            get
            {
                return m_ActivityInfo;
            }
            set
            {
                m_ActivityInfo = value;
                // The property setters here raise PropertyChanged even when the value is
                // unchanged.
                RaisePropertyChanged("ActivityInfo");
            }
        }
        public string ActivityInfoTextForTempleton
        {
            get
            {
                return m_ActivityInfoTextForTempleton;
            }
            set
            {
                m_ActivityInfoTextForTempleton = value;
                RaisePropertyChanged("ActivityInfoTextForTempleton");
            }
        }

        public string TextForNextButton
        {
            get
            {
                return m_TextForNextButton;
            }
            set
            {
                m_TextForNextButton = value;
                RaisePropertyChanged("TextForNextButton");
            }
        }

        public string InstructionTitleText
        {
            get
            {
                return m_InstructionTitleText;
            }
            set
            {
                m_InstructionTitleText = value;
                RaisePropertyChanged("InstructionTitleText");
            }
        }

        public bool IsTempleton
        {
            get
            {
                return m_IsTempleton;
            }
            set
            {
                m_IsTempleton = value;
                RaisePropertyChanged("IsTempleton");
            }
        }

        public void HandleMyHarmonyLink()
        {
            // Navigation is queued through SmartDispatcher.BeginInvoke rather than run inline. The
            // "_blank" target opens the page in a new browser window.
            SmartDispatcher.BeginInvoke(() =>
            {
                Uri webpage = new Uri("http://www.remote-portal.example/");
                HtmlPage.Window.Navigate(webpage, "_blank");
            });
        }
        #endregion
        #region ViewModel members

        /// <summary>
        /// This method gets called from the base class, ViewModel.StateListChanged, after this
        /// class's TaskContext has set a new StateList as its value.
        /// </summary>
        protected override void StateListChanged()
        {
            // Every entry into this page records that the flow is guided, before any text is
            // chosen.
            GlobalState.SetValue<bool>("/martiniWeb/isGuided", true);
            // The header and Next button text depend only on the Harmony350 check. The info text
            // below uses a separate precedence.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                InstructionTitleText = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.TempletonHeader;
                TextForNextButton = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.NextTextTempleton;
            }
            else
            {
                InstructionTitleText = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.InstructionTitle;
                TextForNextButton = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.NextText;
            }
            // SpritePlus wins over Harmony350 for the info text. For example, a SpritePlus product
            // on an active Harmony350 gets the Templeton header, the SpritePlus info and
            // IsTempleton true, while ActivityInfoTextForTempleton keeps whatever value it had
            // before.
            if (GlobalState.Product.HasCapability(SupportedCapability.SpritePlus, false))
            {
                ActivityInfo = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.ActivityInfoForSpritePlus;
            }
            else if (GlobalState.IsActiveRemoteHarmony350())
            {
                ActivityInfo = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.ActivityInfoTextForTempleton;
                // Only this branch sets the second Templeton text, so the other branches never
                // clear it.
                ActivityInfoTextForTempleton = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.ActivityInfo1TextForTempleton;
            }
            else
            {
                ActivityInfo = Resources.Tasks_Activity_Setup_IntroToActivitiesUserControl.ActivityNewText;
            }
            // IsTempleton repeats the same Harmony350 check, so it always agrees with the header
            // choice made above.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                IsTempleton = true;
            }
            else
            {
                IsTempleton = false;

            }
            // The base method is called only after every bound property has been assigned.
            base.StateListChanged();
        }
        #endregion
        #region Private Methods

        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // With no subscriber attached, the null check turns Next, Previous and Cancel into
            // no-ops.
            if (OperationComplete != null)
            {
                OperationComplete(this, e);
            }
        }

        #endregion

    }
}
