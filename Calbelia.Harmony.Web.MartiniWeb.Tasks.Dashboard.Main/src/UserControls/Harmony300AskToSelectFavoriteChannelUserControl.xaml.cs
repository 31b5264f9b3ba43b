/*
 * Loads the XAML layout for a Harmony300 favourite-channel prompt and adds no behaviour of its
 * own.
 */
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class Harmony300AskToSelectFavoriteChannelUserControl : UserControl
    {
        public Harmony300AskToSelectFavoriteChannelUserControl()
        {
            this.InitializeComponent();
        }
    }
}
