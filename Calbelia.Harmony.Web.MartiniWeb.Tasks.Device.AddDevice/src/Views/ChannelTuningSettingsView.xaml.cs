/*
 * Code-behind for the channel tuning settings step. A ShowCommandRequired message from the
 * messenger puts focus on the command selector, attaches the localized select-command error to it
 * and raises that error, and then tells listeners through OnValidationError. Checking a settings
 * option sets OptionSelected on the view model.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using System;
using System.Windows;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    /// <summary>
    /// Provides user interactions relate to the ChannelTuningSettingsView
    /// of the  Device Add Task
    /// </summary>
    public partial class ChannelTuningSettingsView : View
    {
        public event EventHandler<EventArgs> OnValidationError;
        public ChannelTuningSettingsView()
        {
            InitializeComponent();

            // The subscription is made in the constructor, so the handler is active as soon as the
            // view exists.
            Messenger.Subscribe<ShowCommandRequired>(HandleShowCommandRequired);
        }

        public void HandleShowCommandRequired(ShowCommandRequired obj)
        {
            // get error Message
            this.selectedCommand.Focus();
            string strError = AddDevice.Resources.Tasks_Device_AddDevice_ChannelTuningSettings.SelectCommandError;
            // The text is set before the error is raised, so the raised error shows the
            // select-command message.
            this.selectedCommand.SetValidation(strError);
            this.selectedCommand.RaiseValidationError();

            // Raising is skipped when no one has subscribed; handlers get this view as sender and
            // empty event args.
            if (OnValidationError != null)
                {
                    OnValidationError.Invoke(this, new EventArgs());
                }
        }

        private void SettingsOption_Checked(object sender, RoutedEventArgs e)
        {
            (ViewModel as DeviceSettingsViewModel).OptionSelected = true;
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
