using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The sign-in to another account whose devices and activities are imported: the member web
    /// sign-in, telling the import page when the import starts and when the account's
    /// information has come.
    /// </summary>
    public class MyharmonyAuthenticationUserControlViewModel : AuthentificationMemberWebDevicesViewModel
    {
        public MyharmonyAuthenticationUserControlViewModel()
        {
            OnAccountInfoRetrieved += (sender, e) =>
            {
                if (OnImportCompleted != null)
                {
                    OnImportCompleted();
                }
            };
        }

        public Action OnImportStarted { get; set; }

        public Action OnImportCompleted { get; set; }

        public void HandleSignInForImportClick()
        {
            if (OnImportStarted != null)
            {
                OnImportStarted();
            }

            HandleImportClick();
        }
    }
}
