/*
 * Defines the check a view model runs on a channel number text box, and the statuses such a check
 * can report.
 */
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumberControl
{
    public interface IChannelNumberValidatingViewModel
    {
        ChannelNumberValidatorResult Validate(TextBox textBox);
    }

    public enum ChannelNumberValidatorStatus
    {
        Valid,
        CommandDoesNotExist,
        StartsWithInvalidCharacter
    }
}
