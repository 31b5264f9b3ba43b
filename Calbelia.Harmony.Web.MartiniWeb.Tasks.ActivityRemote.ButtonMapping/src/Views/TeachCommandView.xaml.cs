/*
 * Code-behind that sends the name box's focus and key events and the Next and Cancel clicks on to
 * its view model.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    public partial class TeachCommandView : Library.WFM.Silverlight.Views.View
    {
        public TeachCommandView()
        {
            InitializeComponent();
        }

        void RadioButton_Click( object sender, System.Windows.RoutedEventArgs e )
        {
            // Picking an input option moves the cursor straight to the name field.
            CommandNameTextBox.Focus();
        }

        // The view's events are handled by its view model.
        ViewModels.TeachCommandViewModel TeachCommandViewModel { get { return (ViewModels.TeachCommandViewModel)ViewModel; } }

        /// <summary>
        /// The property casts ViewModel on each call, so ViewModel must be a TeachCommandViewModel
        /// before any of these handlers fire, or the cast throws.
        /// </summary>
        void CommandNameTextBox_GotFocus( object sender, System.Windows.RoutedEventArgs e ) { TeachCommandViewModel.CommandNameTextBox_GotFocus(); }

        /// <summary>
        /// The sender and key arguments are passed through unchanged, so the view model can read
        /// the pressed key itself.
        /// </summary>
        void CommandNameTextBox_KeyDown( object sender, System.Windows.Input.KeyEventArgs e ) { TeachCommandViewModel.CommandNameTextBox_KeyDown(sender, e); }

        void NextButton_Click( object sender, System.Windows.RoutedEventArgs e ) { TeachCommandViewModel.NextButton_Click(); }

        void CancelButton_Click( object sender, System.Windows.RoutedEventArgs e ) { TeachCommandViewModel.CancelButton_Click(); }

    }
}
