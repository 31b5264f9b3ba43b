/*
 * A step in a guided flow whose only behaviour is navigation. Back goes straight to "prev", while
 * Next asks the navigation controller where the "Done" outcome leads from this view model and goes
 * there. The lifecycle overrides add nothing to the base class.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Net.NetworkInformation;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class GuidedFlowAddGroupViewModel : ViewModel
    {
        public GuidedFlowAddGroupViewModel()
            : base()
        {
        }

        protected override void Activated()
        {
            base.Activated();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        public void HandleBackClick()
        {
            // "prev" is passed straight to Navigate, unlike Next, whose target goes through the
            // controller first.
            Navigate("prev");
        }
               
        public void HandleNextClick()
        {

            // The destination is not fixed here, because NavigationController maps the "Done"
            // outcome for this instance to a view group name.
            String NextViewGroup = NavigationController.ResolveNavigation(this, "Done".ToString());

            Navigate(NextViewGroup);
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }
      
        
    }
}
