/*
 * Supplies the HardButtonsView resources as the ResourceManager that the AbstractResourceConverter
 * base reads through this override.
 */
using System.Resources;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    public class ButtonNameConverter : AbstractResourceConverter
    {
        protected override ResourceManager ResourceManager
        {
            get { return HardButtonsView.ResourceManager; }
        }
    }
}
