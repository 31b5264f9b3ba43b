/*
 * Drives IR language detection for a device being taught. It asks the web device manager for
 * commands to learn and raises OnCommandReadyToLearn for each one the user still has to learn. It
 * then resubmits the learned commands until the service reports success, a need for more commands,
 * no match or a troubleshooting state. On success it stores the update operation and language id
 * in global state, then either reports Next at once on SmartIr products or first adds a private
 * device and sends the operation for it. Outcomes reach listeners as strings through
 * OnDetectLanguageCompleted, and WebDeviceManager, Device and State must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Messages;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.Models
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class DetectLanguage : IDetectLanguage
    {
        /// <summary>
        /// Command counts passed to DetectLanguageAsync for the first request and for each
        /// resubmission; both ask for one command at a time.
        /// </summary>
        private const int initialNumberOfCommandsToFetch = 1;
        private const int numberOfCommandsToFetchForSubmit = 1;
        
        Device m_Device;
        /// <summary>
        /// Commands the user has already learned, replaced by SubmitDetectedCommands and reset to
        /// empty by AddCommandsToLearn; NeedMoreCommands replies are filtered against it by name.
        /// </summary>
        protected ObservableCollection<LearnedCommand> m_LearnedCommands;
        /// <summary>
        /// Operation from a successful detection, kept until UpdateMyDataComplete so the id of the
        /// device added in between can be filled in.
        /// </summary>
        protected UpdateLanguageOperation m_UpdateLanguageOperation;
        protected Data.AddDevice m_AddDevice;
        /// <summary>
        /// Copy of the device under /temp/addDevice taken when the global search starts; it is
        /// written back there on a match.
        /// </summary>
        Device m_CurrentDevice;

        #region P R O P E R T I E S

        public IWebDeviceManager WebDeviceManager { get; set; }
        public Calbelia.Harmony.Web.Data.Access.Interfaces.IWebGlobalDeviceManager GlobalDeviceManager { get; set; }
        public Device Device { 
            get { return m_Device; }
            set { m_Device = value; }
        }
        public StateList State { get; set; }

        #endregion

        #region B I N D I N G S

        /// <summary>
        /// Both events start with an empty delegate, so raising them without subscribers does not
        /// throw.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<CommandToLearn>> OnCommandReadyToLearn = delegate { };
        public event EventHandler<Library.Common.EventArgs<string>> OnDetectLanguageCompleted = delegate { };

        #endregion

        #region C O N S T R U C T O R S

        public DetectLanguage()
        {
        }

        #endregion

        #region P U B L I C


        public void TryLastChanceGuess()
        {
            SearchForGlobalDevice();
        }

        private void SearchForGlobalDevice()
        {
            // The search works on the device stored under /temp/addDevice, not on the Device
            // property.
            m_CurrentDevice = GlobalState.GetValue<Device>("/temp/addDevice");

            SearchGlobalDevice gDevice = new SearchGlobalDevice
            {
                Device = m_CurrentDevice,
                DeviceManager = WebDeviceManager,
                States = State,
                GlobalDeviceSearchType = GlobalDeviceSearchType.OrderedByLanguageDistance
            };
            gDevice.Search(DeviceSearchCompleted);
        }

        /// <summary>
        /// Maps search results to completion strings: Match and DeviceAdded become Abort, and
        /// LastChanceMatch passes through; both of these also store the device back in global
        /// state. PrivateMatch becomes BestGuessFailed, and any other value raises no event.
        /// </summary>
        protected void DeviceSearchCompleted(Calbelia.Harmony.Web.Library.Common.EventArgs<string> e)
        {
            if (e.Value.Equals("Match") || e.Value.Equals("DeviceAdded"))
            {
                GlobalState.SetValue("/temp/addDevice", m_CurrentDevice);
                OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("Abort"));
            }
            else if (e.Value.Equals("LastChanceMatch"))
            {
                GlobalState.SetValue("/temp/addDevice", m_CurrentDevice);
                OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("LastChanceMatch"));
            }
            else if(e.Value.Equals("PrivateMatch"))
            {
                OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("BestGuessFailed"));
            }
        }

        /// <summary>
        /// Stores the commands so that a later NeedMoreCommands reply can skip them, then sends
        /// them with the device type for detection.
        /// </summary>
        public void SubmitDetectedCommands(ObservableCollection<LearnedCommand> commands)
        {
            m_LearnedCommands = commands;
            WebDeviceManager.DetectLanguageAsync(m_Device.DeviceType, numberOfCommandsToFetchForSubmit, commands, this.SubmitDetectedCommandsComplete);
        }

        protected void SubmitDetectedCommandsComplete(DetectLanguageResult result, string error, ResponseData response)
        {
            // A missing result or response, a response error or a cancellation all report Failed.
            if (result != null && response != null && response.Error == null && response.Cancelled == false)
            {
                switch (result.Status)
                {
                    case DetectLanguageStatus.Success:
                        m_UpdateLanguageOperation = result.UpdateLanguageOperation;
                        GlobalState.SetValue("temp/UpdateLanguageOperation", m_UpdateLanguageOperation);
                        GlobalLanguageVersionId id = result.BestLanguage;
                        // Falls back to the operation's language version id when the result names
                        // no best language; if both are null, null is stored.
                        if (id == null && result.UpdateLanguageOperation != null)
                            id = result.UpdateLanguageOperation.GlobalLanguageVersionId;
                        GlobalState.SetValue("temp/globalLanguageVersionId", id);

                        // On SmartIr products the flow moves on directly; otherwise Next is
                        // reported only after SaveDevice and UpdateMyDataComplete finish.
                        if (GlobalState.Product.HasCapability(SupportedCapability.SmartIr))
                        {
                            OnDetectLanguageCompleted(this, new Library.Common.EventArgs<string>("Next"));
                        }
                        else
                        {
                            // save device
                            SaveDevice();
                        }
                        
                        break;
                    case DetectLanguageStatus.NeedMoreCommands:
                        // display commands to learn
                        foreach (CommandToLearn cmd in result.DetectLanguageCommands)
                        {
                            // Only commands not already learned are raised; for example, if Power
                            // was submitted and the service asks for Power and Mute, only Mute is
                            // raised.
                            if (FindCommandByName(cmd.Name) == null)
                                OnCommandReadyToLearn(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<CommandToLearn>(cmd));
                        }
                        break;
                    case DetectLanguageStatus.FailedNoLanguageMatched:
                        OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("NoLanguageMatch"));
                        break;
                    case DetectLanguageStatus.Troubleshoot:
                        // troubleshoot
                        if (GlobalState.Product.HasCapability(SupportedCapability.GuidanceMessageControl))
                            Calbelia.Harmony.Web.Library.Common.Messenger.Publish(new CancelIrLearnRequest());
                        else
                            TryLastChanceGuess();
                        break;
                    default:
                        OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("Failed"));
                        break;
                }
            }
            else
            {
                OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("Failed"));
            }
        }

        /// <summary>
        /// Starts detection with an empty command list so that the service returns the first
        /// command to learn.
        /// </summary>
        public void PopulateInitialLanguageList()
        {
            ObservableCollection<LearnedCommand> commands = new ObservableCollection<LearnedCommand>();

            WebDeviceManager.DetectLanguageAsync(Device.DeviceType, initialNumberOfCommandsToFetch, commands, PopulateInitialLanguageListComplete);
        }

        protected void PopulateInitialLanguageListComplete(DetectLanguageResult result, string error, ResponseData response)
        {
            // On failure or cancellation nothing is raised, so no commands are offered.
            if (result != null && response != null && response.Cancelled == false && response.Error == null)
            {
                AddCommandsToLearn(result.DetectLanguageCommands);
            }
        }

        private void SaveDevice()
        {
            // Adds m_Device as a private device characterized by language detection;
            // addDevice_OnDeviceAdded continues once the id is known.
            m_AddDevice = new Data.AddDevice
            {
                Device = m_Device,
                DeviceManager = WebDeviceManager,
                States = State
            };

            m_AddDevice.OnDeviceAdded += new EventHandler<Library.Common.EventArgs<long>>(addDevice_OnDeviceAdded);
            m_AddDevice.AddPrivateDevice(DeviceCharacterizationType.DetectLanguage);
        }

        protected void addDevice_OnDeviceAdded(object sender, Library.Common.EventArgs<long> e)
        {
            // Unhooks and drops the helper so each save uses a fresh one.
            m_AddDevice.OnDeviceAdded -= addDevice_OnDeviceAdded;
            m_AddDevice = null;

            // The operation is null when the detection result carried none, and it is then sent as
            // is.
            if (m_UpdateLanguageOperation != null)
            {
                m_UpdateLanguageOperation.DeviceId = new DeviceId { Value = e.Value };

                Account account = GlobalState.GetValue<Account>("/martiniWeb/account");
                // A missing account or account id gives a parent account value of 0.
                m_UpdateLanguageOperation.ParentAccount = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value };
                m_UpdateLanguageOperation.DeviceSetupState = GlobalState.GetRecommendedDeviceSetupState(Library.Common.ContinuedSetupHelpDeviceFlow.OkLearnButton);
                m_UpdateLanguageOperation.DeviceState = GlobalState.GetRecommendedDeviceState(Library.Common.ContinuedSetupHelpDeviceFlow.OkLearnButton);
            }

            WebDeviceManager.UpdateMyDataAsync(m_UpdateLanguageOperation, UpdateMyDataComplete, null);
        }

        protected void UpdateMyDataComplete(Dictionary<Guid, AbstractId> results, ResponseData result)
        {
            // Clears the operation before reporting; a null response counts as success and reports
            // Next.
            m_UpdateLanguageOperation = null;
            if (result != null && (result.Error != null || result.Cancelled))
            {
                OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("Failed"));
                return;
            }
            OnDetectLanguageCompleted(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<string>("Next"));
        }

        private void AddCommandsToLearn(ObservableCollection<CommandToLearn> commandsToLearn)
        {
            m_LearnedCommands = new ObservableCollection<LearnedCommand>();
            foreach (CommandToLearn cmd in commandsToLearn)
            {
                OnCommandReadyToLearn(this, new Calbelia.Harmony.Web.Library.Common.EventArgs<CommandToLearn>(cmd));
            }
        }

        private LearnedCommand FindCommandByName(string commandName)
        {
            foreach (LearnedCommand cmd in m_LearnedCommands)
            {
                if (cmd.Name == commandName)
                    return cmd;
            }
            return null;
        }

        #endregion
    }

}
