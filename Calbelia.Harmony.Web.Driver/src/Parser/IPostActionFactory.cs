using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Parser
{
    /// <summary>
    /// This interface defines the factory that creates post actions for commands and callbacks
    /// </summary>
    public interface IPostActionFactory
    {
        /// <summary>
        /// Factory methods that tie each action to the operation that owns it. CreatePostAction
        /// selects its action by class name.
        /// </summary>
        CheckAction CreateCheckAction(string value, OperationBase operation);
        ValidateAction CreateValidateAction(string valueToBeChecked, string value, OperationBase operation);

        /// <summary>
        /// parameters carries name/value settings for the action that is created.
        /// </summary>
        PostAction CreatePostAction(string className, OperationBase operation, Command command, Dictionary<string, string> parameters);
        SetAction CreateSetAction(string key, OperationBase operation);
        AppendAction CreateAppendAction(string key, OperationBase operation);
    }
}
