/*
 * Picks the next navigation result for the add-device views when the product has the
 * secondary-device capability. The constructor maps each view name and action pair to a resolver
 * delegate. Navigate reads the current flow type and the device being added from global state into
 * fields, then hands off to the base navigator. The resolvers branch on that flow, on the device's
 * input type, on the previous view recorded under temp/previousview, and on whether the account's
 * country makes the SCART question apply. Some resolvers write state that later ones read, such as
 * the previous-view marker set before the SCART view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Controller
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class ActivityNavigator  : CapabilityNavigator
    {
        /// <summary>
        /// Flow type read from temp/adddevice/adddeviceflowpath on each Navigate call; nearly every
        /// resolver branches on it.
        /// </summary>
        private DeviceFlow m_addDeviceFlow;
        /// <summary>
        /// Device being added, taken from /temp/selectedDevice in the PrivateDeviceDeviceType flow
        /// and from /temp/addDevice otherwise; it can be null, which the RemoteHandyView resolver
        /// and the SplitPowerKey checks test for.
        /// </summary>
        private Data.Web.Device m_privateDevice;

        /// <summary>
        /// State list of the current Navigate call, kept so resolvers can read and write global
        /// state without taking a parameter.
        /// </summary>
        private StateList m_stateList;
        /// <summary>
        /// Passes SecondaryDevice to the base and then registers one resolver per view and action
        /// pair; the action strings keep the casing each view uses, such as Next versus next.
        /// </summary>
        public ActivityNavigator()
            : base(SupportedCapability.SecondaryDevice)
        {
            // Both guided-flow Done actions share one resolver, so finishing from the group view
            // or from the more-devices question leads to the same place.
            base.AddOverride("GuidedFlowAddGroupView", "Done", (c) => { return ResolveGuidedFlowDoYouWantMoreDeviceViewNavigation(); });

            base.AddOverride("GuidedFlowDoYouWantMoreDeviceView", "Done", (c) => { return ResolveGuidedFlowDoYouWantMoreDeviceViewNavigation(); });

            base.AddOverride("AddPrivateDevicePowerMethodView", "Next", (c) => { return ResolveAddPrivateDevicePowerMethodViewNext(); });

            base.AddOverride("AddPrivateDeviceInputView", "next", (c) => { return ResolveAddPrivateDeviceInputViewNextNavigation(); });

            base.AddOverride("DelaySettingsView", "next", (c) => { return ResolveDelaySettingsViewNext(); });

            base.AddOverride("ConfirmCommandsInputMenuView", "previous", (c) => { return ResolveConfirmCommandsInputMenuViewBackNavigation(); });

            base.AddOverride("CollectInputsView", "previous", (c) => { return ResolveCollectInputsViewBackNavigation(); });

            base.AddOverride("CollectInputsView", "next", (c) => { return ResolveCollectInputsViewNextNavigation(); });

            // These two actions pass through unchanged, so the result equals the action name.
            base.AddOverride("CollectInputsView", "nexttopowerreset", (c) => { return "nexttopowerreset"; });

            base.AddOverride("CollectInputsView", "nexttoscartview", (c) => { return "nexttoscartview"; });

            base.AddOverride("PowerAndResetView", "previous", (c) => { return "previoustocollectinputs"; });

            base.AddOverride("PowerAndResetView", "next", (c) => { return ResolvePowerAndResetViewNext(); });

			base.AddOverride("InputSelectionView", "next", (c) => { return ResolveInputSelectionViewNext(); });

            base.AddOverride("AddPrivateDeviceWrapupView", "next", (c) => { return "addDevices"; });
            
			base.AddOverride("CollectScartCableInputView", "next", (c) => { return ResolveCollectScartCableInputViewNextNavigation(); });

			base.AddOverride("RemoteHandyView", "next", (c) => { return ResolveRemoteHandyViewNextNavigation(); });

			base.AddOverride("InputCommandSelectionView", "back", (c) => { return ResolveInputCommandSelectionViewBackNavigation(); });
			// Reuses the power-method resolver, so leaving devices powered on and choosing a power
			// method both continue to power commands, teachIr or next.
			base.AddOverride("LeaveDevicesPoweredOnSettingsView", "Next", (c) => { return ResolveAddPrivateDevicePowerMethodViewNext(); });
			base.AddOverride("DeviceSettingsView", "Next", (c) => { return ResolveDeviceSettingsViewNext(); });
            
        }

        /// <summary>
        /// The Harmony 800 check comes first and wins over any activity counts. Otherwise any
        /// migrated or discarded activity leads to NextWithoutLearningActivities; for example, 0
        /// migrated and 2 discarded still qualify.
        /// </summary>
        private static string ResolveGuidedFlowDoYouWantMoreDeviceViewNavigation()
        {
            if (GlobalState.IsActiveRemoteHarmony800())
            {
                return "doneAddingDevices_WithActivitiesForRavenswood";
            }

            //When there are migrated activities, go to the screen where we'll be confirming if the user needs to add other devices
            if (GlobalState.MemberWebDevices_MigratedActivitiesCount > 0 || GlobalState.MemberWebDevices_DiscardedActivitiesCount > 0)
            {
                return "NextWithoutLearningActivities";
            }
            else
                return "doneAddingDevices_WithActivities";
        }

        public override string Navigate(string viewName, string navigateString, StateList stateList)
        {
            // Stored before base.Navigate so the resolvers read the flow and device of this call
            // rather than those of an earlier call.
            m_stateList = stateList;
            m_addDeviceFlow = stateList.Global.GetState<DeviceFlow>("temp/adddevice/adddeviceflowpath");
            switch (m_addDeviceFlow)
            {
                case DeviceFlow.PrivateDeviceDeviceType:
                    {
                        m_privateDevice = stateList.Global.GetState<Data.Web.Device>("/temp/selectedDevice");

                        break;
                    }
                // Every flow other than PrivateDeviceDeviceType, including CloseMatch, LastChance,
                // AskMe and ModelTypo, reads the device from /temp/addDevice.
                default:
                    {
                        m_privateDevice = stateList.Global.GetState<Data.Web.Device>("/temp/addDevice");
                        break;
                    }
            }

            return base.Navigate(viewName, navigateString, stateList);
        }

        /// <summary>
        /// Ignores the state list and accepts only when the current product has the capability held
        /// in m_supportedCapability.
        /// </summary>
        protected override bool CanHandle(StateList stateList)
        {
            //Ensure we have the capability to handle this
            return GlobalState.Product.HasCapability(m_supportedCapability);
        }

        /// <summary>
        /// In the PrivateDeviceDeviceType and AskMe flows, the input type decides. HexCode,
        /// HexCodeExtenderConnectedIR and SplitPowerKey go back to confirming commands. IRLibrary
        /// returns to the private device input view only under PrivateDeviceDeviceType. Anything
        /// else, for example IRLibrary under AskMe, gives previousaddprivatedevice. InputFeature is
        /// read directly, so the device and its input feature must be set here.
        /// </summary>
        protected string ResolveCollectInputsViewBackNavigation()
        {
            switch (m_addDeviceFlow)
            {
                case DeviceFlow.PrivateDeviceDeviceType:
                case DeviceFlow.AskMe:
                    {
                        InputType inputType =  m_privateDevice.InputFeature.InputType;
                        if ((inputType == InputType.HexCode) || 
							( inputType == InputType.HexCodeExtenderConnectedIR))
                        { 
								return "previousconfirmcommands";
                        }
                        else if (m_addDeviceFlow == DeviceFlow.PrivateDeviceDeviceType && m_privateDevice.InputFeature.InputType == InputType.IRLibrary)
                        {
                               return "previousaddprivatedeviceinputview";
                        }
                        else if ((m_addDeviceFlow == DeviceFlow.AskMe || m_addDeviceFlow == DeviceFlow.PrivateDeviceDeviceType) && m_privateDevice.InputFeature.InputType == InputType.SplitPowerKey)				
                        {
                               return "previousconfirmcommands";
                        }
                        else
                        { 
						    return "previousaddprivatedevice";
	                    }
                    }

                case DeviceFlow.CloseMatch:
                    {
                        return "closematchback";
                    }
                case DeviceFlow.LastChance:
                    {
                        return "lastchancematchback";
                    }
                // In ModelTypo the hex-code types return to input selection, matching
                // InputSelectionView sending ModelTypo on to confirminputs.
                case DeviceFlow.ModelTypo:
                    {
                        InputType inputType = m_privateDevice.InputFeature.InputType;
                        if ((inputType == InputType.HexCode) || (inputType == InputType.HexCodeExtenderConnectedIR))
                        { 
                            return "inputselection";
                        }
                        else
                        { 
						    return "previousaddprivatedevice";
	                    }
                    }
                // Other flows fall back to the plain previous result.
                default:
                    {
                        return "previous";
                    }
            }
        }

        /// <summary>
        /// PrivateDeviceDeviceType always goes to power commands. Other flows go to teachIr when
        /// CommonInputsHelper reports no inputs for the device type, and to next otherwise.
        /// </summary>
        private string ResolveAddPrivateDevicePowerMethodViewNext()
        {
            if (m_addDeviceFlow.Equals(DeviceFlow.PrivateDeviceDeviceType))
            {
                return "nextToPowerCommands";
            }
            else
            {
                if (!CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(m_privateDevice.DeviceType))
                {
                    return "teachIr";
                }
                else
                {
                    return "next";
                }
            }
        }

		/// <summary>
		/// A missing product is treated like one without ControlPowerMethod and goes to power
		/// method settings. With the capability, the user sees the leave-powered-on settings, whose
		/// Next uses the same resolver as the power method view.
		/// </summary>
		private string ResolveDeviceSettingsViewNext()
		{
            if ((GlobalState.Product == null) ||
				(!GlobalState.Product.HasCapability(SupportedCapability.ControlPowerMethod)))				
			{ 
					return "nextToPowerMethodSettings";
			}
			else
			{ 
					return "NextToLeaveDevicesPoweredOnSettings";
			}
		}

        /// <summary>
        /// Only SplitPowerKey in the PrivateDeviceDeviceType or AskMe flow goes to
        /// ConfirmCommandsInput; a null device falls through to confirminputs.
        /// </summary>
        private string ResolveAddPrivateDeviceInputViewNextNavigation()
        {
            if ((m_addDeviceFlow == DeviceFlow.PrivateDeviceDeviceType
				|| m_addDeviceFlow == DeviceFlow.AskMe)
				&& ((m_privateDevice != null)
					&& m_privateDevice.InputFeature.InputType.Equals(InputType.SplitPowerKey)))
            {
                return "ConfirmCommandsInput";
            }
            else
            {
                return "confirminputs";
            }
        }

        /// <summary>
        /// Same outcome rules as the power method view: power commands for PrivateDeviceDeviceType,
        /// otherwise teachIr or next depending on whether the device type has inputs.
        /// </summary>
        private string ResolveDelaySettingsViewNext()
        {
            if (m_addDeviceFlow.Equals(DeviceFlow.PrivateDeviceDeviceType))
            {
                return "nextToPowerCommands";
            }
            else
            {
                if (!CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(m_privateDevice.DeviceType))
                {
                    return "teachIr";
                }
                else
                {
                    return "next";
                }
            }
        }

        /// <summary>
        /// Returns to whichever input-fix view opened this one, as recorded under
        /// temp/previousview; any other or missing value goes back to confirming inputs.
        /// </summary>
        private string ResolveInputCommandSelectionViewBackNavigation()
        {
            string prevView = m_stateList.Global.GetState<string>("temp/previousview");
            switch (prevView)
            {
                case "AddAMissingInputView":
                    {
                        return "previousmissinginput";
                    }
                case "FixAnInputView":
                    {
                        return "previousfixinput";
                    }
                default:
                    {
                        return "previoustoConfirminput";
                    }
            }
        }

        /// <summary>
        /// A null device goes straight to the summary. A multi-code device with an account asks the
        /// SCART question when the country calls for it, and otherwise goes to the summary. A
        /// multi-code device without an account, or a single-code device, gets next.
        /// </summary>
        private string ResolveRemoteHandyViewNextNavigation()
        {
            if (m_privateDevice == null)
            {
                return "nexttodevicesummary";
            }
            else
            {
                if (m_privateDevice.IsMultiCode)
                {
                    var account = m_stateList.Global.GetState<Account>("/martiniWeb/account");
                    if (account != null)
                    {
                        var country = account.Properties.CountryType;
                        if (ScartCableInfoProvider.IsScartQuestionApplicable(m_privateDevice, country))
                        {
                            // Recorded so that the SCART view's next resolver sees neither
                            // PowerAndResetView nor collectinputs and continues to the device
                            // summary, unless the flow is ModelTypo.
                            m_stateList.Global.SetState("temp/previousview", "GuidedFlowRemoteHandyViewMultiCode");
                            return "nexttoscartview";
                        }
                        else
                        {
                            return "nexttodevicesummary";
                        }
                    }
                }
                
                return "next";
            }
        }

        /// <summary>
        /// Example: AskMe with IRLibrary, three selected language commands and
        /// AddDeviceHasInputNext false gives teachir_next. With no selected commands the result is
        /// nexttothankyou either way.
        /// </summary>
        private string ResolveCollectInputsViewNextNavigation()
        {
            bool hasInputNext = m_stateList.Global.GetState<bool>("temp/AddDeviceHasInputNext");

            //Issue is caused because user clicks on "My device does not match any condition listed.", and comes to the CollectInputsView. In this View, we donot have an Input
            if (IsDeviceFlowIncorrectModelNumber())
            {
                // Must run before the switch, which reads InputFeature.InputType for the
                // CloseMatch, LastChance, AskMe and ModelTypo flows.
                if (m_privateDevice.InputFeature == null)
                {
                    //so till CollectInputsView, we set Inputs feature as User Feature
                    UserFeatureStore store = StoreFactory<UserFeatureStore>.GetStore(m_stateList);
                    if (store != null)
                    {
                        m_privateDevice.InputFeature = store.InputFeature;
                    }
                }
            }

            switch (m_addDeviceFlow)
            {
                case DeviceFlow.CloseMatch:
                case DeviceFlow.LastChance:
                case DeviceFlow.AskMe:
                    {
                        InputType inputType = m_privateDevice.InputFeature.InputType;

                        switch (inputType)
                        {
                            case InputType.IRLibrary:
                                {
                                    List<CommandToLearn> selectedLanguageCommands = m_stateList.Global.GetState<List<CommandToLearn>>("/temp/selectedLanguageCommands");
                                    if ((selectedLanguageCommands != null) && (selectedLanguageCommands.Count > 0))
                                    {
                                        return hasInputNext ? "nexttothankyou" : "teachir_next";
                                    }
                                    else
                                    {
                                        return "nexttothankyou";
                                    }
                                }

                            // More than one collected input leads to power and reset. For example,
                            // 2 inputs give nexttopowerreset even when SCART applies, 1 input with
                            // SCART gives nexttoscartview, and 1 input without SCART gives
                            // nexttothankyou.
                            case InputType.SplitPowerKey:
                            case InputType.HexCodeExtenderConnectedIR:
                                {
                                    var inputList = m_stateList.Global.GetState<ObservableCollection<DragInputBase>>("temp/privateadddevice/yourInputList");

                                    if (inputList != null && inputList.Count > 1)
                                    {
                                        return "nexttopowerreset";
                                    }
                                    else if (IsScartQuestionApplicable(m_stateList, m_privateDevice))
                                    {
                                        return "nexttoscartview";
                                    }

                                    return "nexttothankyou";
                                }
                            default:
                                {
                                    if (IsScartQuestionApplicable(m_stateList, m_privateDevice))
                                    {
                                        return "nexttoscartview";
                                    }

                                    return "nexttothankyou";
                                }
                        }
                    }
                // When neither power-reset nor SCART applies, ModelTypo ends in teaching IR
                // instead of the thank-you page.
                case DeviceFlow.ModelTypo:
                    {
                        InputType inputType = m_privateDevice.InputFeature.InputType;
                        if(inputType == InputType.SplitPowerKey || inputType == InputType.HexCodeExtenderConnectedIR)
                        {
                            var inputList = m_stateList.Global.GetState<ObservableCollection<DragInputBase>>("temp/privateadddevice/yourInputList");

                            if (inputList != null && inputList.Count > 1)
                            {
                                return "nexttopowerreset";
                            }
                            else
                            {
							    if (!(IsScartQuestionApplicable(m_stateList, m_privateDevice)))
                                {                            
								    return "teachir_next";
							    }
							    else
							    {
								    return "nexttoscartview";  
							    }
                            }
                        }
                        else
                        {
							if (!(IsScartQuestionApplicable(m_stateList, m_privateDevice)))
							{
								return "teachir_next";
							}
							else
							{
								return "nexttoscartview"; 
							}
                        }
                    }
                // PrivateDeviceDeviceType and any other flow skip all checks and go to the
                // thank-you page.
                default:
                    {
                        return "nexttothankyou";
                    }
            }
        }

        /// <summary>
        /// Any exception while reading the flags counts as false, so a failed read leaves the input
        /// feature untouched.
        /// </summary>
        private static bool IsDeviceFlowIncorrectModelNumber()
        {
            try
            {
                bool isMissingModelNumber = GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber");
                bool isIncorrectModelNumber = GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber");

                return (isMissingModelNumber || isIncorrectModelNumber);
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// ModelTypo always moves to teaching IR. Otherwise, arriving from power and reset or from
		/// collecting inputs ends at the thank-you page. Any other previous view, such as the
		/// multi-code marker set by the RemoteHandyView resolver, ends at the device summary.
		/// </summary>
		private string ResolveCollectScartCableInputViewNextNavigation()
		{
			string prevView = m_stateList.Global.GetState<string>("temp/previousview"); 

			if (m_addDeviceFlow == DeviceFlow.ModelTypo)
			{
				return "teachir_next";
			}
		
			if (prevView == "PowerAndResetView" || prevView == "collectinputs")
			{
				return "nexttothankyou";
			}
			else
			{						    
				return "nexttodevicesummary";
			} 
		}

        /// <summary>
        /// ModelTypo confirms inputs; every other flow confirms commands first.
        /// </summary>
        private string ResolveInputSelectionViewNext()
        {
            if (m_addDeviceFlow == DeviceFlow.ModelTypo)
            {
                return "confirminputs";
            }
            else
            {
                return "ConfirmCommandsInput";
            }
        }

        /// <summary>
        /// The flow finishes here only when the previous view is collectinputs, giving teaching IR
        /// for ModelTypo and thank-you otherwise; any other source goes to the device summary.
        /// </summary>
        private string ResolvePowerAndResetViewNext()
        {								
			string prevView = m_stateList.Global.GetState<string>("temp/previousview"); 
			if (prevView == "collectinputs")
            {
                if (m_addDeviceFlow == DeviceFlow.ModelTypo)
                {
                    return "teachir_next";
                }
                else
                {
                    return "nexttothankyou";
                }
            }
            else
            { 
                return "nexttodevicesummary";
            }
        }

        /// <summary>
        /// SplitPowerKey in the AskMe, ModelTypo or PrivateDeviceDeviceType flow returns to the add
        /// private device view; a null device or any other case uses previous.
        /// </summary>
        private string ResolveConfirmCommandsInputMenuViewBackNavigation()
        {
            if ((m_addDeviceFlow == DeviceFlow.AskMe
                        || m_addDeviceFlow == DeviceFlow.ModelTypo
                        || m_addDeviceFlow == DeviceFlow.PrivateDeviceDeviceType)
                    && ((m_privateDevice != null)
                        && m_privateDevice.InputFeature.InputType.Equals(InputType.SplitPowerKey)))
            {
                return "addprivatedeviceprevious";
            }
            else
            {
                return "previous";
            }
        }

        /// <summary>
        /// Returns false when no account is stored; otherwise the account's country and the device
        /// decide through ScartCableInfoProvider.
        /// </summary>
        private static bool IsScartQuestionApplicable(StateList stateList, Data.Web.Device privateDevice)
        {
            var account = stateList.Global.GetState<Account>("/martiniWeb/account");
            if (account != null)
            {
                var country = account.Properties.CountryType;
                if (ScartCableInfoProvider.IsScartQuestionApplicable(privateDevice, country))
                {
                    return true;
                }
            }
            return false;
        }
	}
}
