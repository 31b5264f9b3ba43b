/*
 * Routes the login, welcome and setup overview steps for products with WiFi capability, or with an
 * outbound infrared blaster when the EnableWifiFlow flag is set. The flag is read at construction,
 * where it decides whether fixed login and welcome overrides are registered. It is read again in
 * CanHandle, which may register capability-dependent overrides lazily. The setup overview
 * overrides are registered in every case.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Controller
{
    public class WifiNavigator : CapabilityNavigator
    {
        public WifiNavigator() : base(SupportedCapability.WiFi)
        {
            // For official release of the DT0510 we are hiding the WIFI functioanlity.
            if (!GlobalState.GetValue<bool>("/martiniWeb/EnableWifiFlow"))
            {
                AddOverride("LoginView", "login", c => ResolveLoginNavigation());
                // With the flag off, welcome always goes straight to name.
                AddOverride("WelcomeView", "next", c => "name");
            }
        
            AddOverride("SetupOverviewView", "next", c => ResolveSetupOverViewNextNavigation());
            AddOverride("SetupOverviewView", "wpsnext", c => "wps");
            AddOverride("SetupOverviewView", "prev", c => "name");
        }

        protected override bool CanHandle(StateList stateList)
        {
            // The inner flag test repeats the outer one, so the condition reduces to a product
            // that has WPS or lacks an outbound infrared blaster.
            if (GlobalState.GetValue<bool>("/martiniWeb/EnableWifiFlow")
                && GlobalState.Product != null
                && (GlobalState.Product.HasCapability(SupportedCapability.WPS) || (!GlobalState.Product.HasCapability(SupportedCapability.OutboundInfraredBlaster)
                       && GlobalState.GetValue<bool>("/martiniWeb/EnableWifiFlow"))))
            {
                // HasOverride stops repeated CanHandle calls from adding duplicates; these
                // registrations happen even when CanHandle then returns false.
                if (!HasOverride("LoginView", "login"))
                {
                    AddOverride("LoginView", "login", c => ResolveLoginNavigation());
                }
                if (!HasOverride("WelcomeView", "next"))
                {
                    AddOverride("WelcomeView", "next", c => ResolveWelcomeViewNextNavigation());
                }
            }
            return PreConditionMet() && HasMyCapability();            
        }

        private static bool PreConditionMet()
        {
            // Applies when no remote is active, or when the remote has not synced and the account
            // has no valid or pending-removal devices.
            return ((GlobalState.ActiveRemote == null) || (!(GlobalState.Account.HasSyncedRemote) && GetValidDevicesCount() == 0));
        }

        private static int GetValidDevicesCount()
        {
            return GlobalState.Account.EntertainmentDevices.Count(dv => dv.State == (int)DeviceState.DeviceStateValid || dv.State == (int)DeviceState.DeviceStatePendingRemove);
        }

        private bool HasMyCapability()
        {
            // Product is null-checked before either capability test; the blaster alternative also
            // needs the flag.
            return (GlobalState.Product != null) && (GlobalState.Product.HasCapability(m_supportedCapability)
                   || (GlobalState.GetValue<bool>("/martiniWeb/EnableWifiFlow") && GlobalState.Product.HasCapability(SupportedCapability.OutboundInfraredBlaster)));
        }

        private static string ResolveSetupOverViewNextNavigation()
        {
            // WPS products go to name next; all others go to the wifi step.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.WPS))
            {
                return "name";
            }
            else
            {
                return "wifi";
            }
        }

        private static string ResolveWelcomeViewNextNavigation()
        {
            // WPS products get the next key; all others go straight to name.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.WPS))
            {
                return "next";
            }
            return "name";
        }

        private static string ResolveLoginNavigation()
        {
            var activeRemote = GlobalState.ActiveRemote;
            // An active remote that already has a name skips the name step and goes to
            // setupOverview.
            if (activeRemote != null && !string.IsNullOrEmpty(activeRemote.RemoteProperties.RemoteName))
            {
                return "setupOverview";
            }
            return "name";
        }
    }
}
