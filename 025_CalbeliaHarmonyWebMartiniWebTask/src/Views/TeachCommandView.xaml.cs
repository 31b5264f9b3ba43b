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

    }
}
