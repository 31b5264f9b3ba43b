/*
 * Hosts a step-by-step guide for teaching a remote command. It creates its own view model, uses it
 * as the data context, and passes dependency-property and setter values into it. When the view
 * model swaps its ActiveLanguageCommand, the control listens to that command. Each State change on
 * it selects a visual state and rewrites the press-the-button instruction. Measuring never reports
 * a height below the tallest one seen so far. A small model at the end reads a remote-type flag
 * from global state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand
{
    using Localization = Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources.TeachCommandGuide;
    public partial class TeachCommandGuide : StatefulUserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to false. The callback runs only on real changes, so the view model receives a
        /// value only once one is set that differs from the default.
        /// </summary>
        public static readonly DependencyProperty IsMultiCommandTeachProperty =
            DependencyProperty.Register("IsMultiCommandTeach", typeof(bool), typeof(TeachCommandGuide), new PropertyMetadata(false, OnIsMultiCommandTeachChanged));

        /// <summary>
        /// No default is given here. The callback casts NewValue to bool through UpdateFlowState.
        /// </summary>
        public static readonly DependencyProperty IsReturningUserFlowProperty =
            DependencyProperty.Register("IsReturningUserFlow", typeof(bool), typeof(TeachCommandGuide), new PropertyMetadata(OnIsReturningUserFlowChanged));

        #endregion

        #region InstanceFields
        /// <summary>
        /// The getter returns this field, not the view model, so changes made directly on the view
        /// model are not seen through LearningEnabled.
        /// </summary>
        private bool m_LearningEnabled;
        /// <summary>
        /// Tallest desired height measured so far. It starts at zero and only grows.
        /// </summary>
        private double maxHeight;
        #endregion

        #region Public Properties
        public string Title { get; set; }

        public TeachCommandGuide()
        {
            InitializeComponent();

            ViewModel = new TeachCommandGuideViewModel();
            DataContext = ViewModel;
            // The subscription must exist before ActiveLanguageCommand is first assigned, or the
            // State handler is never attached.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }


        public bool LearningEnabled
        {
            get
            {
                return m_LearningEnabled;
            }
            set
            {
                m_LearningEnabled = value;

                ((TeachCommandGuideViewModel)ViewModel).LearningEnabled = value;
            }
        }

        public bool IsMultiCommandTeach
        {
            get { return (bool)GetValue(IsMultiCommandTeachProperty); }
            set { SetValue(IsMultiCommandTeachProperty, value); }
        }

        private static void OnIsMultiCommandTeachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (((TeachCommandGuide)d).ViewModel as TeachCommandGuideViewModel).IsMultiCommandTeach = (bool)e.NewValue;
        }

        public string DeviceName
        {
            get
            {
                return ((TeachCommandGuideViewModel)ViewModel).PrivateDeviceTitle;
            }
            set
            {
                ((TeachCommandGuideViewModel)ViewModel).PrivateDeviceTitle = value;
            }
        }

        public bool IsReturningUserFlow
        {
            get { return (bool)GetValue(IsReturningUserFlowProperty); }
            set { SetValue(IsReturningUserFlowProperty, value); }
        }

        private static void OnIsReturningUserFlowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as TeachCommandGuide)).UpdateFlowState(e.NewValue);
        }

        private void UpdateFlowState(object p)
        {
            ((TeachCommandGuideViewModel)ViewModel).IsReturningUserFlow = (bool)p;
        }

        #endregion

        /// <summary>
        /// On an ActiveLanguageCommand notification, the handler is attached to whatever non-null
        /// command is current. An IsInvalidIrSignal notification starts the error storyboard
        /// whatever the new value is.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ActiveLanguageCommand"))
            {
                if (((TeachCommandGuideViewModel)ViewModel).ActiveLanguageCommand != null)
                    ((TeachCommandGuideViewModel)ViewModel).ActiveLanguageCommand.PropertyChanged += ActiveLanguageCommand_PropertyChanged;
            }
            else if (e.PropertyName.Equals("IsInvalidIrSignal"))
            {
                ShowErrorStoryboard.Begin();
            }
        }

        /// <summary>
        /// Dereferences ActiveLanguageCommand and its LanguageCommand without checks. It is only
        /// called from the State handler, which exists only for a non-null active command.
        /// </summary>
        private bool ViewModelHasNoCommandName()
        {
            return string.IsNullOrEmpty(((TeachCommandGuideViewModel)ViewModel)
                .ActiveLanguageCommand.LanguageCommand.Name);
        }


        private void ActiveLanguageCommand_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("State"))
            {
                UILanguageCommandState state =
                    ((TeachCommandGuideViewModel)ViewModel).ActiveLanguageCommand.State;

                // Teaching animates into its state. IrSignalCaptured and Learned switch
                // immediately. The other listed states leave the current visual state unchanged.
                switch (state)
                {
                    case UILanguageCommandState.Teaching:
                        VisualStateManager.GoToState(this, "Learning", true);
                        break;
                    case UILanguageCommandState.IrSignalCaptured:
                        VisualStateManager.GoToState(this, "IRCaptured", false);
                        break;
                    case UILanguageCommandState.Learned:
                        VisualStateManager.GoToState(this, "Learned", false);
                        break;
                    case UILanguageCommandState.Ready:
                        break;
                    case UILanguageCommandState.TeachReady:
                        break;
                    case UILanguageCommandState.TeachMutating:
                        break;
                }

                // This runs after the switch on every State change, so NoCommandName can replace
                // the state chosen above.
                if (ViewModelHasNoCommandName())
                {
                    VisualStateManager.GoToState(this, "NoCommandName", true);
                }
                else
                {
                    string commandName = ((TeachCommandGuideViewModel)ViewModel).ActiveLanguageCommand.LanguageCommand.Name.Trim();
                    // A name that differs from the localized PowerToggle text only by spaces or
                    // letter case is shown as the localized PowerOnOff text instead.
                    if (!string.IsNullOrEmpty(commandName) &&
                        commandName.Replace(" ", string.Empty).Equals(Localization.PowerToggle, System.StringComparison.OrdinalIgnoreCase))
                        commandName = Localization.PowerOnOff;

                    // Multi-command teaching fills the first text block and includes the device
                    // title. Single teaching fills the other block with the command name alone.
                    if (IsMultiCommandTeach)
                        PressTheCommandButtonTextBlock1.Text = Localization.InstructionTextPressButtonFormat
                            (commandName, ((TeachCommandGuideViewModel)ViewModel).PrivateDeviceTitle);
                    else
                        PressTheCommandButtonTextBlock.Text = Localization.InstructionTextPressButtonSingleTeachFormat(commandName);
                }
            }
        }

        /// <summary>
        /// The reported height never shrinks, so the control keeps its size as the instruction text
        /// changes. Example: measures of 300, 250 and 320 report 300, 300 and 320, and maxHeight
        /// ends at 320.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size finalSize = base.MeasureOverride(availableSize);

            if (finalSize.Height < maxHeight)
            {
                finalSize.Height = maxHeight;
            }
            else
            {
                maxHeight = finalSize.Height;
            }

            return finalSize;
        }


    }
}

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels
{
    /// <summary>
    /// Exposes a read-only flag that is evaluated from global state each time it is read.
    /// </summary>
    public class GetReadyToTeachAlertModel
    {
        public bool IsHarmony200Remote => Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsActiveRemoteHarmony200();
    }
}
