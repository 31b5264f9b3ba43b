/*
 * Handles revert-device request messages from Messenger by undoing or adjusting the device being
 * added in the current flow. Each message stores its callback and language version id in fields,
 * and the handler reads the pending device from GlobalState. Depending on the message's action and
 * the recorded flow path or previous view, it deletes that device, sends its chosen language
 * version, or restores the default language version. Each of these paths finishes in
 * RaiseCallback, either directly or after the asynchronous delete or update completes, and
 * RaiseCallback clears the per-request fields. The subscription is made in the constructor and
 * released in Dispose.
 */
namespace Calbelia.Harmony.Web.Library.Models.Device
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.Messages;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Ninject.Core;

    /// <summary>
    /// Only one instance is created, so this single subscription serves every revert request.
    /// </summary>
    [Singleton]
    public class DeviceOrchestrator : IDisposable
    {
        /// <summary>
        /// Previous view ids for which RevertOrUpdate restores the default language instead of
        /// deleting the device.
        /// </summary>
        private const string GuidedFlowRemoteHandyViewMultiCode = "GuidedFlowRemoteHandyViewMultiCode";
        private const string AddPrivateDevice = "addprivatedevice";
        /// <summary>
        /// Per-request state set by the message handler and reset by RaiseCallback.
        /// </summary>
        private Action m_Callback;
        private Device m_Device;
        private GlobalLanguageVersionId m_GlobalLanguageVersionId;

        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public IWebDeletionManager DeletionManager { get; set; }

        public DeviceOrchestrator()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            Messenger.Subscribe<RevertDeviceRequestMessage>(this.HandleReverDeviceRequest);
        }

        private void DeInitialize()
        {
            Messenger.Unsubscribe<RevertDeviceRequestMessage>(this.HandleReverDeviceRequest);
        }

        public void HandleReverDeviceRequest(RevertDeviceRequestMessage message)
        {
            this.m_Callback = message.CallBack;
            this.m_GlobalLanguageVersionId = message.GlobalLanguageVersionId;
            this.m_Device = GlobalState.GetValue<Device>("/temp/addDevice");
            DeviceFlow deviceFlow = GlobalState.DeviceFlow;
            // If there is no pending device, the flow is DeviceFlowIR, or the product lacks the
            // multi-device capability, nothing is changed and the callback runs at once.
            if (this.m_Device != null && deviceFlow != DeviceFlow.DeviceFlowIR && GlobalState.Product.HasCapability(SupportedCapability.MultiDevice, false))
            {
                // An action string matching none of these cases changes nothing and raises no
                // callback.
                switch (message.RevertAction)
                {
                    case "Revert":
                        {
                            DeleteDevice();
                            break;
                        }
                    case "UpdateLanguage":
                        {
                            UpdateGlobalLanguageVersionId();
                            break;
                        }
                    case "RevertOrUpdate":
                        {
                            DeviceFlow addDeviceFlowPath = GlobalState.GetValue<DeviceFlow>("temp/adddevice/adddeviceflowpath");
                            string previousViewId = GlobalState.GetValue<string>("temp/previousview");
                            // For example, a device reached through DeviceSearch, or a previous
                            // view of "addprivatedevice", keeps the device and only resets its
                            // language; any other path deletes it.
                            if (addDeviceFlowPath == DeviceFlow.DeviceSearch ||
                                addDeviceFlowPath == DeviceFlow.DeviceGlobalLanguageVersionSelectView ||
                                previousViewId == GuidedFlowRemoteHandyViewMultiCode ||
                                previousViewId == AddPrivateDevice)
                            {
                                RevertGlobalLanguageVersion();
                            }
                            else
                            {
                                DeleteDevice();
                            }

                            break;
                        }
                }
            }
            else
            {
                RaiseCallback();
            }
        }

        private void DeleteDevice()
        {
            ObservableCollection<DeviceId> idsToDelete = new ObservableCollection<DeviceId>();
            // Only an id converting to a value above zero is sent for deletion; an id of 0 or no
            // id skips the server call and goes straight to the callback.
            if (this.m_Device != null && this.m_Device.Id != null && Convert.ToInt64(this.m_Device.Id.Value) > 0)
            {
                idsToDelete.Add(this.m_Device.Id);
            }

            if (idsToDelete.Count > 0)
            {
                // The delete runs asynchronously, and DeleteDeviceCompleted continues the flow.
                this.DeletionManager.DeleteDevicesAsync(GlobalState.Account.Id, idsToDelete, this.DeleteDeviceCompleted, null);
            }
            else
            {
                RaiseCallback();
                UIStateHelper.HideBusy();
            }
        }

        private void DeleteDeviceCompleted(ResponseData result)
        {
            if (GlobalState.Account.Devices != null)
            {
                // Removes the matching device, found by Id, from the account's cached device list
                // so that this list agrees with the deletion.
                Device queryDevice = GlobalState.Account.Devices.FirstOrDefault<Device>(d => d.Id != null && d.Id.Equals(this.m_Device.Id));
                if (queryDevice != null)
                {
                    GlobalState.Account.Devices.Remove(queryDevice);
                }
            }

            // Clears the id on the held device object after the account list has been updated.
            this.m_Device.Id = null;
            RaiseCallback();
            UIStateHelper.HideBusy();
        }

        private void RevertGlobalLanguageVersion()
        {
            GlobalLanguageVersionId globalLanguageVersionId = GlobalState.GetValue<GlobalLanguageVersionId>("temp/defaultGlobalLanguageVersionId");
            if (globalLanguageVersionId != null)
            {
                // An update is sent only when the device has a version id that differs from the
                // default, so a device already on the default just gets the callback.
                if (this.m_Device.GlobalDeviceVersionId != null && !globalLanguageVersionId.Equals(this.m_Device.GlobalDeviceVersionId))
                {
                    UpdateLanguageOperation oper = new UpdateLanguageOperation()
                    {
                        ParentAccount = GlobalState.Account.Id,
                        DeviceId = this.m_Device.Id,
                        GlobalLanguageVersionId = globalLanguageVersionId,
                        DeviceSetupState = GlobalState.GetRecommendedDeviceSetupState(ContinuedSetupHelpDeviceFlow.AddDevice),
                        DeviceState = GlobalState.GetRecommendedDeviceState(ContinuedSetupHelpDeviceFlow.AddDevice)
                    };

                    this.DeviceManager.UpdateMyDataAsync(oper, this.UpdateLanguageCompleted, null);
                }
                else
                {
                    RaiseCallback();
                }
            }
            else
            {
                RaiseCallback();
            }
        }

        public void UpdateGlobalLanguageVersionId()
        {
            if (this.m_GlobalLanguageVersionId != null)
            {
                // The busy indicator shown here is hidden by RaiseCallback only when no callback
                // was supplied; otherwise hiding it is left to the callback.
                UIStateHelper.ShowBusy();
                UpdateLanguageOperation oper = new UpdateLanguageOperation()
                {
                    ParentAccount = GlobalState.Account.Id,
                    DeviceId = this.m_Device.Id,
                    GlobalLanguageVersionId = this.m_GlobalLanguageVersionId,
                    DeviceSetupState = GlobalState.GetRecommendedDeviceSetupState(ContinuedSetupHelpDeviceFlow.AddDevice),
                    DeviceState = GlobalState.GetRecommendedDeviceState(ContinuedSetupHelpDeviceFlow.AddDevice)
                };

                this.DeviceManager.UpdateMyDataAsync(oper, this.UpdateLanguageCompleted, null);
            }
            else
            {
                RaiseCallback();
            }
        }

        /// <summary>
        /// Completion does not inspect the returned ids or response and only raises the callback.
        /// </summary>
        private void UpdateLanguageCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            RaiseCallback();
        }

        private void RaiseCallback()
        {
            // Per-request fields are reset before the callback runs.
            this.m_Device = null;
            this.m_GlobalLanguageVersionId = null;
            if (this.m_Callback != null)
            {
                this.m_Callback();
            }
            else
            {
                // With no callback to continue the flow, the busy indicator is hidden here so it
                // does not stay on screen.
                UIStateHelper.HideBusy();
            }

            this.m_Callback = null;
        }

        public void Dispose()
        {
            // Unsubscribing stops Messenger from delivering further requests to this instance.
            this.DeInitialize();
        }
    }
}
