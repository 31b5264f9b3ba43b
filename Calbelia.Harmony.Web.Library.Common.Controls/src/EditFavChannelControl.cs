using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// The favourite channel editor: a channel's label or icon option, and the error shown under
    /// the label.
    /// </summary>
    public class EditFavChannelControl : UserControl
    {
        public static readonly DependencyProperty IsLabelOptionButtonSelectedProperty =
            DependencyProperty.Register("IsLabelOptionButtonSelected", typeof(bool), typeof(EditFavChannelControl), new PropertyMetadata(true));

        public static readonly DependencyProperty ChannelLabelErrorProperty =
            DependencyProperty.Register("ChannelLabelError", typeof(string), typeof(EditFavChannelControl), new PropertyMetadata(string.Empty));

        /// <summary>Whether the label option is chosen (else the icon option).</summary>
        public bool IsLabelOptionButtonSelected
        {
            get { return (bool)GetValue(IsLabelOptionButtonSelectedProperty); }
            set { SetValue(IsLabelOptionButtonSelectedProperty, value); }
        }

        /// <summary>The error shown under the label; empty when there is none.</summary>
        public string ChannelLabelError
        {
            get { return (string)GetValue(ChannelLabelErrorProperty); }
            private set { SetValue(ChannelLabelErrorProperty, value); }
        }

        /// <summary>Shows the message as the label's error.</summary>
        public void RaiseChannelLabelError(string message)
        {
            ChannelLabelError = message;
        }

        /// <summary>Clears the label's error.</summary>
        public void ClearChannelLabelError()
        {
            ChannelLabelError = string.Empty;
        }
    }
}
