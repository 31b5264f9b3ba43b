using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.DataTemplates
{
    /// <summary>
    /// Device Data Template
    /// </summary>
    public partial class DeviceDataTemplate : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataTemplate"/> class.
        /// </summary>
        public DeviceDataTemplate()
        {
            // Loads DeviceDataTemplate.xaml, which declares no content, so this control renders
            // empty.
            InitializeComponent();
        }
    }
}
