using System;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Tells the model search why the model typo choice was not taken: whether the account
    /// already holds as many devices as it may.
    /// </summary>
    public class ModelTypoArgs : EventArgs
    {
        public bool ShowDeviceLimitExceededPopUp { get; set; }
    }
}
