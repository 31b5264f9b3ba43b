using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    /// <summary>
    /// This control displays an introduction to the inputs screen.
    /// It explains the purpose of the inputs screen. It displays images along
    /// with text to help explain the purpose and usage of the inputs screen.
    /// </summary>
    public partial class IntroToInputsUserControl : GuidedContentUserControl
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IntroToInputsUserControl()
        {
            // Builds the elements named in the XAML. This page adds no behaviour beyond what
            // GuidedContentUserControl provides.
            InitializeComponent();
        }
        #endregion
    }
}
