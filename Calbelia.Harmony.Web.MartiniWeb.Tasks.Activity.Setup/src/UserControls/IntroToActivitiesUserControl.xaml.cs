using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    /// <summary>
    /// The control will allow the user to view information about activities before starting to create activities.
    /// </summary>
    public partial class IntroToActivitiesUserControl : GuidedContentUserControl
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IntroToActivitiesUserControl()
        {
            // Builds the introductory text blocks named in the XAML. Navigation and state come
            // from GuidedContentUserControl.
            InitializeComponent();
        }
        #endregion
    }
}
