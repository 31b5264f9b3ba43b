/*
 * Lets the user rename a paired device and switch its type between plug and lamp, then writes the
 * change into the hub's automation config over HBus. OK first checks for an active remote unit,
 * then fetches the config. The GET handler edits the JSON tree stored in GlobalState under
 * "/martiniWeb/automationConfigResponseHbus" and PUTs it back with the stored uri and etags. A 204
 * reply triggers a second GET, whose result refreshes GlobalState and the selected device before
 * ZDeviceEditCompleted is published. Failures other than a timeout on the first GET publish that
 * message as an error popup. Remote plug and unplug events refresh IsOkButtonEnable while the
 * model is active.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class EditZDeviceUserControlModel : ViewModel
    {
        /// <summary>
        /// Property to hold Remote Communicator Instance
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Created on first use by the HBusCommunicator property and kept for the model's lifetime,
        /// so every GET and PUT handler below attaches to the same instance.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;
        private bool m_OpenPopup;
        /// <summary>
        /// Filled by the constructor with the "plug" and "lamp" entries; the SelectedDevice setter
        /// matches device icons against these keys.
        /// </summary>
        private ObservableCollection<KeyPair> m_DeviceTypes = new ObservableCollection<KeyPair>();
        private KeyPair m_SelectedDeviceType;
        private Device m_SelectedDevice;
        /// <summary>
        /// Name being edited in the dialog; it is copied from SelectedDevice.Name and compared
        /// against the hub's stored name before a rename is written.
        /// </summary>
        private string m_ZDeviceName;

        /// <summary>
        /// Custom constructor
        /// </summary>
        public EditZDeviceUserControlModel()
        {
            InitializeDefault();
        }

        /// <summary>
        /// Method to initialize default methods and properties
        /// </summary>
        public void InitializeDefault()
        {
            // The K values must stay lower-case "plug" and "lamp": the icon match, the fallback
            // type string and the group types written to the hub all compare against them.
            this.DeviceTypes.Add(new KeyPair { K = "plug", V = Tasks_Dashboard_Main_DevicesControl.PlugCategoryText });
            this.DeviceTypes.Add(new KeyPair { K = "lamp", V = Tasks_Dashboard_Main_DevicesControl.LampCategoryText });
            RaisePropertyChanged("DeviceTypes");
        }

        /// <summary>
        /// With no remote communicator or active unit, the user is sent to the connect view instead
        /// of contacting the hub. Otherwise a busy indicator is shown and the edit starts with a
        /// config GET, whose handler continues the chain.
        /// </summary>
        public void HandleOkClick()
        {
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
            {
                UIStateHelper.ShowBusy();
                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {
                UIStateHelper.ShowBusy();
                // The handler detaches itself when it fires, so each OK click triggers at most one
                // PUT.
                HBusCommunicator.OnProxyResourceGetCompleted += new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetCompleted);
                // Hot mode is set exactly when the product lacks the advanced automation
                // capability; the same line precedes every GET and PUT in this class.
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.AUTOMATION_ADVANCED_CAPABILITY, false);
                HBusCommunicator.GetAutomationConfig();
            }
        }
     
        /// <summary>
        /// Used both when no unit is active and when the first GET times out. The flag set here
        /// tells the connect view that it was reached from this edit; Activated clears it again.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.EDIT_ZWAVEDEVICE, UserEventType.SYSTEM, TargetType.ZWAVEDEVICELIST, SubType.PAGE, new NameValuePair { Name = "comment", Value = "ZScanViewModel: NavigateToConnectRemoteAndHubInfoView()" });

                // Any pending HBus operation is cancelled before the view changes, and the busy
                // indicator shown by the caller is hidden.
                RemoteCommunicator.CancelCurrentOperation();
                GlobalState.SetValue("martiniWeb/IsEditZigbeeZWaveDevice", true);
                UIStateHelper.HideBusy();
                base.Navigate("connectRemoteAndHubInfoView");
            });
        }

        /// <summary>
        /// Method is triggered normally at ViewModel creation and first usage. Also see <see cref="Activated"/>.
        /// Use this method to lazily initialize the ViewModel. Ideally you use the constructor to do very basic initialization 
        /// of the ViewModel and use this method to do more complex work.
        /// </summary>
        protected override void Activated()
        {
            // Clears the flag set by NavigateToConnectRemoteAndHubInfoView, so returning to this
            // view starts without the connect-view hint.
            GlobalState.SetValue("martiniWeb/IsEditZigbeeZWaveDevice", false);
            base.Activated();
            // Subscriptions live only between Activated and Deactivated, so a model that is not
            // shown does not react to unit events.
            HookRemoteEvents();
            // The unit may have connected or gone while the model was inactive, so the button
            // state is re-read on activation.
            RaisePropertyChanged("IsOkButtonEnable");
        }

        /// <summary>
        /// Method is triggered when a ViewModel is valid but another ViewModel is Activated. Use this method to 
        /// do cleanup.
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            UnHookRemoteEvents();
        }

        /// <summary>
        /// Method to hook Remote Communicator events.
        /// </summary>
        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnPlugged);
        }

        /// <summary>
        /// Method to unhook Remote Communicator events.
        /// </summary>
        private void UnHookRemoteEvents()
        {
            // Removing a freshly built delegate works because delegate equality compares target
            // and method, so it matches the one added in HookRemoteEvents.
            RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged -= new EventHandler(RemoteCommunicator_UnitUnPlugged);
        }

        /// <summary>
        /// Connection success handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // IsOkButtonEnable is computed from ActiveUnit, so a change notification is all that
            // is needed for the UI to re-read it.
            RaisePropertyChanged("IsOkButtonEnable");
        }

        /// <summary>
        /// UnPduug handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RemoteCommunicator_UnitUnPlugged(object sender, System.EventArgs e)
        {
            RaisePropertyChanged("IsOkButtonEnable");
        }

        /// <summary>
        /// Final step of the chain, run after a successful PUT. It shares
        /// OnProxyResourceGetCompleted with the first GET handler, so it must detach itself or the
        /// next GET would run both handlers.
        /// </summary>
        private void HBusCommunicator_OnProxyResourceGetAfterPutCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            HBusCommunicator.OnProxyResourceGetCompleted -= new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetAfterPutCompleted);

            SmartDispatcher.BeginInvoke(() =>
            {
                // The popup closes whether or not the refresh succeeded.
                OpenPopup = false;
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: HBusCommunicator_OnProxyResourceGetAfterPutCompleted" });

                    // The fresh config replaces the cached one only here, after the hub has
                    // accepted the PUT.
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);

                    // The local device takes the new name and icon only after the hub is updated,
                    // so listeners of ZDeviceEditCompleted see the saved state.
                    SelectedDevice.Name = ZDeviceName;
                    // The key maps back to an icon: "plug" gives Icon.Plug and "lamp" gives
                    // Icon.Lamp. Any other key, or no selected type, keeps the current icon.
                    if (SelectedDeviceType != null)
                        SelectedDevice.Icon = SelectedDeviceType.K.Equals("plug", StringComparison.OrdinalIgnoreCase) ? Icon.Plug : SelectedDeviceType.K.Equals("lamp", StringComparison.OrdinalIgnoreCase) ? Icon.Lamp : SelectedDevice.Icon;

                    Messenger.Publish(new ZDeviceEditCompleted() { EditDevice = SelectedDevice });
                    UIStateHelper.HideBusy();
                }
                else
                {
                    // The exception field becomes "code description", or stays empty when no
                    // response arrived.
                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: HBusCommunicator_OnProxyResourceGetAfterPutCompleted" }, new NameValuePair { Name = "exception", Value = "" + (e != null ? e.ErrorCode + " " + (e.ErrorDescription ?? string.Empty) : string.Empty) });

                    UIStateHelper.HideBusy();
                    Messenger.Publish(new ZDeviceEditCompleted() { IsErrorPopup = true, ErrorPopupTitle = ZDeviceEditTitle, ErrorPopupInfo1 = Tasks_Dashboard_Main_DevicesControl.ZDeviceEditErrorInfo });
                }
            });
        }

        /// <summary>
        /// Reacts to the GET started by HandleOkClick. On success it edits the raw stored JSON, not
        /// the typed e.Data, so fields this model does not know about go back to the hub unchanged.
        /// e.Data is used only to look up the device's current type.
        /// </summary>
        private void HBusCommunicator_OnProxyResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            HBusCommunicator.OnProxyResourceGetCompleted -= new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetCompleted);

            SmartDispatcher.BeginInvoke(() =>
            {
                // Any failure ends the chain here: no PUT is sent. A success status is taken to be
                // an ErrorCode of exactly 200 with data present.
                if (e == null || e.ErrorCode != 200 || e.Data == null)
                {
                    UIStateHelper.HideBusy();
                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: HBusCommunicator_OnProxyResourceGetCompleted Failed" }, new NameValuePair { Name = "exception", Value = "" + (e != null ? e.ErrorCode + " " + (e.ErrorDescription ?? string.Empty) : string.Empty) });
                    UIStateHelper.HideBusy();

                    // A timeout sends the user to the connect view with no error popup; every
                    // other failure shows the error popup and closes the dialog.
                    if (e != null && e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
                    {
                        NavigateToConnectRemoteAndHubInfoView();
                    }
                    else
                    {
                        Messenger.Publish(new ZDeviceEditCompleted() { IsErrorPopup = true, ErrorPopupTitle = ZDeviceEditTitle, ErrorPopupInfo1 = Tasks_Dashboard_Main_DevicesControl.ZDeviceEditErrorInfo });
                        OpenPopup = false;
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: HBusCommunicator_OnProxyResourceGetCompleted" });

                    // Without devices in the response or a Udn on the selected device, no request
                    // is built or sent.
                    if (e.Data.devices != null && !string.IsNullOrEmpty(SelectedDevice.Udn))
                    {
                        // Reads data.resource from the JSON string cached in GlobalState; the
                        // edits below change this tree, which then becomes the PUT body.
                        var resource = (JObject)((JObject)JObject.Parse(GlobalState.GetValue<string>("/martiniWeb/automationConfigResponseHbus"))["data"])["resource"];
                        var devices = (JObject)resource["devices"];

                        // With no type selected, fall back to the device's current icon in lower
                        // case, e.g. Icon.Lamp gives "lamp". That matches the "plug"/"lamp" keys
                        // used in DeviceTypes.
                        string newTypeValue = SelectedDeviceType != null ? SelectedDeviceType.K : SelectedDevice.Icon.ToString().ToLower();
                        // Device entries are keyed by Udn, and only the entry whose key equals the
                        // selected device's Udn, compared case-sensitively, is changed.
                        foreach (var kp in devices)
                        {
                            if (kp.Key.Equals(SelectedDevice.Udn))
                            {
                                // Finds the typed device whose gatewayDeviceId is the same Udn;
                                // its type field tells CheckAndUpdateDeviceCategory whether the
                                // category changed.
                                var currentDevice = e.Data.devices.Values.Where(d => d.gatewayDeviceId.Equals(SelectedDevice.Udn)).FirstOrDefault();
                 
                                var value = (JObject)kp.Value;

                                CheckAndUpdateDeviceCategory(resource, newTypeValue, kp, currentDevice);

                                // The hub's "name" is never overwritten; a differing name is
                                // written as a "rename" property, added if absent and replaced if
                                // present. For example, a stored name "Desk" with ZDeviceName
                                // "desk" writes nothing, because the compare ignores case, while
                                // "Kitchen" writes rename "Kitchen".
                                string rename = (string)value["rename"];
                                if (!((object)value["name"]).ToString().Equals(ZDeviceName, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (rename == null)
                                        value.Add(new JProperty("rename", new JValue(ZDeviceName)));
                                    else
                                        value["rename"] = ZDeviceName;
                                }
                            }
                        }

                        // Uri, hetag and etag come from the same cached response the resource was
                        // taken from, so the PUT refers to the config version that was just
                        // edited.
                        var request = new ProxyPutRequest();
                        request.Resource = resource;
                        request.Uri = (string)JObject.Parse(GlobalState.GetValue<string>("/martiniWeb/automationConfigResponseHbus"))["data"]["uri"];
                        request.HEtag = (string)JObject.Parse(GlobalState.GetValue<string>("/martiniWeb/automationConfigResponseHbus"))["data"]["hetag"];
                        request.ETag = (string)JObject.Parse(GlobalState.GetValue<string>("/martiniWeb/automationConfigResponseHbus"))["data"]["etag"];

                        // Attached just before the PUT; the handler detaches itself when it fires.
                        HBusCommunicator.OnProxyResourcePutCompleted += new EventHandler<JsonPostResponseEventArgs<JObject>>(HBusCommunicator_OnProxyResourcePutCompleted);
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.AUTOMATION_ADVANCED_CAPABILITY, false);
                        HBusCommunicator.PutAutomationConfig<ProxyPutRequest>(request);
                    }
                }
            });
        }

        /// <summary>
        /// Method to check and update device category in automation config
        /// </summary>
        /// <param name="sourceResource"></param>
        /// <param name="selectedGroup"></param>
        /// <param name="device"></param>
        /// <param name="modifiedDevice"></param>
        private void CheckAndUpdateDeviceCategory(JObject sourceResource, string selectedGroup, KeyValuePair<string, JToken> device, Data.Web.AutomationDevice modifiedDevice)
        {
            // Groups are edited only when the device's current type differs from the chosen one,
            // ignoring case; a pure rename leaves all groups alone.
            if (!modifiedDevice.type.Equals(selectedGroup, StringComparison.OrdinalIgnoreCase))
            {
                // Each group is either grown or shrunk. Example: moving u1 from lamp to plug with
                // auto groups A(plug, [x]) and B(lamp, [u1, y]) gives A [x, u1] and B [y].
                foreach (var grp1 in (JObject)sourceResource["groups"])
                {
                    var grp = (JObject)grp1.Value;

                    var deviceIds = (JArray)grp["deviceIds"];
                    // The ids are copied to strings so the group can be checked for the Udn
                    // without comparing JTokens.
                    var allDeviceIds = deviceIds.Select(d => ((string)d)).ToList<string>();
                    //Check if extending category devices
                    if (((string)grp["groupType"]).Equals(selectedGroup) && ((bool)grp["auto"]) && !allDeviceIds.Contains(SelectedDevice.Udn))
                    {
                        // The device joins only an automatic group of the chosen type, matched
                        // case-sensitively. Any other group, including a matching one that is not
                        // automatic or already lists the Udn, goes to the removal pass.
                        deviceIds.Add(new JValue(SelectedDevice.Udn));
                    }
                    //Check if shrinking other category   
                    else
                    {
                        //Check if the udn needs to be removed from this category
                        for (int i = deviceIds.Count - 1; i >= 0; i--)
                        {
                            // The loop runs from the end so that removing an entry does not shift
                            // the indexes still to be visited.
                            if (deviceIds[i].ToString().Equals(device.Key, StringComparison.OrdinalIgnoreCase))
                            {
                                // A manual group whose only member is this device is kept and
                                // retyped, as with C(lamp, auto false, [u1]) becoming plug,
                                // instead of being left empty.
                                if (deviceIds.Count == 1 && !grp.Value<bool>("auto"))
                                {
                                    // Yields the same string as the selectedGroup argument passed
                                    // by the GET handler.
                                    grp["groupType"] = SelectedDeviceType != null ? SelectedDeviceType.K.ToString() : SelectedDevice.Icon.ToString().ToLower();
                                }
                                else
                                {
                                    deviceIds.Remove(deviceIds[i]);
                                }
                            }
                        }
                    }
                }
            }
        }
        #region HandleCLicks

        /// <summary>
        /// Closes the dialog and publishes a completion with no device and no error, so listeners
        /// can tell a cancel from a successful edit.
        /// </summary>
        public void HandleCancelClick()
        {
            OpenPopup = false;
            Messenger.Publish(new ZDeviceEditCompleted() );

        }

        /// <summary>
        /// Handles the PUT reply. Success needs transport code 200 with data, and then a "code" of
        /// 204 inside the returned JSON; anything else shows the error popup.
        /// </summary>
        private void HBusCommunicator_OnProxyResourcePutCompleted(object sender, JsonPostResponseEventArgs<JObject> e)
        {
            HBusCommunicator.OnProxyResourcePutCompleted -= new EventHandler<JsonPostResponseEventArgs<JObject>>(HBusCommunicator_OnProxyResourcePutCompleted);

            SmartDispatcher.BeginInvoke(() =>
            {
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: Automation config updated successfully into Hub." });

                    // The busy indicator is hidden here on every branch, before the refresh GET.
                    UIStateHelper.HideBusy();
                    if (e.Data.Value<int>("code") == 204)
                    {
                        // Flags the account for sync once the hub reports the change as saved.
                        Account.SetAccountSyncRequired(true, false);
                        // A second GET refreshes the cached config;
                        // HBusCommunicator_OnProxyResourceGetAfterPutCompleted then applies the
                        // name and icon locally.
                        HBusCommunicator.OnProxyResourceGetCompleted += new EventHandler<JsonPostResponseEventArgs<AutomationConfig>>(HBusCommunicator_OnProxyResourceGetAfterPutCompleted);
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.AUTOMATION_ADVANCED_CAPABILITY, false);
                        HBusCommunicator.GetAutomationConfig();
                    }
                    else
                    {
                        // The hub answered the PUT but not with 204, so the edit is treated as
                        // failed.
                        OpenPopup = false;
                        Messenger.Publish(new ZDeviceEditCompleted() { IsErrorPopup = true, ErrorPopupTitle = ZDeviceEditTitle, ErrorPopupInfo1 = Tasks_Dashboard_Main_DevicesControl.ZDeviceEditErrorInfo });
                    }
                }
                else
                {
                    // On transport failure the error is published before it is logged, and the
                    // popup is closed last.
                    Messenger.Publish(new ZDeviceEditCompleted() { IsErrorPopup = true, ErrorPopupTitle = ZDeviceEditTitle, ErrorPopupInfo1 = Tasks_Dashboard_Main_DevicesControl.ZDeviceEditErrorInfo });

                    ClientSideLogger.Log(TargetOperation.PUT_AUTOMATION_CONFIG, UserEventType.SYSTEM, TargetType.AUTOMATION_CONFIG, SubType.CUSTOM, new NameValuePair { Name = "comment", Value = "EditZDeviceUserControlModel: Issues in automation config update into hub." }, new NameValuePair { Name = "exception", Value = "" + (e != null ? e.ErrorCode + " " + (e.ErrorDescription ?? string.Empty) : string.Empty) });

                    UIStateHelper.HideBusy();
                    OpenPopup = false;
                }
            });
        }
        #endregion

        #region Properties

        public HBusCommunicator HBusCommunicator
        {
            // Built on first access with the RemoteCommunicator set at that moment; later changes
            // to RemoteCommunicator do not reach the cached instance.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(this.RemoteCommunicator)); }
        }

        /// <summary>
        /// OpenPopup
        /// </summary>
        public bool OpenPopup
        {
            get { return m_OpenPopup; }
            set
            {
                m_OpenPopup = value;
                RaisePropertyChanged("OpenPopup");
            }
        }

        /// <summary>
        /// DeviceTypes
        /// </summary>
        public ObservableCollection<KeyPair> DeviceTypes
        {
            get { return m_DeviceTypes; }
            set
            {
                m_DeviceTypes = value;
                RaisePropertyChanged("DeviceTypes");
            }
        }
        /// <summary>
        /// SelectedDeviceType
        /// </summary>
        public KeyPair SelectedDeviceType
        {
            get { return m_SelectedDeviceType; }
            set
            {
                m_SelectedDeviceType = value;
                RaisePropertyChanged("SelectedDeviceType");
                // IsTypeEditVisbile depends on this property, so its notification is raised here
                // too.
                RaisePropertyChanged("IsTypeEditVisbile");
            }
        }

        /// <summary>
        /// SelectedDevice passed
        /// </summary>
        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                // Setting the device also resets the edit fields: the type comes from the icon and
                // the edited name from the device's name.
                m_SelectedDevice = value;

                if (m_SelectedDevice != null && DeviceTypes != null)
                {
                    // Preselects the type whose key equals the icon name, ignoring case, e.g.
                    // Icon.Plug picks "plug". For any other icon the selection is null, which
                    // hides the type combo through IsTypeEditVisbile.
                    SelectedDeviceType = DeviceTypes.FirstOrDefault(typ => typ.K.Equals(m_SelectedDevice.Icon.ToString(), StringComparison.OrdinalIgnoreCase));
                }
                // With a null device, ZDeviceName keeps its previous value.
                if (m_SelectedDevice != null)
                    ZDeviceName = m_SelectedDevice.Name;


                // ZDeviceEditTitle is computed from the device's name, so it is notified along
                // with the device.
                RaisePropertyChanged("SelectedDevice");
                RaisePropertyChanged("ZDeviceName");
                RaisePropertyChanged("SelectedDeviceType");
                RaisePropertyChanged("ZDeviceEditTitle");
            }
        }

        /// <summary>
        /// Is the TypeEdit Combo visible
        /// </summary>
        public bool IsTypeEditVisbile
        {
            // Null only when the device's icon matched neither "plug" nor "lamp", so the type
            // cannot be changed for other devices.
            get { return (SelectedDeviceType != null); }
        }

        /// <summary>
        /// ZDevice name
        /// </summary>
        public string ZDeviceName
        {
            get { return m_ZDeviceName; }
            set
            {
                m_ZDeviceName = value;
                RaisePropertyChanged("ZDeviceName");
            }
        }

        public string ZDeviceEditTitle
        {
            // Formats the resource title with the device's name, or with an empty string when no
            // device is set.
            get { return string.Format(Tasks_Dashboard_Main_DevicesControl.ZDeviceEditTitle, SelectedDevice == null ? string.Empty : SelectedDevice.Name); }
        }

        /// <summary>
        /// Is the Ok button enabled
        /// </summary>
        public bool IsOkButtonEnable
        {
            // Mirrors the check at the start of HandleOkClick; the unit event handlers and
            // Activated raise change notifications for it.
            get { return RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null; }
        }
        #endregion
    }
}
