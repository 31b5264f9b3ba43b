using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.Models
{
    /// <summary>
    /// Works out a device's command language from the commands the user teaches: offers the
    /// commands to learn, takes the learned ones and reports the outcome as a string.
    /// </summary>
    public interface IDetectLanguage
    {
        event EventHandler<EventArgs<CommandToLearn>> OnCommandReadyToLearn;
        event EventHandler<EventArgs<string>> OnDetectLanguageCompleted;

        void PopulateInitialLanguageList();
        void SubmitDetectedCommands(ObservableCollection<LearnedCommand> commands);
        void TryLastChanceGuess();
    }
}
