/*
 * Code-behind for the scene import view. It loads its markup and forwards activation unchanged to
 * the base View, adding no behaviour of its own.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ImportScenesView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public ImportScenesView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Overrides
        public override void Activate(bool activate)
        {
            base.Activate(activate);
        }
        #endregion
    }
}
