/*
 * Drives one step of a guided activity setup flow in which the user picks the input a device
 * should use. StateListChanged reads the shared activity store from task state and sets
 * CurrentDevice, whose setter rebuilds DeviceInputs: each tuner input becomes three channel
 * options, plain inputs follow, and a "No input" entry closes the list. Any earlier choice is then
 * restored into SelectedInput, and that selection drives IsNoInputSelected, which sets
 * NextButtonState. Next and Previous write the choice back to the activity store and to a global
 * dictionary of devices for which "No input" was chosen, then raise OperationComplete. For
 * multi-zone activities, Next also copies the input to every selected zone and raises
 * InputNotSupported instead of completing if any zone lacks it.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
    using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumberControl;
    using Calbelia.Harmony.Web.Library.Models.Activity;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using MartiniWeb.Common.State;
    using MartiniWeb.Tasks.Activity.Setup.Resources;
    using Web.Data.Web;

    /// <summary>
    /// View model for the select input user control.
    /// </summary>
    public class SelectInputUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation, IChannelNumberValidatingViewModel
    {
        #region Fields

        /// <summary>
        /// The next button.
        /// </summary>
        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Disabled;

        /// <summary>
        /// The Activity store.
        /// </summary>
        private ActivityStore activityStore = null;

        /// <summary>
        /// The learn more text.
        /// </summary>
        private string m_LearnMoreText = null;

        /// <summary>
        /// The title text.
        /// </summary>
        private string m_TitleText = null;

        /// <summary>
        /// The device inputs.
        /// </summary>
        private SelectableItems<InputWithOptionalChannel> m_DeviceInputs = null;

        /// <summary>
        /// The current device (multi-zone device if in "all zones" mode, or the selected zone)
        /// </summary>
        private Web.Data.Web.Device m_CurrentDevice = null;

        /// <summary>
        /// The input selected by user.
        /// </summary>
        private SelectableItem<InputWithOptionalChannel> m_SelectedInput = null;

        /// <summary>
        /// A value to determine if No input is selected.
        /// </summary>
        private bool m_IsNoInputSelected = false;

        /// <summary>
        /// The channel number validator.
        /// </summary>
        private ChannelNumberValidator m_ChannelNumberValidator = null;

        /// <summary>
        /// Notifies if the selected input is not supported by other devices.
        /// Used for multi-headed zones.
        /// </summary>
        public event EventHandler<EventArgs> InputNotSupported = (sender, e) => { };

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectInputUserControlModel"/> class.
        /// </summary>
        public SelectInputUserControlModel()
        {
            this.m_ChannelNumberValidator = new ChannelNumberValidator(new List<LanguageCommand>());
        }

        #endregion
        #region Initialization

        /// <summary>
        /// The state list has changed.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // The activity store is shared through task state under this key, and every step below
            // dereferences it. It must therefore be present before this runs.
            this.activityStore = this.State.Task.GetState<ActivityStore>("temp/activityStore");

            // Current device
            this.CurrentDevice = this.activityStore.CurrentDeviceWithInputsCursor;


            // When the activity includes a multi-zone device and the current device itself has the
            // MultiZone capability but is not one of the selected zones, this step works on the
            // highest-priority sub zone instead. Assigning CurrentDevice again rebuilds
            // DeviceInputs for that zone.
            if (this.activityStore.GetActivity() != null && this.activityStore.IsMultiZoneIncludedInActivity() && this.CurrentDevice.DeviceCapabilitiesWithPriority.Any(device => device.DeviceCapability == DeviceCapabilityType.MultiZone) && !this.activityStore.SelectedZonesInActivity.Contains(this.CurrentDevice.DeviceId))
            {
                this.CurrentDevice = this.activityStore.GetHighestPrioritySubZone();
            }

            // Initialize currently selected option if input has already been selected
            InputWithOptionalChannel selectedInput = this.activityStore.GetUserSelectedDeviceInput(this.CurrentDevice);
            // Next and Previous add a device to this global dictionary when "No input" was chosen
            // for it. The store may then hold no input for that device, so an empty
            // InputWithOptionalChannel is used. Its missing InternalInputName turns its name into
            // the "No input" text below, which lets it match the list's last entry.
            var dict = GlobalState.GetValue<Dictionary<Web.Data.Web.Device, bool>>("temp/AcitivtyInputSelected");
            if (selectedInput == null && dict != null && dict.ContainsKey(this.CurrentDevice))
            {
                selectedInput = new InputWithOptionalChannel();
            }
            
            if (selectedInput != null)
            {
                // Appends the same suffix texts that the CurrentDevice setter uses for tuner
                // options, chosen by HasChannel and Channel, so that the Name comparison below can
                // find a matching list entry.
                this.UpdateLocalizedChannelTextForInputs(selectedInput);                
            }            

            if (selectedInput != null)
            {
                // Matching is by display name only, and the first hit wins. The stored Channel is
                // copied onto the list item so that a channel entered earlier reappears.
                var selected = this.DeviceInputs.Where(input => input.Item.Name == selectedInput.Name).FirstOrDefault();

                if (selected != null)
                {
                    selected.Item.Channel = selectedInput.Channel;
                    this.SelectedInput = selected;
                }
                else
                {
                    // The stored input is no longer offered by the device, so nothing is selected.
                    // This also disables Next through IsNoInputSelected.
                    this.SelectedInput = null;
                }
            }
            else
            {
                Web.Data.Web.Activity activity = this.activityStore.GetActivity();

                // With no stored choice, an existing activity (ActivityId above zero) defaults to
                // the last list entry. That entry is the "No input" item whenever the device
                // listed any inputs. A new activity starts with nothing selected.
                var selected = this.DeviceInputs.LastOrDefault();

                if (selected != null && selected.Item != null && activity != null && activity.ActivityId > 0)
                {
                    this.SelectedInput = selected;
                }
                else
                {
                    this.SelectedInput = null;
                }
            }


            // Get the title text
            this.TitleText = this.GetTitleText();

            // Is no input already selected
            this.IsNoInputSelected = this.SelectedInput == null;

            // The learn-more key stored in LearnMoreText depends on whether GlobalState reports
            // IsActiveRemoteHarmony350.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                this.LearnMoreText = "QUICKTIPSDOC-3500";
            }
            else
            {
                this.LearnMoreText = "QuickTipsDoc-62";
            }
        }

        /// <summary>
        /// Changes the passed object's Name in place. HasChannel true with Channel equal to
        /// DefaultChannelNumber gives name + default suffix + that number. HasChannel true with any
        /// other channel gives name + select-channel suffix. HasChannel false gives name +
        /// last-channel suffix. The final check overrides all three when InternalInputName is null
        /// or empty.
        /// </summary>
        private void UpdateLocalizedChannelTextForInputs(InputWithOptionalChannel selectedInput)
        {
            if (selectedInput.HasChannel)
            {
                if (selectedInput.Channel.CompareTo(Tasks_Activity_Setup_SelectInputUserControl.DefaultChannelNumber) == 0)
                {
                    selectedInput.Name = selectedInput.Name +
                                         Tasks_Activity_Setup_SelectInputUserControl.
                                             TunerInput_DefaultChannelSuffix +
                                         Tasks_Activity_Setup_SelectInputUserControl.DefaultChannelNumber;
                }
                else
                {
                    selectedInput.Name = selectedInput.Name +
                                         Tasks_Activity_Setup_SelectInputUserControl.
                                             TunerInput_SelectChannelSuffix;
                }
            }
            else
            {
                selectedInput.Name = selectedInput.Name +
                                     Tasks_Activity_Setup_SelectInputUserControl.
                                         TunerInput_LastChannelSuffix;
            }

            if (string.IsNullOrEmpty(selectedInput.InternalInputName))
            {
                selectedInput.Name = Tasks_Activity_Setup_SelectInputUserControl.NoInput;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the learn more text
        /// </summary>
        public string LearnMoreText
        {
            get
            {
                return this.m_LearnMoreText;
            }

            set
            {
                // Notifies only when the value actually changes. TitleText and DeviceInputs follow
                // the same rule.
                if (this.m_LearnMoreText != value)
                {
                    this.m_LearnMoreText = value;
                    this.RaisePropertyChanged("LearnMoreText");
                }
            }
        }

        /// <summary>
        /// Gets and sets the title text.
        /// </summary>
        public string TitleText
        {
            get
            {
                return this.m_TitleText;
            }

            set
            {
                if (this.m_TitleText != value)
                {
                    this.m_TitleText = value;
                    this.RaisePropertyChanged("TitleText");
                }
            }
        }

        /// <summary>
        /// Gets and sets the device inputs.
        /// </summary>
        public SelectableItems<InputWithOptionalChannel> DeviceInputs
        {
            get
            {
                return this.m_DeviceInputs;
            }

            set
            {
                if (this.m_DeviceInputs != value)
                {
                    this.m_DeviceInputs = value;
                    this.RaisePropertyChanged("DeviceInputs");
                }
            }
        }

        /// <summary>
        /// Gets and sets the current device (multi-zone device if in "all zones" mode, or the selected zone)
        /// </summary>
        public Web.Data.Web.Device CurrentDevice
        {
            get
            {
                return this.m_CurrentDevice;
            }
            set
            {
                // Inputs are rebuilt only when a different device instance is assigned.
                // Reassigning the same device keeps the current list and its selection flags.
                if (this.m_CurrentDevice != value)
                {
                    // A device with no input data leaves DeviceInputs at its previous value, while
                    // CurrentDevice still changes.
                    if (value != null && value.InputFeature != null && value.InputFeature.Inputs != null)
                    {

                        ObservableCollection<InputWithOptionalChannel> inputs = new ObservableCollection<InputWithOptionalChannel>();

                        // Add inputs to input list
                        var completeInputList = value.InputFeature.GetSortedInputs();

                        var tunerInputs = new List<UserInput>();
                        foreach (var input in completeInputList)
                        {
                            // Only entries whose IsOnline is false are listed. Tuner inputs are
                            // set aside so they can be expanded and placed ahead of the plain
                            // inputs.
                            if (input != null && !input.IsOnline)
                            {
                                if (input.IsTunerInput(value))
                                {
                                    tunerInputs.Add(input);
                                }
                                else
                                {
                                    var inputWithOptionalChannel = new InputWithOptionalChannel(input.InputName);
                                    inputs.Add(inputWithOptionalChannel);
                                }
                            }
                        }

                        {
                            if (tunerInputs.Count > 0)
                            {
                                // Walking the tuners backwards while inserting at index 0 keeps
                                // them in their sorted order at the top, each as default, select
                                // and last options. Example: tuners A then B give A-default,
                                // A-select, A-last, B-default, B-select, B-last, followed by the
                                // plain inputs and "No input".
                                for (int counter = tunerInputs.Count - 1; counter >= 0; counter--)
                                {
                                    var tunerInput = tunerInputs[counter];
                                    InputWithOptionalChannel inputWithOptionalChannel;

                                    // "Last" option that will map to device's last channel
                                    var lastChannelOptionName = tunerInput.InputName +
                                                                Tasks_Activity_Setup_SelectInputUserControl.
                                                                    TunerInput_LastChannelSuffix;

                                    // All three options share the tuner's InputName as their
                                    // internal name. Only the display name, HasChannel and Channel
                                    // tell them apart.
                                    inputWithOptionalChannel = new InputWithOptionalChannel(tunerInput.InputName, lastChannelOptionName,
                                                                                            true);
                                    inputs.Insert(0, inputWithOptionalChannel);

                                    // "Select channel" option that will map to the tuner input
                                    var selectChannelOptionName = tunerInput.InputName +
                                                                  Tasks_Activity_Setup_SelectInputUserControl.
                                                                      TunerInput_SelectChannelSuffix;

                                    inputWithOptionalChannel = new InputWithOptionalChannel(tunerInput.InputName,
                                                                                            selectChannelOptionName, true);
                                    // HasChannel separates this option from the last-channel
                                    // option, which has the same internal name.
                                    inputWithOptionalChannel.HasChannel = true;
                                    inputs.Insert(0, inputWithOptionalChannel);

                                    //// "Default" option
                                    var defaultChannelNumber = Tasks_Activity_Setup_SelectInputUserControl.
                                        DefaultChannelNumber;
                                    var defaultOptionName = tunerInput.InputName +
                                                            Tasks_Activity_Setup_SelectInputUserControl.
                                                                TunerInput_DefaultChannelSuffix + defaultChannelNumber;

                                    inputWithOptionalChannel = new InputWithOptionalChannel(tunerInput.InputName,
                                                                                            defaultOptionName, true);
                                    // The default option carries the resource's default channel
                                    // number as its Channel, which
                                    // UpdateLocalizedChannelTextForInputs compares against when
                                    // restoring a choice.
                                    inputWithOptionalChannel.Channel = defaultChannelNumber;
                                    inputs.Insert(0, inputWithOptionalChannel);
                                }
                            }
                        }

                        // Only show "No input" when we found some inputs
                        if (inputs.Count > 0)
                        {
                            // This entry has an empty InternalInputName.
                            // CheckIfAllZonesSupportSelectedInput and Next recognize it by its
                            // Name matching the localized "No input" text.
                            inputs.Add(new InputWithOptionalChannel { InternalInputName = string.Empty, Name = Tasks_Activity_Setup_SelectInputUserControl.NoInput });
                        }

                        // A new SelectableItems instance replaces the old one, so a SelectedInput
                        // taken from an earlier list no longer belongs to this one.
                        this.DeviceInputs = new SelectableItems<InputWithOptionalChannel>(inputs);
                    }

                    // The field is set after DeviceInputs is rebuilt, so the DeviceInputs
                    // notification is raised before the CurrentDevice notification.
                    this.m_CurrentDevice = value;
                    this.RaisePropertyChanged("CurrentDevice");
                }
            }
        }

        /// <summary>
        /// Gets and sets the selected input.
        /// </summary>
        public SelectableItem<InputWithOptionalChannel> SelectedInput
        {
            get
            {
                return this.m_SelectedInput;
            }

            set
            {
                if (this.m_SelectedInput != value)
                {
                    // Keeps at most one item flagged: the old item is cleared before the new one
                    // is flagged.
                    if (this.m_SelectedInput != null)
                    {
                        this.m_SelectedInput.IsSelected = false;
                    }

                    this.m_SelectedInput = value;

                    if (this.m_SelectedInput != null)
                    {
                        this.m_SelectedInput.IsSelected = true;
                    }

                    this.RaisePropertyChanged("SelectedInput");

                    // Any new choice clears the not-supported warning. Next recomputes it for
                    // multi-zone activities.
                    this.IsInputNotSupported = false;
                }

                // Determine if no input is selected
                this.IsNoInputSelected = this.m_SelectedInput == null;
            }
        }

        /// <summary>
        /// Gets and sets a value indicating if no input is selected
        /// </summary>
        public bool IsNoInputSelected
        {
            get
            {
                return this.m_IsNoInputSelected;
            }

            set
            {
                // Setting this always sets NextButtonState as well: true disables Next and false
                // enables it. It notifies even when the value is unchanged, and it also raises
                // CanProceed.
                if (value)
                {
                    this.NextButtonState = GuidedFlowCommandState.Disabled;
                }
                else
                {
                    this.NextButtonState = GuidedFlowCommandState.Enabled;
                }

                this.m_IsNoInputSelected = value;
                this.RaisePropertyChanged("IsNoInputSelected");
                this.RaisePropertyChanged("CanProceed");
            }
        }

        private bool m_IsInputNotSupported = false;

        /// <summary>
        /// Used by multi-headed zones to notify that the selected input is
        /// not supported by one or more zones.
        /// </summary>
        public bool IsInputNotSupported
        {
            get { return this.m_IsInputNotSupported; }

            set
            {
                // There is no equality check here, so every assignment notifies. The same holds
                // for InputNotSupportedMessage.
                this.m_IsInputNotSupported = value;
                this.RaisePropertyChanged("IsInputNotSupported");
            }
        }

        private string m_InputNotSupportedMessage = null;

        /// <summary>
        /// Used by multi-headed zones to display a localized, contextual message
        /// if the selected input is not supported by a zone.
        /// </summary>
        public string InputNotSupportedMessage
        {
            get { return this.m_InputNotSupportedMessage; }

            set
            {
                this.m_InputNotSupportedMessage = value;
                this.RaisePropertyChanged("InputNotSupportedMessage");
            }
        }

        #endregion

        #region Local methods

        /// <summary>
        /// Checks if all zones in the activity support the selected input.
        /// </summary>
        public void CheckIfAllZonesSupportSelectedInput()
        {
            // Builds the list of selected zones that do not offer the chosen input. It then passes
            // their names and the chosen display name to FormatNotSupportedMessage.
            var notSupportedZones = new List<Web.Data.Web.Device>();
            var selectedItem = this.SelectedInput.Item;
            // The "No input" entry is recognized by comparing its display name with the localized
            // text, using the current culture and ignoring case.
            var isNoInput = string.Compare(selectedItem.Name, Tasks_Activity_Setup_SelectInputUserControl.NoInput, StringComparison.CurrentCultureIgnoreCase) == 0;
            // Tuner options carry the tuner's name in InternalInputName, so a select-channel
            // entry, for example, is checked under the plain tuner name. Entries without an
            // internal name are checked by their display name.
            var selectedInputName = string.IsNullOrEmpty(selectedItem.InternalInputName) ? selectedItem.Name : selectedItem.InternalInputName;
            this.activityStore.SelectedZonesInActivity.ForEach(deviceId =>
            {
                var device = GlobalState.Account.GetDeviceById(deviceId);
                // The selected input name is compared with each zone's input names, both
                // trimmed, ignoring case. The "No input" entry is supported by every zone.
                // This needs SelectedInput to be non-null.
                if (!isNoInput && !device.InputFeature.GetSortedInputs().Any(input => selectedInputName.Trim().Equals(input.InputName.Trim(), StringComparison.InvariantCultureIgnoreCase)))
                {                    
                    notSupportedZones.Add(device);
                    // The flag is only ever set here. It is cleared when SelectedInput changes to
                    // a different item.
                    this.IsInputNotSupported = true;                                        
                }
            });

            // Zone names are passed in the order of SelectedZonesInActivity.
            this.FormatNotSupportedMessage(notSupportedZones.Select(zone => zone.Name), this.SelectedInput.Item.Name);
        }

        private void FormatNotSupportedMessage(IEnumerable<string> names, string input)
        {
            // Picks the message shape by how many zones lack the input. For one zone,
            // InputNotSupportedText is cut just after its second closing brace, so only the first
            // two placeholders remain. Example: for a text shaped like "{0} a {1} b {2}", end is
            // the index of the second '}' and the part used is "{0} a {1}".
            var count = names.Count();
            if (count == 0)
            {
                // No zone lacks the input, so the message is emptied. None of the later branches
                // matches a count of zero.
                this.InputNotSupportedMessage = string.Empty;
            }

            if (count == 1)
            {
                var end = Tasks_Activity_Setup_SelectInputUserControl.InputNotSupportedText.IndexOf('}', Tasks_Activity_Setup_SelectInputUserControl.InputNotSupportedText.IndexOf('}') + 1);
                var messageFirstPart = Tasks_Activity_Setup_SelectInputUserControl.InputNotSupportedText.Substring(0, (end + 1));
                this.InputNotSupportedMessage = string.Format(messageFirstPart, input, names.First());
            }

            if (count == 2)
            {
                // Two zones fill the full text: the input goes to placeholder 0, the first zone to
                // 1 and the second zone to 2.
                this.InputNotSupportedMessage = string.Format(Tasks_Activity_Setup_SelectInputUserControl.InputNotSupportedText, input, names.First(), names.Skip(1).First());
            }

            if (count > 2)
            {
                // With more than two zones, every name after the first is comma-joined into
                // placeholder 1, and the first name goes into placeholder 2.
                this.InputNotSupportedMessage = string.Format(Tasks_Activity_Setup_SelectInputUserControl.InputNotSupportedText, input, string.Join(",", names.Skip(1)), names.First());
            }
        }

        #endregion

        #region IGuidableOperation Members

        /// <summary>
        /// The next.
        /// </summary>
        public void Next()
        {
            // This is the same dictionary that StateListChanged reads to restore a "No input"
            // choice.
            var dict = GlobalState.GetValue<Dictionary<Web.Data.Web.Device, bool>>("temp/AcitivtyInputSelected");
            // A missing or empty stored dictionary is replaced by a new one.
            if (dict == null || dict.Count <= 0)
            {
                dict = new Dictionary<Web.Data.Web.Device, bool>();
            }

            // Next dereferences SelectedInput without a null check. This relies on
            // IsNoInputSelected disabling the Next button whenever nothing is selected.
            if (this.SelectedInput.Item != null && string.Compare(SelectedInput.Item.Name, Tasks_Activity_Setup_SelectInputUserControl.NoInput, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // A device is added only once. A duplicate add would throw, because Dictionary.Add
                // rejects existing keys.
                if (!dict.ContainsKey(this.CurrentDevice))
                {
                    dict.Add(this.CurrentDevice, true);
                }

                GlobalState.SetValue("temp/AcitivtyInputSelected", dict);
            }
            else if (dict.ContainsKey(this.CurrentDevice))
            {
                dict.Remove(this.CurrentDevice);
            }

            // set input for device on given index
            this.activityStore.SetDeviceInput(this.CurrentDevice, this.SelectedInput.Item);

            // The input is copied to every selected zone, and checked against each, only when the
            // current device is the highest-priority sub zone.
            if (activityStore.IsMultiZoneIncludedInActivity() && this.CurrentDevice.DeviceId == this.activityStore.GetHighestPrioritySubZone().DeviceId)
            {
                this.activityStore.SelectedZonesInActivity.ForEach(deviceId =>
                {
                    var device = GlobalState.Account.GetDeviceById(deviceId);
                    this.activityStore.SetDeviceInput(device, this.SelectedInput.Item);
                });

                this.CheckIfAllZonesSupportSelectedInput();
            }


            // If any zone lacks the input, the flow stays on this step and InputNotSupported fires
            // with null arguments. Otherwise OperationComplete fires with "Next" and a global flag
            // is set afterwards.
            if (this.IsInputNotSupported == false)
            {
                this.RaiseOperationComplete(new EventArgs<string>("Next"));
                GlobalState.SetValue("/martiniWeb/account/ActivityInputAnimeShown", true);
            }
            else
            {
                this.InputNotSupported.Invoke(this, null);
            }
        }

        /// <summary>
        /// The previous.
        /// </summary>
        public void Previous()
        {
            // Unlike Next, Previous tolerates a null selection; in that case it only raises the
            // event. It does no multi-zone copying or checking.
            if (this.SelectedInput != null)
            {
                var dict = GlobalState.GetValue<Dictionary<Web.Data.Web.Device, bool>>("temp/AcitivtyInputSelected");
                if (dict == null || dict.Count <= 0)
                {
                    dict = new Dictionary<Web.Data.Web.Device, bool>();
                }

                // Here the "No input" test lower-cases both strings instead of using a
                // culture-aware comparison.
                if (this.SelectedInput.Item != null && this.SelectedInput.Item.Name.ToLower().Equals(Tasks_Activity_Setup_SelectInputUserControl.NoInput.ToLower()))
                {
                    if (!dict.ContainsKey(this.CurrentDevice))
                    {
                        dict.Add(this.CurrentDevice, true);
                    }

                    GlobalState.SetValue("temp/AcitivtyInputSelected", dict);
                }
                else if (dict.ContainsKey(this.CurrentDevice))
                {
                    dict.Remove(this.CurrentDevice);
                }

                // set input for device on given index
                this.activityStore.SetDeviceInput(this.CurrentDevice, this.SelectedInput.Item);
            }

            // "Previous" is raised whether or not a selection was saved.
            this.RaiseOperationComplete(new EventArgs<string>("Previous"));
        }

        /// <summary>
        /// Cancels going forwards
        /// </summary>
        public void Cancel()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        #endregion

        #region IGuidableViewModel Members

        /// <summary>
        /// Gets or sets the state of the next button.
        /// </summary>
        /// <value>
        /// The state of the next button.
        /// </value>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return this.m_NextButtonState;
            }

            set
            {
                this.m_NextButtonState = value;
                this.RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Gets or sets the state of the previous button.
        /// </summary>
        /// <value>
        /// The state of the previous button.
        /// </value>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                // Always reports Enabled, and assignments are ignored. CancelButtonState behaves
                // the same way.
                return GuidedFlowCommandState.Enabled;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the state of the cancel button.
        /// </summary>
        /// <value>
        /// The state of the cancel button.
        /// </value>
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {
            }
        }

        #endregion

        #region IGuidableOperation Implementation

        /// <summary>
        /// Represent the signal that indicate the command process is complete
        /// </summary>
        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// Raise the signal that indicate the command operation is complete
        /// </summary>
        /// <param name="e">Event arguments</param>
        public void RaiseOperationComplete(EventArgs<string> e)
        {
            // The null check is needed because OperationComplete has no default handler, unlike
            // InputNotSupported, which starts with an empty lambda.
            if (this.OperationComplete != null)
            {
                this.OperationComplete(this, e);
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Gets the title text.
        /// </summary>
        /// <returns>The title text.</returns>
        private string GetTitleText()
        {
            // The title uses the current device's name. The exception is a multi-zone activity in
            // which the current device has the MultiZone capability: then the main zone device is
            // converted to a model name. GetActivity must return an activity, because its Name is
            // read directly.
            Web.Data.Web.Activity activity = this.activityStore.GetActivity();
            var deviceName = this.CurrentDevice.Name;
            if (this.activityStore.IsMultiZoneIncludedInActivity() && this.CurrentDevice.DeviceCapabilitiesWithPriority != null)
            {
                if (this.CurrentDevice.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.MultiZone))
                {
                    var device = GlobalState.Account.GetDeviceById(this.activityStore.GetMainZoneDeviceId());
                    deviceName = new WebMultiZoneDeviceToModelNameConverter().Convert(device, null, null, null).ToString();
                }
            }

            return Tasks_Activity_Setup_SelectInputUserControl.TitleTextFormat(deviceName, activity.Name);
        }

        #endregion

        #region IChannelNumberValidatingViewModel Members

        /// <summary>
        /// Validates a text box
        /// </summary>
        /// <param name="textBox">The text box to validate.</param>
        /// <returns>
        /// A validation result.
        /// </returns>
        public ChannelNumberValidatorResult Validate(TextBox textBox)
        {
            // The result is created with Valid status, so isError is false and the Next button
            // state here follows IsNoInputSelected alone.
            var channelNumber = textBox.Text;
            ChannelNumberValidatorResult result = new ChannelNumberValidatorResult() { Status = ChannelNumberValidatorStatus.Valid };

            var isError = result.Status != ChannelNumberValidatorStatus.Valid;
            this.NextButtonState = isError || this.IsNoInputSelected ? GuidedFlowCommandState.Disabled : GuidedFlowCommandState.Enabled;

            return result;
        }

        #endregion
    }
}
