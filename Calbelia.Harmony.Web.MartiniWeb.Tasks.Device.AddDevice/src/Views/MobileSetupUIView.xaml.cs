/*
 * Code-behind for a view that only loads its XAML and passes activation on to the base View, with
 * no logic of its own.
 */
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class MobileSetupUIView : View
    {
        public MobileSetupUIView()
        {
            InitializeComponent();
        }

        protected override void Activating()
        {
            base.Activating();
        }
    }
}
