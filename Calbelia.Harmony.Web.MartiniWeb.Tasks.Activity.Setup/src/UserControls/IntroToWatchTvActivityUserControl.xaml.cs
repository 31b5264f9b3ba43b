using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    /// <summary>
    /// A control which displays information about setting up a Watch TV activity.
    /// </summary>
    public partial class IntroToWatchTvActivityUserControl : GuidedContentUserControl
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IntroToWatchTvActivityUserControl()
        {
            // Builds the instruction text blocks named in the XAML. There is no page-specific
            // logic here.
            InitializeComponent();
        }
        #endregion
    }
}
