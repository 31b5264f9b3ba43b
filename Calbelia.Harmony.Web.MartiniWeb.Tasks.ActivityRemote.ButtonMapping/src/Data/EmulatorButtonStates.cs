namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    /// <summary>
    /// Various states that an emulator button can be in, this
    /// facilitates in setting the right images based on it's state.
    /// </summary>
    public enum EmulatorButtonStates
    {
        /// <summary>
        /// The button is in focus.
        /// </summary>
        Focus,

        /// <summary>
        /// The mouse is over the button.
        /// </summary>
        MouseEnter,

        /// <summary>
        /// The button is in normal state.
        /// </summary>
        Normal,

        /// <summary>
        /// The button is selected.
        /// </summary>
        Selected,

        /// <summary>
        /// The button is mapped.
        /// </summary>
        Mapped,

        /// <summary>
        /// The button is Mapped or Normal
        /// </summary>
        NormalOrMapped
    }
}
