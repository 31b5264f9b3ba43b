using Calbelia.Harmony.Web.Library.Common;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages
{
    /// <summary>
    /// A message class used to communicate that button maps have been updated.
    /// </summary>
    public class ButtonMapsUpdatedMessage : MessageBase
    {
        /// <summary>
        /// Null until a sender sets it, because the constructor leaves it unset.
        /// </summary>
        public ObservableCollection<Data.Web.AbstractButtonMap> UpdatedButtonMaps { get; set; }

        public ButtonMapsUpdatedMessage(): base() { }
}
}
