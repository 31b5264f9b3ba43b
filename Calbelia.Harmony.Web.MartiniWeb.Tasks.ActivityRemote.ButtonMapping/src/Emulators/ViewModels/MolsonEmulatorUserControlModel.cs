/*
 * View model for a remote emulator control. On construction it subscribes to button-list messages,
 * builds the remote image path from global state, sets tooltip visibility from a product
 * capability and picks a control height by the active remote type. The button list arrives later
 * through UIButtonsPopulated, which replaces UIButtons. SelectedUIButton moves the Selected
 * emulator state from the old button to the new one, and OnButtonLeave puts a button back into the
 * state that matches the selection. Each property setter raises change notification so bound views
 * update.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using System;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators.ViewModels
{
    public class MolsonEmulatorUserControlModel : BaseModel
    {
        private string m_RemoteImagePath;
        private bool m_ToolTipVisibility;
        private int m_ControlHeight;

        public MolsonEmulatorUserControlModel()
        {
            // The constructor never sets UIButtons, so the list stays null until a message with a
            // non-null list reaches this handler.
            Messenger.Subscribe<UIButtonsPopulatedMessage>(this.UIButtonsPopulated);
            this.SetRemoteImagePath();
            this.SetToolTipVisibility();
            // The checks run in order and the first match wins. For example, a Molson remote that
            // is not a Harmony 800 gets 760, and a remote matching none of the checks gets 610.
            if (GlobalState.IsActiveRemoteHarmony800())
            {
                ControlHeight = 667;
            }
            else if (GlobalState.IsActiveRemoteMolson())
            {
                ControlHeight = 760;
            }
            else if (GlobalState. IsActiveRemoteHarmonyOne())
            {
                ControlHeight = 730;
            }
            else if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                ControlHeight = 700;
            }
            else
            {
                ControlHeight = 610;
            }
        }

        public string RemoteImagePath
        {
            get
            {
                return m_RemoteImagePath;
            }
            set
            {
                m_RemoteImagePath = value;
                RaisePropertyChanged("RemoteImagePath");
            }
        }

        public bool ToolTipVisibility
        {
            get
            {
                return m_ToolTipVisibility;
            }
            set
            {
                m_ToolTipVisibility = value;
                RaisePropertyChanged(nameof(ToolTipVisibility));
            }
        }

        public int ControlHeight
        {
            get
            {
                return m_ControlHeight;
            }
            set
            {
                m_ControlHeight = value;
                RaisePropertyChanged(nameof(ControlHeight));
            }
        }

        private ObservableCollection<UIButton> m_UIButtons;
        public ObservableCollection<UIButton> UIButtons
        {
            get { return m_UIButtons; }
            // Assigning the same collection reference again is skipped, so re-sending one list
            // raises no notification.
            protected set
            {
                if (!ReferenceEquals(m_UIButtons, value))
                {
                    m_UIButtons = value;
                    RaisePropertyChanged(nameof(UIButtons));
                }
            }
        }

        private UIButton m_SelectedUIButton;
        public UIButton SelectedUIButton
        {
            get { return m_SelectedUIButton; }
            set
            {
                // Reassigning the current button does nothing, so its state is not reset.
                if (!ReferenceEquals(m_SelectedUIButton, value))
                {
                    // The old button reverts before the new one is marked, so this setter leaves
                    // at most one button Selected.
                    if (m_SelectedUIButton != null)
                    {
                        m_SelectedUIButton.SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
                    }
                    m_SelectedUIButton = value;

                    if (value != null)
                    {
                        m_SelectedUIButton.SetButtonEmulatorState(EmulatorButtonStates.Selected);
                    }

                    RaisePropertyChanged(nameof(SelectedUIButton));
                }
            }
        }

        private void SetToolTipVisibility()
        {
            // The tooltip is shown only when the current product lacks the emulator UI capability.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MolsonEmulatorUICapable, false))
            {
                ToolTipVisibility = false;
            }
            else
            {
                ToolTipVisibility = true;
            }
        }

        public void UIButtonsPopulated(UIButtonsPopulatedMessage message)
        {
            // A message with a null list is ignored and the previous collection is kept.
            if (message.UIButons != null)
                this.UIButtons = message.UIButons;
        }

        protected void SetRemoteImagePath()
        {
            // The asset base and the formatted file name are joined by plain concatenation, so any
            // separator must come from the configured value or the format.
            string assetsUrl = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");

            RemoteImagePath = assetsUrl + Resources.MolsonEmulatorUserControl.RemoteImageFileNameFormat(GlobalState.CurrentRemoteProduct.HarmonyModelName +
                GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
        }

        public void SetButtonEmulatorState(UIButton uiButton, EmulatorButtonStates emulatorButtonStates)
        {
            // A null button is silently ignored.
            if (uiButton != null)
                uiButton.SetButtonEmulatorState(emulatorButtonStates);
        }

        public void OnButtonLeave(UIButton uiButton)
        {
            // Equals is called on uiButton, so it must not be null. The selected button keeps the
            // Selected state and any other button returns to NormalOrMapped.
            if (uiButton.Equals(this.SelectedUIButton))
            {
                this.SetButtonEmulatorState(uiButton, EmulatorButtonStates.Selected);
            }
            else
            {
                this.SetButtonEmulatorState(uiButton, EmulatorButtonStates.NormalOrMapped);
            }
        }
    }
}
