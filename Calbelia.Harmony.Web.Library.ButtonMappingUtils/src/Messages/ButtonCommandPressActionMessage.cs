using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages
{
    /// <summary>
    /// Published by the press popup. Command actions and Assign carry LanguageCommand with Sequence
    /// null. Sequence actions carry Sequence with LanguageCommand null, and the Sequence itself can
    /// be null when the popup's DataContext was not a Sequence.
    /// </summary>
    public class ButtonCommandPressActionMessage : MessageBase
    {
        public enum ButtonPressAction
        {
            CommandShortPress,
            CommandLongPress,
            CommandBoth,
            SequenceShortPress,
            SequenceLongPress,
            SequenceBoth,
            /// <summary>
            /// The popup sends Assign only for commands, never for sequences.
            /// </summary>
            Assign
        }

        ButtonPressAction m_CommandPressAction;
        /// <summary>
        /// What the user did to the language command -- long press, short press, or both
        /// </summary>
        public ButtonPressAction CommandPressAction
        {
            get
            {
                return m_CommandPressAction;
            }
            set
            {
                m_CommandPressAction = value;
            }
        }

        LanguageCommand m_LanguageCommand;
        /// <summary>
        /// The language command that the user physically interacted with in the ui
        /// </summary>
        public LanguageCommand LanguageCommand
        {
            get
            {
                return m_LanguageCommand;
            }
            set
            {
                m_LanguageCommand = value;
            }
        }

        Sequence m_Sequence;
        /// <summary>
        /// The sequence that the user physically interacted with in the ui
        /// </summary>
        public Sequence Sequence
        {
            get
            {
                return m_Sequence;
            }
            set
            {
                m_Sequence = value;
            }
        }

        public ButtonCommandPressActionMessage(LanguageCommand lc, Sequence seq, ButtonPressAction pressAction) : base()
        {
            // Initialization
            m_CommandPressAction = pressAction;
            m_LanguageCommand = lc;
            m_Sequence = seq;
        }
    }
}
