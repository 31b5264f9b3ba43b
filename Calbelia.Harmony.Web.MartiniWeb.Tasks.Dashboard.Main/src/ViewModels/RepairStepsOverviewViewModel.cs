/*
 * Offers two commands that leave this page by navigating along the "next" or "cancel" route;
 * activation adds nothing beyond the base behaviour.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
   public class RepairStepsOverviewViewModel : ViewModel
   {
      protected override void Activated()
      {
         base.Activated();
      }

      //Navigate to next page
      public void NavigateNext()
      {
         Navigate("next");
      }

      //Navigate to cancel page
      public void NavigateCancel()
      {
         Navigate("cancel");
      }
   }
}
