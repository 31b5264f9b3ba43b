using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages
{
    /// <summary>
    /// A message class used to communicate that language commands have been retrieved for a given device.
    /// </summary>
    public class LanguageCommandsRetrievedMessage : MessageBase
    {
        #region Public Properties
        /// <summary>
        /// A list of language commands returned from the WHS.  
        /// </summary>
        public ObservableCollection<Data.Web.LanguageCommand> LanguageCommands { get; private set; }


        /// <summary>
        /// The device to which the updated commands apply
        /// </summary>
        public Data.Web.Device Device { get; set; }
        #endregion


        #region Constructors

        /// <summary>
        /// Creates a new instance of the classss
        /// </summary>
        public LanguageCommandsRetrievedMessage(ObservableCollection<Data.Web.LanguageCommand> languageCommands, Data.Web.Device device)
        {
            // The collection is stored as given, and the command view model removes duplicates
            // from it in place, so the sender's collection changes too.
            LanguageCommands = languageCommands;
            Device = device;
        }

        #endregion
    }
}
