using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class InputSelectionView : View
    {
        public InputSelectionView()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        void RadioButtonListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Opacity 0 hides the hint but keeps its row space, so the layout does not shift;
            // nothing here shows it again.
            SelectToProceed.Opacity = 0;
        }
    }
}
