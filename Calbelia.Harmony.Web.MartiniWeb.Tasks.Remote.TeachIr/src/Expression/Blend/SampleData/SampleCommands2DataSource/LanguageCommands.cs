/*
 * Empty observable collection of LanguageCommandsItem entries that raises change notifications
 * when items are added or removed.
 */
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.SampleCommands2DataSource
{
    public class LanguageCommands : ObservableCollection<LanguageCommandsItem>
    {
        public LanguageCommands()
        {
        }
    }
}
