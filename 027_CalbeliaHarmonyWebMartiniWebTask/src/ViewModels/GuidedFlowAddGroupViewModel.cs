using System;
using System.Windows;
using System.Windows.Threading;
using System.Net.NetworkInformation;

using com.mentor.presenterlib;
using com.mentor.presenterlib.view;
using com.mentor.presenterlib.vo;
using Com.Calbelia.Harmony.Harness.Artifact.Datum.Remote;
using Com.Calbelia.Harmony.Harness.Artifact.Datum.Login;
using Com.Calbelia.Harmony.Harness.Artifact.Datum.Ownership;
using Com.Calbelia.Harmony.Harness.Artifact.Datum.Remote.Metadata;
using Com.Calbelia.Harmony.Harness.Command.Login;
using Com.Calbelia.Harmony.Harness.Command.Ownership;
using Com.Calbelia.Harmony.Harness.Command.Remote.Metadata;
using Com.Calbelia.Harmony.Harness.Engine.RemoteEvent;
using Com.Calbelia.Harmony.Harness.Driver.Setup;
using Com.Calbelia.Harmony.Harness.Config;
using Web.MartiniWeb.Tasks.Dashboard.Main;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Common.Exceptions;
using Calbelia.Harmony.Web.Library.Core.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Factories;
using Calbelia.Harmony.Web.Library.Models.Validators;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Patterns;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.Commands.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.Config;
using Calbelia.Harmony.Web.MartiniWeb.Common.Dialogs;
using Calbelia.Harmony.Web.MartiniWeb.Common.Entities;
using Calbelia.Harmony.Web.MartiniWeb.Common.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteEvent;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteRender;
using Calbelia.Harmony.Web.MartiniWeb.Common.Entities.DashBoard;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Setup.Activity.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Setup.Activity.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Setup.Activity.Config;
using Calbelia.Harmony.Web.MartiniWeb.Engine.Self.Entities;
using Calbelia.Harmony.Web.MartiniWeb.Engine.Self.Factory.Datums;
using Calbelia.Harmony.Web.MartiniWeb.Engine.Self.Entities.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Com.Calbelia.Harmony.Harness.Artifact.Datum.WebSocket;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.DeviceSetup.Device.AddDevice.Views;
using Newtonsoft.Json;
using Calbelia.Harmony.Accounts.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// Step view model for the add-group part of the guided flow. It holds no state, and the
    /// overrides only call their base versions.
    /// </summary>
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
            // "prev" is passed straight to Navigate without resolution, unlike Next, so Back
            // always goes to whatever the base class treats as the previous step.
            Navigate("prev");
        }
               
        public void HandleNextClick()
        {

            // "Done" is an outcome key passed to the resolver, not a view name. Calling ToString
            // on a string literal returns the same text, so this line is the same as passing
            // "Done" directly.
            String NextViewGroup = NavigationController.ResolveNavigation(this, "Done".ToString());

            // The target is not hardcoded: it is whatever the navigation controller maps "Done" to
            // for this view model, so changing the flow only needs a navigation config change, not
            // a code change here.
            Navigate(NextViewGroup);
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }
      
        
    }
}
