/*
 * Logs the user out by fetching the LoginController from the ServiceLocator on each call and
 * invoking its Logout with true.
 */
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.Library.Common.Controls {
  public class SharedEvents
  {
    private LoginController LoginController { get; set;}
    public void logout() {
      LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
      LoginController.Logout(true);
    }
  }
}
