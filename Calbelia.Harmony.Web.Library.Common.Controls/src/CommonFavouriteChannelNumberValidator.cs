using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// This class holds all allowed command constants used in the Channel Number Control.
    /// </summary>
    public static class CommomFavouriteChannelCommnad
    {
        /// <summary>
        /// These characters may appear inside a channel number but not at its start.
        /// </summary>
        public static string[] IllegalStartCharacters = { "-", "." };

        public static string[] AllowedCharacters = { "-", ".", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        public static string[] PrioritizedIllegalCharactersForWarning = { "-", ".", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9"};
    }

    /// <summary>
    /// This class holds the helper methods to validate any channel command.
    /// </summary>
    public class CommonFavouriteChannelNumberValidator
    {
        /// <summary>
        /// This value is static and is left over from the last failed check, so it is shared across
        /// all controls and threads.
        /// </summary>
        public static string m_illegalCommand { get; private set; }
        /// <summary>
        /// Static, so the most recently built validator decides the list for every caller.
        /// </summary>
        private static List<string> m_commandList;

       public CommonFavouriteChannelNumberValidator(ObservableCollection<LanguageCommand> commands)
       {
           m_commandList = ExtractChannelCommands(commands);
       }

       public static void SetCommandList(ObservableCollection<LanguageCommand> commands)
       {
           m_commandList = ExtractChannelCommands(commands);
       }

        /// <summary>
        /// Validate the given command for channel number, priority is
        /// - command must be in set of legal commands
        /// - command must exist in command list
        /// - command must not start with an illegal character.
        /// </summary>
        /// <param name="command">The number to be validated.</param>
        /// <returns>The validation result.</returns>
        public static CommonFavouriteChannelNumberValidatorResult Validate(string command)
        {
            CommonFavouriteChannelNumberValidatorResult commandValidationResult = new CommonFavouriteChannelNumberValidatorResult();

            // If command is empty from user then return command does not exist status.
            if(string.IsNullOrEmpty(command))
            {
                // Empty text is reported as a missing command and carries whatever illegal command
                // was stored last.
                commandValidationResult.Status = CommonFavouriteChannelNumberValidatorStatus.CommandDoesNotExist;
                commandValidationResult.IllegalCommand = m_illegalCommand;
                return commandValidationResult;
            }
           

            // Membership in the command list is checked before the start character, so "-5" with
            // no "-" command reports "-" as missing rather than an invalid start.
            if (!IsLegalCommand(command))
            {
                commandValidationResult.Status = CommonFavouriteChannelNumberValidatorStatus.CommandDoesNotExist;
                commandValidationResult.IllegalCommand = m_illegalCommand;

                return commandValidationResult;
            }

            if (IsNotLegalStart(command))
            {
                commandValidationResult.Status = CommonFavouriteChannelNumberValidatorStatus.StartsWithInvalidCharacter;
                commandValidationResult.IllegalCommand = command;
                return commandValidationResult;
            }

            commandValidationResult.Status = CommonFavouriteChannelNumberValidatorStatus.Valid;

            return commandValidationResult;
        }

        /// <summary>
        /// Checks if the command is in the set of valid commands.
        /// </summary>
        /// <param name="userInput">The typed command.</param>
        /// <returns>true if given command is in valid command list.</returns>
        private static bool IsLegalCommand(string userInput)
        {
            return CheckCommandInListOrder(SortCommandsInPriorityOrder(userInput));
        }

        /// <summary>
        /// Check all commands are existed and priority order
        /// </summary>
        private static bool CheckCommandInListOrder(List<char> sortedUserInput)
        {
            if(m_commandList == null)
            {
                // With no command list, every character passes.
                return true;
            }

            foreach (char character in sortedUserInput)
            {
                // In ordinal order the first missing character is reported; for example, with "9"
                // and "-" both missing, "-" is reported.
                if (m_commandList.Where(name => name == character.ToString()).Count() == 0)
                {
                    m_illegalCommand = character.ToString();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sort all commands base on priority, 1 = priority 1 
        /// </summary>
        /// <param name="commands"></param>
        /// <returns></returns>
        private static List<char> SortCommandsInPriorityOrder(string commands)
        {
            var sortedList = commands.ToCharArray().ToList();
            // Default char ordering places '-' and '.' before the digits.
            sortedList.Sort();

            return sortedList;
        }

        /// <summary>
        /// Checks if the command is one of the command in the set of valid commands and illegal commands.
        /// </summary>
        /// <param name="command">The typed command.</param>
        /// <returns>true if given command is starting with valid command.</returns>
        private static bool IsNotLegalStart(string command)
        {
            return CommomFavouriteChannelCommnad.IllegalStartCharacters.Any(c => command.StartsWith(c));
        }

        /// <summary>
        /// Extract the channel number by selecting controller list.
        /// </summary>
        /// <param name="commands">Command list</param>
        /// <returns>String list of channel numbers.</returns>
        private static List<string> ExtractChannelCommands(ObservableCollection<LanguageCommand> commands)
        {
            if (commands == null)
            {
                return null;
            }

            // Keeps only the names that are exactly one of the allowed single characters.
            return commands.Select(c => c.Name).Where(name => CommomFavouriteChannelCommnad.AllowedCharacters.Contains(name)).ToList();
        }
    }

    /// <summary>
    /// The class that holds the command validation result.
    /// </summary>
    public class CommonFavouriteChannelNumberValidatorResult
    {
        /// <summary>
        /// A marker indicating whether the the command validation result status.
        /// </summary>
        public CommonFavouriteChannelNumberValidatorStatus Status;
        
        /// <summary>
        /// The illegal command
        /// </summary>
        public string IllegalCommand;
    }

}
