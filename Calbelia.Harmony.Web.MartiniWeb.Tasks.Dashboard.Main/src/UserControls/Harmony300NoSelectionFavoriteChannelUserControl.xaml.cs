/*
 * Loads the XAML layout for a Harmony300 favourite-channel state with no selection, and adds no
 * behaviour.
 */
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class Harmony300NoSelectionFavoriteChannelUserControl : UserControl
    {
        public Harmony300NoSelectionFavoriteChannelUserControl()
        {
            this.InitializeComponent();
        }
    }
}
