namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    using System.Windows;

    /// <summary>
    /// The password entry of the sign-in and password views: a MagicTextBox whose text is the
    /// password, raising PasswordChanged as it changes.
    /// </summary>
    public class MagicPasswordBox : MagicTextBox
    {
        public event RoutedEventHandler PasswordChanged;

        public MagicPasswordBox()
        {
            this.TextChanged += (sender, e) =>
            {
                RoutedEventHandler handler = PasswordChanged;
                if (handler != null)
                {
                    handler(this, new RoutedEventArgs());
                }
            };
        }

        public string Password
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
