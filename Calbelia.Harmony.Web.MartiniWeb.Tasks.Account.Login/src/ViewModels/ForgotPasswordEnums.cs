namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// State of forgot password model.
    /// </summary>
    public enum ForgotPasswordViewModelState
    {
        /// <summary>
        /// None is 0, so an unset state reads as None.
        /// </summary>
        None,
        UnknownEmailAddress,
        InvalidEmailAddress,
        Success,
    }

    /// <summary>
    /// Result of a password update; None is 0 and so the default value.
    /// </summary>
    public enum UpdatePasswordStatus
    {
        None,
        PasswordUpdateFailed,
        Success
    }

    /// <summary>
    /// Popup messages in forgot password
    /// </summary>
    public enum ForgotPasswordPopupMessageType
    {
        /// <summary>
        /// notification: Your remote cannot be logged on to Harmony web application  
        /// due to the limitations of your remote.
        /// </summary>
        NotSupportedRemote = 1,

        /// <summary>
        ///  Email configuration not found
        /// </summary>
        EmailConfigurationNotFound = 2,

        /// <summary>
        /// Hub and HC device found in account
        /// </summary>
        HubAndHCDeviceFoundInAccount = 3,
    }
}
