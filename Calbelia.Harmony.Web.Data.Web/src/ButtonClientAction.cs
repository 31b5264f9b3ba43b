namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Customer actions performed on client-side only (e.g. volume up/down).
    /// </summary>
    public class ButtonClientAction : AbstractButtonAction
    {
        /// <summary>
        /// Unlike the home control action's setters, this setter raises a change notice on every
        /// assignment, even when the same name is assigned again.
        /// </summary>
        private string actionName;

        /// <summary>
        /// Gets or sets the action name.
        /// </summary>
        /// <value>
        /// The ActionName is the name of the Action that will be performed on the client side.
        /// </value>
        public string ActionName
        {
            get
            {
                return actionName;
            }
            set 
            { 
                this.actionName = value;
                OnPropertyChanged("ActionName");
            }
        }
    }
}
