/*
 * Wraps a remote-emulator shape in a styled Button and drives the button's visual states from
 * mouse input and from its mapping. Pointer events go through SetButtonEmulatorState, which
 * resolves NormalOrMapped into Normal or Mapped from ButtonMap and ButtonHCAction. GoToState then
 * applies a "Command_" state name and records it in CurrentState, so the Loaded handler can
 * reapply it. A press stores this button's DisplayText in SelectedUIButton, and a release
 * publishes a UIButtonMapMessage carrying the map and this button. A CheckButtonHighlightMessage
 * clears the stored text, which decides on touch-lite products whether leaving a button keeps its
 * hover look.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    public partial class UIButton : INotifyPropertyChanged
    {
        public UIButton(Shape path)
        {
            Messenger.Unsubscribe<CheckButtonHighlightMessage>(HandleCheckButtonHighlight);
            Messenger.Subscribe<CheckButtonHighlightMessage>(HandleCheckButtonHighlight);

            // The shape becomes the button's content, so its outline is what the user sees and
            // clicks. ButtonStyle must hold every Command_ visual state used below.
            Button = SilverlightControlFactory.CreateControl<Button>();
            Button.Style = ButtonStyle;
            Button.Content = path;
            Button.ClickMode = ClickMode.Press;
            Button.Loaded += m_Button_Loaded;
            Path = path;

            // A null fill leaves the shape's interior out of hit testing, so only its outline
            // would get mouse events. A transparent brush makes the whole area respond without
            // changing its look.
            if (Path.Fill == null)
            {
                Path.Fill = new SolidColorBrush(Colors.Transparent);
            }
            Button.MouseLeftButtonDown += Button_MouseLeftButtonDown;
            Button.MouseLeftButtonUp += Button_MouseLeftButtonUp;
            Button.MouseEnter += Button_MouseEnter;
            Button.MouseLeave += Button_MouseLeave;
        }

        private void Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the mouse drops the pressed look back to Normal or Mapped, then tells
            // subscribers which mapping this button carries.
            SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
            Messenger.Publish<UIButtonMapMessage>(new UIButtonMapMessage { UIButtonMap = ButtonMap, uiButton = this });
        }

        private void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIButton selectedUIButton = new UIButton();
            // Recording the pressed button's text lets Button_MouseLeave keep this button
            // highlighted on touch-lite products until a CheckButtonHighlightMessage clears it.
            SelectedUIButton.DisplayText = DisplayText;
            SetButtonEmulatorState(EmulatorButtonStates.MouseEnter);
        }

        /// <summary>
        /// Leaves Button and Path null, so PathCanvasTop, PathCanvasLeft and the state methods need
        /// an instance built with the Shape constructor.
        /// </summary>
        public UIButton()
        {
        }
        public void HandleCheckButtonHighlight(CheckButtonHighlightMessage obj)
        {
            // Clearing the stored text ends the press highlight, so the next mouse leave on any
            // button falls back to Normal or Mapped.
            SelectedUIButton.DisplayText = null;
        }

        public Button Button { get; set; }
        public string CurrentState { get; set; }
        public string DisplayText { get; set; }
        protected Shape Path
        {
            get { return m_Path; }
            private set
            {
                m_Path = value;
                RaisePropertyChanged("Path");
            }
        }

        public AbstractRemoteButton ButtonMap
        {
            get { return m_ButtonMap; }
            set
            {
                m_ButtonMap = value;
                RaisePropertyChanged("ButtonMap");
            }
        }

        public bool IsDroppable
        {
            get { return m_IsDroppable; }
            set
            {
                m_IsDroppable = value;
                RaisePropertyChanged("IsDroppable");
            }
        }

        public string PathKey
        {
            get { return m_PathKey; }
            set
            {
                m_PathKey = value;
                RaisePropertyChanged("PathKey");
            }
        }

        public AbstractButtonAction ButtonHCAction
        {
            get { return m_ButtonHCAction; }
            set
            {
                m_ButtonHCAction = value;
                RaisePropertyChanged("ButtonHCAction");
            }
        }

        /// <summary>
        /// Reads the Canvas.Top attached value set on the shape, so it gives the shape's position
        /// in its canvas rather than the button's.
        /// </summary>
        public double PathCanvasTop
        {
            get { return (double)Path.GetValue(Canvas.TopProperty); }
        }

        public double PathCanvasLeft
        {
            get { return (double)Path.GetValue(Canvas.LeftProperty); }
        }

        public Style ButtonStyle
        {
            get { return (Style)Application.Current.Resources["Martini_ButtonMapping_RemoteEmulator_Button_Style"]; }
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.HarmonyControlTouchLiteSupport))
            {
                // Example: pressing "Menu" stores "Menu". Leaving Menu then skips the reset and
                // keeps the hover look, while leaving any other button resets it. When the stored
                // text is null or empty, every leave resets.
                if (string.IsNullOrEmpty(SelectedUIButton.DisplayText) || SelectedUIButton.DisplayText != DisplayText)
                    SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
            }
            else
            {
                SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
            }
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            SetButtonEmulatorState(EmulatorButtonStates.MouseEnter);
        }

        private void m_Button_Loaded(object sender, RoutedEventArgs e)
        {
            // A state requested before the template loaded is replayed here, so it takes effect
            // once the visual tree exists.
            if (CurrentState != null)
            {
                GoToState(CurrentState);
            }
        }

        public void GoToState(string state)
        {
            // With dynamic system button mapping, the three activity keys keep whatever visual
            // state they already have. The early return also skips CurrentState, so Loaded never
            // replays a later request for them.
            if (GlobalState.Product.HasCapability(SupportedCapability.DynamicSystemButtonMapping))
            {
                if (string.Compare(PathKey, "MusicActivity") == 0
                    || string.Compare(PathKey, "MovieActivity") == 0
                    || string.Compare(PathKey, "TVActivity") == 0)
                    return;
            }
            CurrentState = state;
            VisualStateManager.GoToState(Button, state, false);

        }

        /// <summary>
        /// Only NormalOrMapped is resolved here. Any other value, such as MouseEnter, passes
        /// through unchanged and becomes "Command_MouseEnter".
        /// </summary>
        public void SetButtonEmulatorState(EmulatorButtonStates emulatorButtonStates)
        {

            if (emulatorButtonStates == EmulatorButtonStates.NormalOrMapped)
            {
                // Starts from Normal and upgrades to Mapped if the tap action, the long-press
                // action or the hard-control action is set. Example: a ButtonSequenceAction with
                // SequenceId 0, no long-press action and a null ButtonHCAction stays Normal and
                // yields "Command_Normal".
                emulatorButtonStates = EmulatorButtonStates.Normal;

                //Button Click-tap
                if (ButtonMap != null && ButtonMap.ButtonAction != null)
                {
                    // An action counts as set only when its target is filled in: a device id for a
                    // command, an activity id for an activity, or a nonzero sequence id for a
                    // sequence. Other action types leave the state unchanged.
                    if (ButtonMap.ButtonAction is ButtonCommandAction && ((ButtonCommandAction)ButtonMap.ButtonAction).DeviceId != null)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                    else if (ButtonMap.ButtonAction is ButtonActivityAction && ((ButtonActivityAction)ButtonMap.ButtonAction).ActivityId != null)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                    else if (ButtonMap.ButtonAction is ButtonSequenceAction && ((ButtonSequenceAction)ButtonMap.ButtonAction).SequenceId != 0)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                }

                //Button Alternate LongPress
                if (ButtonMap != null && ButtonMap.ButtonLongPressAction != null)
                {
                    if (ButtonMap.ButtonLongPressAction is ButtonCommandAction && ((ButtonCommandAction)ButtonMap.ButtonLongPressAction).DeviceId != null)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                    else if (ButtonMap.ButtonLongPressAction is ButtonActivityAction && ((ButtonActivityAction)ButtonMap.ButtonLongPressAction).ActivityId != null)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                    else if (ButtonMap.ButtonLongPressAction is ButtonSequenceAction && ((ButtonSequenceAction)ButtonMap.ButtonLongPressAction).SequenceId != 0)
                        emulatorButtonStates = EmulatorButtonStates.Mapped;
                }

                //Hard Control
                if (ButtonHCAction != null)
                {
                    emulatorButtonStates = EmulatorButtonStates.Mapped;
                }
            }

            // The enum name is embedded in the state name, so each value that can reach this line
            // needs a matching visual state in the style.
            GoToState(string.Format("Command_{0}", emulatorButtonStates));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private Shape m_Path;
        private AbstractRemoteButton m_ButtonMap;
        private bool m_IsDroppable;
        private string m_PathKey;
        private AbstractButtonAction m_ButtonHCAction;
    }
}
