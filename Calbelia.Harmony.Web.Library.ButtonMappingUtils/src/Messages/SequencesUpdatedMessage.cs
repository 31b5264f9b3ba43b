using Calbelia.Harmony.Web.Library.Common;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages
{
    /// <summary>
    /// A message class used to communicate that sequences have been updated.
    /// </summary>
    public class SequencesUpdatedMessage : MessageBase
    {
        #region Public Properties
  

        /// <summary>
        /// Null until a sender sets it. The sequences view model assigns it unchanged, so a message
        /// without a list empties that view's binding.
        /// </summary>
        public ObservableCollection<Data.Web.Sequence> Sequences { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the classss
        /// </summary>
        public SequencesUpdatedMessage()
        {
        }

        #endregion
    }
}
