using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// The slider the settings views use for their counts and delays, under its own style key.
    /// </summary>
    public class CustomSlider : Slider
    {
        public CustomSlider()
        {
            this.DefaultStyleKey = typeof(CustomSlider);
        }
    }
}
