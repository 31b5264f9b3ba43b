namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Constants
{
    /// <summary>
    /// CollectInputsConstant
    /// </summary>
    public static class CollectInputsConstant
    {
        /// <summary>
        /// The next string representation for busy or loaded dialog messages
        /// </summary>
        public const string Next = nameof(Next);

        /// <summary>
        /// The finish string representation for busy or loaded dialog messages
        /// </summary>
        public const string Finish = nameof(Finish);

        /// <summary>
        /// The previous string representation for busy or loaded dialog messages
        /// </summary>
        public const string Previous = nameof(Previous);

        /// <summary>
        /// The cancel string representation for busy or loaded dialog messages
        /// </summary>
        public const string Cancel = nameof(Cancel);

        /// <summary>
        /// The thank you string representation for busy or loaded dialog messages
        /// </summary>
        public const string ThankYou = nameof(ThankYou);
    }
}
