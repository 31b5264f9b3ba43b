using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumberControl
{
    /// <summary>
    /// Checks channel numbers against the channel commands of a device; holds the commands that it
    /// is given.
    /// </summary>
    public class ChannelNumberValidator
    {
        private readonly List<LanguageCommand> m_Commands;

        public ChannelNumberValidator(List<LanguageCommand> commands)
        {
            m_Commands = commands;
        }
    }
}
