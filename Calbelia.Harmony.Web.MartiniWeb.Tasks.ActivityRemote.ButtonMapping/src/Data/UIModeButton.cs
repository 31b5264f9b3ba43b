/*
 * Wraps a shape in the same styled Button used for remote buttons and shows it as an activity-mode
 * button whose look follows the pointer and its mode mapping. Entering shows the MouseEnter state.
 * Leaving resolves to Mapped when ModeMap names an activity and to Normal otherwise. GoToState
 * records each state so the Loaded handler can reapply it. Unlike UIButton, it handles no presses,
 * neither sends nor receives messages, and applies every state it is given.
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

using UserButtonMappingManager = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    public class UIModeButton : INotifyPropertyChanged
    {
        public UIModeButton(Shape path)
        {
            Button = SilverlightControlFactory.CreateControl<Button>();
            Button.Style = ButtonStyle;
            Button.Content = path;
            Button.Loaded += m_Button_Loaded;
            Path = path;

            // Without a fill, the shape's interior would ignore the pointer. A transparent brush
            // keeps the look and makes the whole area hoverable.
            if (Path.Fill == null)
            {
                Path.Fill = new SolidColorBrush(Colors.Transparent);
            }
            Button.MouseEnter += Button_MouseEnter;
            Button.MouseLeave += Button_MouseLeave;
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

        public UserButtonMappingManager.UserActivityModeMappingInfo ModeMap
        {
            get { return m_ModeMap; }
            set
            {
                m_ModeMap = value;
                RaisePropertyChanged("ModeMap");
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

        /// <summary>
        /// Reads the Canvas.Top attached value of the shape. An instance from the parameterless
        /// constructor has no shape, so this getter needs one built with the Shape constructor.
        /// </summary>
        public double PathCanvasTop
        {
            get { return (double) Path.GetValue(Canvas.TopProperty); }
        }

        public double PathCanvasLeft
        {
            get { return (double) Path.GetValue(Canvas.LeftProperty); }
        }

        public Style ButtonStyle
        {
            get { return (Style) Application.Current.Resources["Martini_ButtonMapping_RemoteEmulator_Button_Style"]; }
        }

        /// <summary>
        /// Leaves Button and Path null, so the canvas getters and state methods cannot be used on
        /// such an instance.
        /// </summary>
        public UIModeButton()
        {
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            SetButtonEmulatorState(EmulatorButtonStates.NormalOrMapped);
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            SetButtonEmulatorState(EmulatorButtonStates.MouseEnter);
        }

        /// <summary>
        /// Replays a state requested before the template loaded, once the visual tree exists.
        /// </summary>
        private void m_Button_Loaded(object sender, RoutedEventArgs e)
        {
            if (CurrentState != null)
            {
                GoToState(CurrentState);
            }
        }

        /// <summary>
        /// Every call is stored in CurrentState, including calls made before loading, so the Loaded
        /// handler applies the most recent request.
        /// </summary>
        public void GoToState(string state)
        {
            CurrentState= state;
            VisualStateManager.GoToState(Button, state, false);
        }

        public void SetButtonEmulatorState(EmulatorButtonStates emulatorButtonStates)
        {
            // Only NormalOrMapped is resolved, from ModeMap.ActivityId. A non-null id gives
            // "Command_Mapped", and a null ModeMap or id gives "Command_Normal". MouseEnter passes
            // through as "Command_MouseEnter".
            if (emulatorButtonStates == EmulatorButtonStates.NormalOrMapped)
            {
                emulatorButtonStates = EmulatorButtonStates.Normal;

                if (ModeMap != null && ModeMap.ActivityId != null)
                {
                    emulatorButtonStates = EmulatorButtonStates.Mapped;
                }
            }
            // The enum name becomes part of the state name, so the shared style must define a
            // matching Command_ state.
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
        private UserButtonMappingManager.UserActivityModeMappingInfo m_ModeMap;
        private bool m_IsDroppable;
        private string m_PathKey;
    }
}
