/*
 * Builds the selectable "home device" question, with a none option and IsMutuallyExclusive turned
 * on. Initialize picks one of two item lists from the current product's capabilities, then builds
 * a criteria chain that turns the chosen item's criterion string into a DeviceType, and then
 * resets to defaults. The Controls* strings are the shared keys: each item carries one as its
 * Criterion, and the chain matches on the same field. The same chain is used whichever item list
 * was picked.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class HomeControlResolver : DeviceTypeResolver
    {
        /// <summary>
        /// Each value is used twice, as an item Criterion and as a WhenCriteriaMatch argument, so
        /// an item stays linked to its rule only while both refer to the same field.
        /// </summary>
        public static readonly string ControlsLight = "ControlsLight";
        public static readonly string ControlsLocks = "ControlsLocks";
        public static readonly string ControlsThermostat = "ControlsThermostat";
        public static readonly string ControlsBlinds = "ControlsBlinds";
        public static readonly string ControlsClimate = "controlsClimate";
        public static readonly string ControlsSensor = "ControlsSensor";
        public static readonly string ControlsPlug = "ControlsPlug";
        public static readonly string ControlsDimmer = "ControlsDimmer";
        public static readonly string ControlsSmokedetector = "ControlsSmokedetector";
        public static readonly string ControlsCamera = "ControlsCamera";
        
        public static readonly string None = "none";

        /// <summary>
        /// The order matters: Items and m_HeadResolver must both exist before ResetToDefaults runs
        /// last.
        /// </summary>
        protected override void Initialize()
        {
            DisplayKey = "HomeDeviceTitle";
            HeaderKey = "OtherHeaderKey";
            IsMutuallyExclusive = true;
            HasNoneOption = true;
            // A null GlobalState.Product falls through to the legacy two-item list rather than
            // failing.
            if (GlobalState.Product != null)
            {
                // Either capability alone is enough to get the full ten-item list; a product with
                // neither gets the legacy list.
                if ((GlobalState.Product.HasCapability(SupportedCapability.SubscriptionDeviceProcessing)) || GlobalState.Product.HasCapability(SupportedCapability.AndroidQForAccessoriesSuite))
                    InitializeItems();
                else
                    InitializeItemsForLegacy();
            }
            else
            {
                InitializeItemsForLegacy();
            }
            InitializeCriteria();
            ResetToDefaults();
        }


        /// <summary>
        /// Offers only the light and climate items, so only ControlsLight or ControlsClimate can
        /// come from an item. The other eight rules in InitializeCriteria have no item that carries
        /// their criterion.
        /// </summary>
        private void InitializeItemsForLegacy()
        {
            Items = new List<ResolverSelectableItem>
                        {
							new ResolverSelectableItem 
                            { DisplayKey = "LightControllerDisplayKey", DefaultSelectedState = false, Criterion = ControlsLight },
                            new ResolverSelectableItem 
                            { DisplayKey = "ClimateControlDisplayKey", DefaultSelectedState = false, Criterion = ControlsClimate },                
                        };
        }
        /// <summary>
        /// Offers ten items in the same order as the rules in InitializeCriteria, and all of them
        /// start unselected. The display keys are the same ones the single-type resolvers use, for
        /// example "DoorLockDisplayKey" here and in DoorLockResolver.
        /// </summary>
        private void InitializeItems()
        {
            Items = new List<ResolverSelectableItem>
                        {
							new ResolverSelectableItem 
                            { DisplayKey = "LightControllerDisplayKey", DefaultSelectedState = false, Criterion = ControlsLight },
							new ResolverSelectableItem 
                            { DisplayKey = "ThermostatDisplayKey", DefaultSelectedState = false, Criterion = ControlsThermostat },
                            new ResolverSelectableItem 
                            { DisplayKey = "ClimateControlDisplayKey", DefaultSelectedState = false, Criterion = ControlsClimate },
                            new ResolverSelectableItem 
                            { DisplayKey = "DoorLockDisplayKey", DefaultSelectedState = false, Criterion = ControlsLocks },
                            new ResolverSelectableItem 
                            { DisplayKey = "BlindsDisplayKey", DefaultSelectedState = false, Criterion = ControlsBlinds },
                            new ResolverSelectableItem 
                            { DisplayKey = "SensorDisplayKey", DefaultSelectedState = false, Criterion = ControlsSensor },
                            new ResolverSelectableItem 
                            { DisplayKey = "PlugDisplayKey", DefaultSelectedState = false, Criterion = ControlsPlug },
                            new ResolverSelectableItem 
                            { DisplayKey = "DimmerDisplayKey", DefaultSelectedState = false, Criterion = ControlsDimmer },
                            new ResolverSelectableItem 
                            { DisplayKey = "SmokeDetectorDisplayKey", DefaultSelectedState = false, Criterion = ControlsSmokedetector },
                            new ResolverSelectableItem 
                            { DisplayKey = "CameraDisplayKey", DefaultSelectedState = false, Criterion = ControlsCamera },
                        };
        }

        /// <summary>
        /// Links eleven rules with Next(). The first ten each tie one Controls* string to a
        /// DeviceType: for example, ControlsSensor goes to DeviceType.Security and ControlsBlinds
        /// to DeviceType.MotorShade. The last rule passes no criterion and targets
        /// DeviceType.Unknown. To add an option, add a constant, an item in InitializeItems and a
        /// rule here; the chain as written keeps the no-criterion Unknown rule last.
        /// </summary>
        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver.ResolveTo(DeviceType.Light).WhenCriteriaMatch(ControlsLight)
                          .Next().ResolveTo(DeviceType.Thermostat).WhenCriteriaMatch(ControlsThermostat)
                          .Next().ResolveTo(DeviceType.Climate).WhenCriteriaMatch(ControlsClimate)
                          .Next().ResolveTo(DeviceType.Lock).WhenCriteriaMatch(ControlsLocks)
                          .Next().ResolveTo(DeviceType.MotorShade).WhenCriteriaMatch(ControlsBlinds)
                          .Next().ResolveTo(DeviceType.Security).WhenCriteriaMatch(ControlsSensor)
                          .Next().ResolveTo(DeviceType.Plug).WhenCriteriaMatch(ControlsPlug)
                          .Next().ResolveTo(DeviceType.Dimmer).WhenCriteriaMatch(ControlsDimmer)
                          .Next().ResolveTo(DeviceType.SmokeDetector).WhenCriteriaMatch(ControlsSmokedetector)
                          .Next().ResolveTo(DeviceType.Camera).WhenCriteriaMatch(ControlsCamera)
                          .Next().ResolveTo(DeviceType.Unknown).WhenCriteriaMatch();
        }

    }
}
