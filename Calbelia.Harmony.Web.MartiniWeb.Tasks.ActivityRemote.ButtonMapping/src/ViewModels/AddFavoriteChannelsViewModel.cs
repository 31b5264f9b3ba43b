/*
 * View model for a dialog that builds a list of favorite-channel buttons for the device stored
 * under "/temp/selectedDevice". The constructor loads that device's commands, and LoadCompleted
 * passes them on to the channel-number validator. The user types a number and either a label or a
 * browsed image. AddButton_Click turns these into a SoftRemoteButton in FavoriteChannelList, and
 * that list's CollectionChanged handler recomputes whether Add and OK are enabled. Activated reads
 * the existing item count and existing favorites from task state, which set the remaining capacity
 * and the duplicate-label check. OkButton_Click hands the list to the next view in a StateBase and
 * starts a fresh list.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
using Ninject.Core;
using AbstractButtonAction = Calbelia.Harmony.Web.Data.Web.AbstractButtonAction;
using BitmapSource = System.Windows.Media.Imaging.BitmapSource;
using C1ImageResizer = Calbelia.Harmony.Web.Library.Common.Controls.C1ImageResizer;
using FavoriteChannelImageSize = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common.FavoriteChannelImageSize;
using GlobalState = Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState;
using RemoteInfoConstants = Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants;
using SupportedCapability = Calbelia.Harmony.Web.Data.Web.SupportedCapability;
using SystemException = System.SystemException;
using C1Bitmap = C1.Silverlight.Imaging.C1Bitmap;  
using ImageFormat = C1.Silverlight.Imaging.ImageFormat;
using MenuItem = Calbelia.Harmony.Web.Data.Web.MenuItem;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class AddFavoriteChannelsViewModel : ViewModel
    {
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// Number of favorites the remote already has, read from the task state key "ItemCount" in
        /// Activated. It stays 0 until that key is present, and MaxChannelNumber subtracts it from
        /// the product limit.
        /// </summary>
        private int m_ItemCount;
        /// <summary>
        /// Favorites already on the remote, taken from task state in Activated. Only
        /// ValidateChannelLabel reads it, and a null value skips that part of the duplicate check.
        /// </summary>
        private StatefulObservableCollection<SoftRemoteButton> m_ExistingFavouriteChannels;
        /// <summary>
        /// Serves both as one of the extensions OpenBrowseDialog accepts and as the forced
        /// extension GetNormalizedFileExtension returns for the Ultra families.
        /// </summary>
        private const string DefaultImageExtension = ".png";

        private CommandStore m_CommandStore;
        
        private bool m_IsCustomImagePopUpForMavericksOpen = false;
        /// <summary>
        /// List count seen by the previous CollectionChanged event, so the handler can tell when
        /// exactly one item was removed.
        /// </summary>
        private int previousCollectionCount = 0;
        private bool m_IsIconOptionButtonSelected;
        private string m_ChannelNumber;
        private string m_ChannelLabel = string.Empty;
        private bool m_IsIconEnable;
        private bool m_IsImageErrorVisible;
        private bool m_IsAddButtonEnabled = true;
        private bool m_IsOkButtonEnabled;
        private BitmapImage m_IconSource;
        /// <summary>
        /// Raw bytes of the browsed file. AddButton_Click scales them and stores them, together
        /// with ImageFileName as the image key, on the new button.
        /// </summary>
        private byte[] m_ImageBytesArray = null;
        private string m_ImageFileName;
        private ObservableCollection<LanguageCommand> m_CommandsList;
        private bool m_IsFocusOnChannelNumber;
        private bool m_ClearValidationErrorMessage;
        /// <summary>
        /// -1 makes AddButton_Click append; any other value is the insert position and is also
        /// forwarded when OK is pressed.
        /// </summary>
        private int m_SelectedIndex = -1;
        private ObservableCollection<SoftRemoteButton> m_FavoriteChannelList;
        private bool addCommandsItem;
        public Device Device { get; set; }

        /// <summary>
        /// Set to true by BrowseButton_Click when opening the file is refused on the Mac-specific
        /// user version; both popup handlers below simply close it.
        /// </summary>
        public bool IsCustomImagePopUpForMavericksOpen
        {
            get { return m_IsCustomImagePopUpForMavericksOpen; }
            set
            {
                m_IsCustomImagePopUpForMavericksOpen = value;
                RaisePropertyChanged("IsCustomImagePopUpForMavericksOpen");
            }
        }
        /// <summary>
        /// Handling the add custom image pop up ok click for macos
        /// </summary>
        public void HandleICustomImagePopUpForMavericksOKClick()
        {
            IsCustomImagePopUpForMavericksOpen = false;
        }
        /// <summary>
        /// Handling the add custom image pop up cancel click for macos
        /// </summary>
        public void HandleICustomImagePopUpForMavericksCancelClick()
        {
            IsCustomImagePopUpForMavericksOpen = false;
        }

        /// <summary>
        /// The list subscription is made first, because the IsAddButtonEnabled assignments below
        /// already read FavoriteChannelList and its count.
        /// </summary>
        public AddFavoriteChannelsViewModel(CommandStore store)
        {
            m_CommandStore = store;
            FavoriteChannelList.CollectionChanged += FavoriteChannelList_CollectionChanged;
            // No device means there is nothing to map the channels to, so construction fails at
            // once instead of failing later on Device.Id.
            Device = GlobalState.GetValue<Device>("/temp/selectedDevice");
            if (Device == null)
            {
                throw new NullReferenceException("Selected Device can't be null.");
            }

            // LoadCompleted is passed as the callback that receives the device's commands;
            // CommandsList stays null until it runs.
            m_CommandStore.LoadStore(Device.Id, LoadCompleted);
            ResolveIsIconEnabled();
            // Decides two things in OkButton_Click: whether a commands button is put at slot 0,
            // and whether the default selected index is 1 or 0.
            AddCommandsItem = !GlobalState.IsActiveRemoteHarmony800() && !GlobalState.IsActiveRemoteHarmonyOne();

            // ChannelNumber has not been set yet, so this always takes the first branch and Add
            // starts out disabled.
            if (string.IsNullOrEmpty(ChannelNumber))
            {
                IsAddButtonEnabled = false;
            }
            else
            {
                IsAddButtonEnabled = true;
            }
        }

        private void ResolveIsIconEnabled()
        {
            IsIconEnable = GlobalState.Product.HasCapability(SupportedCapability.Icons, false);
        }

        /// <summary>
        /// Repeats the constructor's device lookup, command load and icon check whenever the state
        /// list changes, so the dialog follows a newly selected device. The list subscription is
        /// not repeated.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            Device = GlobalState.GetValue<Device>("/temp/selectedDevice");
            if (Device == null)
            {
                throw new NullReferenceException("Selected Device can't be null.");
            }
            m_CommandStore.LoadStore(Device.Id, LoadCompleted);
            ResolveIsIconEnabled();
        }

        protected void LoadCompleted()
        {
            CommandsList = m_CommandStore.GetCommands();
        }

        /// <summary>
        /// Add is turned off when the list has reached the remaining capacity or has just lost
        /// exactly one item. For example, going from 3 to 2 items gives 2 == 3 - 1, so Add goes
        /// off. OK is on while the list has items or a number is typed.
        /// </summary>
        void FavoriteChannelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (FavoriteChannelList.Count >= Convert.ToInt32(MaxChannelNumber) || FavoriteChannelList.Count == previousCollectionCount - 1)
                IsAddButtonEnabled = false;
            else
                IsAddButtonEnabled = true;

            if (FavoriteChannelList.Count >= 1 || !string.IsNullOrEmpty(ChannelNumber))
                IsOkButtonEnabled = true;
            else
                IsOkButtonEnabled = false;

            previousCollectionCount = FavoriteChannelList.Count;

            // The "added n of m" text depends on the list count, so it is refreshed after every
            // change.
            RaisePropertyChanged("AddedChannelNumber");
        }

        /// <summary>
        /// Switching the icon option off throws away the chosen image, and switching it on clears
        /// the label because the icon takes its place. In both cases Add is then enabled only when
        /// the typed number passes the validator.
        /// </summary>
        public bool IsIconOptionButtonSelected
        {
            get { return m_IsIconOptionButtonSelected; }
            set
            {
                m_IsIconOptionButtonSelected = value;
                if (!value)
                {
                    ImageBytesArray = null;
                    ImageFileName = null;
                    IconSource = null;
                }
                else
                {
                    ChannelLabel = string.Empty;
                }

                if (string.IsNullOrEmpty(ChannelNumber)
                    || CommonFavouriteChannelNumberValidator.Validate(ChannelNumber).Status != CommonFavouriteChannelNumberValidatorStatus.Valid)
                {
                    IsAddButtonEnabled = false;
                }
                else
                {
                    IsAddButtonEnabled = true;
                }
                RaisePropertyChanged("IsIconOptionButtonSelected");
            }
        }

        public string ChannelNumber
        {
            get { return m_ChannelNumber; }
            set
            {
                m_ChannelNumber = value;

                // The second clause only holds when the first does, so this branch is simply the
                // empty-number case.
                if (string.IsNullOrEmpty(m_ChannelNumber) || (string.IsNullOrEmpty(m_ChannelNumber) && IsIconOptionButtonSelected && IconSource == null))
                {
                    IsAddButtonEnabled = false;
                    if (FavoriteChannelList.Count > 0)
                    {
                        IsOkButtonEnabled = true;
                    }
                    else
                    {
                        IsOkButtonEnabled = false;
                    }
                }
                else if (CommonFavouriteChannelNumberValidator.Validate(m_ChannelNumber).Status == CommonFavouriteChannelNumberValidatorStatus.Valid)
                {
                    IsAddButtonEnabled = true;
                    IsOkButtonEnabled = true;
                }
                else
                {
                    IsAddButtonEnabled = false;
                    if (FavoriteChannelList.Count > 0)
                    {
                        IsOkButtonEnabled = true;
                    }
                    else
                    {
                        IsOkButtonEnabled = false;
                    }
                }
                // Both warning texts are built from ChannelNumber, so they are refreshed with it.
                RaisePropertyChanged("ChannelNumber");
                RaisePropertyChanged("CommandDoesNotExistWarning");
                RaisePropertyChanged("StartsWithInvalidCharacterWarning");
            }
        }

        public string ChannelLabel
        {
            get { return m_ChannelLabel; }
            set
            {
                m_ChannelLabel = value;
                RaisePropertyChanged("ChannelLabel");
            }
        }

        public bool IsIconEnable
        {
            get { return m_IsIconEnable; }
            set
            {
                m_IsIconEnable = value;
                RaisePropertyChanged("IsIconEnable");
            }
        }

        public bool IsImageErrorVisible
        {
            get { return m_IsImageErrorVisible; }
            set
            {
                m_IsImageErrorVisible = value;
                RaisePropertyChanged("IsImageErrorVisible");
            }
        }

        /// <summary>
        /// A request to enable Add is stored as false once the list count reaches the remaining
        /// capacity, while false is always stored. For example, with a product maximum of 12 and
        /// ItemCount 10, MaxChannelNumber is "2", so with 2 pending items a true is stored as
        /// false.
        /// </summary>
        public bool IsAddButtonEnabled
        {
            get { return m_IsAddButtonEnabled; }
            set
            {
                if (value == true && FavoriteChannelList.Count >= Convert.ToInt32(MaxChannelNumber))
                    m_IsAddButtonEnabled = !value;
                else
                    m_IsAddButtonEnabled = value;

                RaisePropertyChanged("IsAddButtonEnabled");
            }
        }

        public bool IsOkButtonEnabled
        {
            get { return m_IsOkButtonEnabled; }
            set
            {
                m_IsOkButtonEnabled = value;
                RaisePropertyChanged("IsOkButtonEnabled");
            }
        }

        /// <summary>
        /// Remaining capacity, returned as a string; callers convert it back with Convert.ToInt32.
        /// When ItemCount reaches the product maximum the value is 0 or below, and every comparison
        /// against it then keeps Add disabled.
        /// </summary>
        public string MaxChannelNumber
        {
            get
            {
                return (GlobalState.Product.MaxFavoriteChannels - m_ItemCount).ToString();
            }
        }

        /// <summary>
        /// The resource format receives the pending count and the remaining capacity in that order.
        /// </summary>
        public string AddedChannelNumber
        {
            get
            {
                return String.Format(Resources.AddFavoriteChannelView.Added, FavoriteChannelList.Count.ToString(), MaxChannelNumber);
            }
        }

        /// <summary>
        /// Add is enabled only when an image is set and the number is valid. Setting null therefore
        /// disables Add even in label mode, until a later ChannelNumber or
        /// IsIconOptionButtonSelected assignment recomputes it.
        /// </summary>
        public BitmapImage IconSource
        {
            get
            {
                return m_IconSource;
            }
            set
            {
                m_IconSource = value;
                var validationResult = CommonFavouriteChannelNumberValidator.Validate(ChannelNumber);

                if (m_IconSource == null || validationResult.Status != CommonFavouriteChannelNumberValidatorStatus.Valid)
                {
                    IsAddButtonEnabled = false;
                }
                else
                {
                    IsAddButtonEnabled = true;
                }
                RaisePropertyChanged("IconSource");
            }
        }

        /// <summary>
        /// Raises no change notification, so bindings are not refreshed when it changes.
        /// </summary>
        public byte[] ImageBytesArray
        {
            get
            {
                return m_ImageBytesArray;
            }
            set
            {
                m_ImageBytesArray = value;
            }
        }

        /// <summary>
        /// Raises no change notification either; the value is only read when a button is built.
        /// </summary>
        public string ImageFileName
        {
            get
            {
                return m_ImageFileName;
            }
            set
            {
                m_ImageFileName = value;
            }
        }

        /// <summary>
        /// A non-null list becomes the validator's command list. Assigning null leaves whatever
        /// list the validator already had.
        /// </summary>
        public ObservableCollection<LanguageCommand> CommandsList
        {
            get { return m_CommandsList; }
            set
            {
                m_CommandsList = value;

                if (m_CommandsList != null)
                {
                    CommonFavouriteChannelNumberValidator.SetCommandList(m_CommandsList);
                }
                RaisePropertyChanged("CommandsList");
            }
        }

        /// <summary>
        /// Callers set false then true, or true then false, so each pulse raises a change with the
        /// new value even when the old value was the same.
        /// </summary>
        public bool IsFocusOnChannelNumber
        {
            get
            {
                return m_IsFocusOnChannelNumber;
            }
            set
            {
                m_IsFocusOnChannelNumber = value;
                RaisePropertyChanged("IsFocusOnChannelNumber");
            }
        }

        /// <summary>
        /// Pulsed false then true by OkButton_Click so the view sees a fresh true and clears its
        /// error message.
        /// </summary>
        public bool ClearValidationErrorMessage
        {
            get
            {
                return m_ClearValidationErrorMessage;
            }
            set
            {
                m_ClearValidationErrorMessage = value;
                RaisePropertyChanged("ClearValidationErrorMessage");
            }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                m_SelectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Both warnings show the empty-number text when nothing is typed; otherwise the offending
        /// part comes from GetInvalidCommandChars.
        /// </summary>
        public string CommandDoesNotExistWarning
        {
            get
            {
                if (string.IsNullOrEmpty(ChannelNumber))
                {
                    return FavoriteChannelsView.EmptyChannelNumber;
                }
                return string.Format(FavoriteChannelsView.CommandDoesNotExist, GetInvalidCommandChars());
            }
        }

        public string StartsWithInvalidCharacterWarning
        {
            get
            {
                if (string.IsNullOrEmpty(ChannelNumber))
                {
                    return FavoriteChannelsView.EmptyChannelNumber;
                }
                return string.Format(FavoriteChannelsView.StartsWithInvalidCharacter, GetInvalidCommandChars());
            }
        }

        /// <summary>
        /// Returns the first '.' as a one-character string, otherwise the first '-', otherwise the
        /// whole number: "12.5" gives ".", "5-1" gives "-", "abc" gives "abc". Both callers check
        /// for an empty number before calling it.
        /// </summary>
        private string GetInvalidCommandChars()
        {
            if (ChannelNumber.Contains('.'))
            {
                return ChannelNumber.Substring(ChannelNumber.IndexOf('.'), 1);
            }
            if (ChannelNumber.Contains('-'))
            {
                return ChannelNumber.Substring(ChannelNumber.IndexOf('-'), 1);
            }
            else return ChannelNumber;
        }

        /// <summary>
        /// Created lazily, so it is never null when read. The protected setter lets OkButton_Click
        /// replace it with a new list after handing the old one over.
        /// </summary>
        public ObservableCollection<SoftRemoteButton> FavoriteChannelList
        {
            get { return m_FavoriteChannelList ?? (m_FavoriteChannelList = new ObservableCollection<SoftRemoteButton>()); }
            protected set
            {
                m_FavoriteChannelList = value;
                RaisePropertyChanged("FavoriteChannelList");
            }
        }

        /// <summary>
        /// Chooses the help resource by active remote type; the two special cases are checked
        /// before the default.
        /// </summary>
        public string HelpID
        {
            get
            {
                if (GlobalState.IsActiveRemoteHarmony800())
                {
                    return AddFavoriteChannelView.HelpDocumentRavenswood;
                }

                if (GlobalState.IsActiveRemoteHarmonyOne())
                {
                    return AddFavoriteChannelView.HelpDocumentGin;
                }

                return AddFavoriteChannelView.HelpDocument;
            }
        }

        /// <summary>
        /// OK is recomputed from the pending list each time the view is shown. The capacity and
        /// duplicate sources come from task state only when their keys exist, so a missing key
        /// leaves the earlier value in place.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            if (FavoriteChannelList != null && FavoriteChannelList.Count >= 1)
            {
                IsOkButtonEnabled = true;
            }
            else
            {
                IsOkButtonEnabled = false;
            }

            // The key is checked first so that GetState is never called for a key the task state
            // does not hold.
            if (State.Task.Dict.Keys.Contains("ItemCount"))
            {
                m_ItemCount = State.Task.GetState<int>("ItemCount");
                // MaxChannelNumber and the "added" text both depend on m_ItemCount, so both are
                // refreshed.
                RaisePropertyChanged("AddedChannelNumber");
                RaisePropertyChanged("MaxChannelNumber");
            }

            if (State.Task.Dict.Keys.Contains("ExistingFavoriteChannels"))
            {
                m_ExistingFavouriteChannels =
                      State.Task.GetState<StatefulObservableCollection<SoftRemoteButton>>(
                            "ExistingFavoriteChannels");
            }
        }
        
        /// <summary>
        /// A change notification is raised only when the value actually changes.
        /// </summary>
        public bool AddCommandsItem
        {
            get { return addCommandsItem; }

            set
            {
                if (addCommandsItem != value)
                {
                    addCommandsItem = value;
                    this.RaisePropertyChanged("AddCommandsItem");
                }
            }
        }

        public void AddButton_Click()
        {
            // An image that already failed is dropped before building, so a broken file is not
            // retried.
            if (IsImageErrorVisible)
            {
                IsImageErrorVisible = false;
                ImageBytesArray = null;
            }
            byte[] scaledImageArray = null;
            // Each side is capped separately at the product's favorite-image size without keeping
            // the aspect ratio. A 300x200 image under a 100x100 limit is requested at 100x100,
            // while an 80x50 image under 120x90 stays 80x50. The result is encoded as PNG.
            if (ImageBytesArray != null && ImageBytesArray.Length > 0)
            {
                try
                {
                    var bitMapImage = C1ImageResizer.BytesToBitmap(ImageBytesArray);
                    int channelImageHeight = FavoriteChannelImageSize.GetImageHeight(GlobalState.Product.ProductIdentifier);
                    int channelImageWidth = FavoriteChannelImageSize.GetImageWidth(GlobalState.Product.ProductIdentifier);

                    int scaledimageheight = bitMapImage.Height < channelImageHeight ? bitMapImage.Height : channelImageHeight;
                    int scaledimageWidth = bitMapImage.Width < channelImageWidth ? bitMapImage.Width : channelImageWidth;
                    scaledImageArray = C1ImageResizer.EncodeImageToByteArray(ImageFormat.Png, scaledimageWidth,
                                scaledimageheight, bitMapImage);
                }
                catch (BadImageFormatException ex)
                {
                    LogException(ex.Message, ex.StackTrace);
                    IsImageErrorVisible = true;
                    IconSource = null;
                    ImageBytesArray = null;
                }
            }

            SoftRemoteButton favChannel = new SoftRemoteButton
             {
                 ButtonAction = new ButtonChannelAction
                 {
                     ChannelNumber = ChannelNumber,
                     DeviceId = Device.Id
                 },
                 TextOnRemote = IsIconOptionButtonSelected ? ChannelLabel : (!string.IsNullOrEmpty(ChannelLabel) ? ChannelLabel : ChannelNumber),
                 ImageData = ImageBytesArray,
                 ScaledImageData = scaledImageArray,
                 ButtonImageKey = ImageFileName,
                 ImageSource = IconSource,
                 IsWebUrl = false,
                 Progress = 100,
                 MenuItem = new MenuItem { MenuName = "FavoriteChannels" }
             };

            // Insert requires an index no greater than the list count, otherwise it throws
            // ArgumentOutOfRangeException. Either call raises CollectionChanged, which updates the
            // button states.
            if (SelectedIndex < 0)
                FavoriteChannelList.Add(favChannel);
            else
                FavoriteChannelList.Insert(SelectedIndex, favChannel);

            // Clearing the inputs after each add disables Add through the ChannelNumber and
            // IconSource setters and moves focus back to the number box.
            Reset();
        }

        /// <summary>
        /// Expects sender to be the label's MagicTextBox. A duplicate label disables both buttons
        /// and shows ChannelNameExist on the box; otherwise OK is enabled without further checks
        /// and Add follows the number's validity.
        /// </summary>
        public void HandleChannelLabelChanged(Object sender, TextModifiedEventArgs e)
        {
            MagicTextBox control = sender as MagicTextBox;
            var validationResult = CommonFavouriteChannelNumberValidator.Validate(ChannelNumber);
            bool isChannelNumValid = validationResult.Status == CommonFavouriteChannelNumberValidatorStatus.Valid ? true : false;

            if (!ValidateChannelLabel())
            {
                IsOkButtonEnabled = false;
                IsAddButtonEnabled = false;

                control.SetValidation(AddFavoriteChannelView.ChannelNameExist);
                control.RaiseValidationError();
                return;
            }

            IsOkButtonEnabled = true;
            IsAddButtonEnabled = isChannelNumValid;
            control.ClearValidationError();
        }

        /// <summary>
        /// Works out the text the button would show and rejects it when it matches, ignoring case,
        /// an existing favorite or a pending one. For example, "ESPN" clashes with "espn". Empty
        /// text always passes.
        /// </summary>
        public bool ValidateChannelLabel()
        {
            string textonremote = IsIconOptionButtonSelected ? ChannelLabel : (!string.IsNullOrEmpty(ChannelLabel) ? ChannelLabel : ChannelNumber);

            if (!string.IsNullOrEmpty(textonremote))
            {
                if (m_ExistingFavouriteChannels != null && m_ExistingFavouriteChannels.Where(a => (string.Compare(a.TextOnRemote, textonremote, StringComparison.OrdinalIgnoreCase) == 0)).Count() > 0)
                {
                    return false;
                }

                if (FavoriteChannelList.Where(channel => (string.Compare(channel.TextOnRemote, textonremote, StringComparison.OrdinalIgnoreCase) == 0)).Count() > 0)
                {
                    return false;
                }
            }

            return true;
        }

        private void Reset()
        {
            // The ChannelNumber setter sees an empty value and disables Add.
            ChannelNumber = string.Empty;
            ChannelLabel = string.Empty;
            IconSource = null;
            ImageBytesArray = null;
            ImageFileName = null;

            // Set false then true so the change is raised even when focus was already requested.
            IsFocusOnChannelNumber = false;
            IsFocusOnChannelNumber = true;
        }

        /// <summary>
        /// In the Flask integration flow, unless the flag is "cseditfavchannel", the operation is
        /// ended and the method returns without clearing anything or navigating. Otherwise the
        /// pending list and inputs are cleared before navigating "cancel".
        /// </summary>
        public void HandleCancelAction()
        {
            string Flaskflow = GlobalState.GetValue<string>("temp/Flaskflow");
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                if (Flaskflow == null || !Flaskflow.Equals("cseditfavchannel"))
                {
                     FlaskIntegrationHelper.TerminateOperation();
                     return;
                }
            }
            FavoriteChannelList.Clear();
            ChannelLabel = string.Empty;
            ChannelNumber = string.Empty;
            IconSource = null;
            Navigate("cancel");
        }

        public void OkButton_Click()
        {
            IsImageErrorVisible = false;
            // Validated once and reused below for both the pending add and the decision to stay on
            // the dialog.
            var validationResult = CommonFavouriteChannelNumberValidator.Validate(ChannelNumber);
            // A valid number that is still typed is added first, provided capacity remains, so
            // pressing OK does not lose it.
            if (!string.IsNullOrEmpty(ChannelNumber)
                    && (Convert.ToInt32(MaxChannelNumber) - FavoriteChannelList.Count) > 0
                    && validationResult.Status == CommonFavouriteChannelNumberValidatorStatus.Valid)
            {
                try
                {
                    AddButton_Click();
                }
                catch (BadImageFormatException ex)
                {
                    LogException(ex.Message, ex.StackTrace);
                    IsImageErrorVisible = true;
                    IconSource = null;
                    ImageBytesArray = null;
                }
            }

            // An invalid non-empty number keeps the dialog open and pulses focus to the number
            // box. An empty number with pending entries pulses the clear flag and carries on. An
            // empty number with no entries also carries on.
            if (validationResult.Status != CommonFavouriteChannelNumberValidatorStatus.Valid)
            {
                if (!string.IsNullOrEmpty(ChannelNumber))
                {
                    IsFocusOnChannelNumber = true;
                    IsFocusOnChannelNumber = false;
                    return;
                }
                else if (string.IsNullOrEmpty(ChannelNumber) && FavoriteChannelList.Count > 0)
                {
                    ClearValidationErrorMessage = false;
                    ClearValidationErrorMessage = true;
                }
            }

            StateBase stateBase = new StateBase();
            stateBase.SetState("FavStore", this.FavoriteChannelList);
            // Without a selection the default index is 1 when a commands button takes slot 0, else
            // 0.
            int SortInd = AddCommandsItem == true ? 1 : 0;
            stateBase.SetState("SelectedIndex", this.SelectedIndex == -1 ? SortInd : this.SelectedIndex);
            GlobalState.SetValue("temp/previousview", "FavoriteChannelsView");
            // When the dialog was opened from FavoriteChannelsView it returns there with "favok"
            // and no commands button. Otherwise the commands button is put first, the
            // previous-view value is cleared, and it navigates "ok".
            if (!string.IsNullOrEmpty(State.Task.GetState<string>("PreviousView")) && State.Task.GetState<string>("PreviousView").Equals("FavoriteChannelsView"))
            {
                Navigate("favok", stateBase);
            }
            else
            {
                if (AddCommandsItem)
                {
                    SoftRemoteButton commands = new SoftRemoteButton
                    {
                        ButtonAction = new ButtonCommandAction
                        {
                            CommandName = string.Empty,
                            DeviceId = Device.Id
                        },
                        TextOnRemote = AddFavoriteChannelView.CommandsTextOnRemote,
                        MenuItem = new MenuItem { MenuName = "FavoriteChannels", IndexInMenu = 0 },
                        IsWebUrl = false,
                        Progress = 100,
                    };
                    FavoriteChannelList.Insert(0, commands);
                }

                GlobalState.SetValue("temp/previousview", string.Empty);
                Navigate("ok", stateBase);
            }

            // The handler moves to a new empty list, so the list handed to the next view no longer
            // drives this dialog's buttons and the next session starts empty.
            FavoriteChannelList.CollectionChanged -= FavoriteChannelList_CollectionChanged;
            FavoriteChannelList = new ObservableCollection<SoftRemoteButton>();
            FavoriteChannelList.CollectionChanged += FavoriteChannelList_CollectionChanged;

            ChannelLabel = string.Empty;
            ChannelNumber = string.Empty;
            IconSource = null;
            // Runs after the inputs are cleared, so its recompute leaves Add disabled and also
            // drops any image.
            IsIconOptionButtonSelected = false;
        }
        
        /// <summary>
        /// Expects sender to be an EditFavChannelControl. Any key clears the label error; Enter
        /// adds the channel only while Add is enabled, so it follows the same capacity and
        /// validation gates as the button.
        /// </summary>
        public void EditFavChannelControl_KeyDown(object sender, KeyEventArgs e)
        {
            (sender as EditFavChannelControl).ClearChannelLabelError();            

            if (e.Key == Key.Enter && IsAddButtonEnabled == true)
            {
                AddButton_Click();
            }
        }

        public void BrowseButton_Click()
        {
            IsImageErrorVisible = false;
            try
            {
                this.OpenBrowseDialog();
                // This log runs whenever OpenBrowseDialog returns without throwing, including when
                // the dialog is cancelled or the file is rejected.
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(Calbelia.Harmony.Web.Library.Common.TargetOperation.UploadImage, Calbelia.Harmony.Web.Library.Common.UserEventType.Click, Calbelia.Harmony.Web.Library.Common.TargetType.Other, Calbelia.Harmony.Web.Library.Common.SubType.Information, new Calbelia.Harmony.Web.Library.Common.NameValuePair()
                {
                    Name = "comment",
                    Value = "AddFavoriteChannelsViewModel:Image has been uploaded successfully."
                });
            }
            catch (UnauthorizedAccessException ex)
            {
                LogException(ex.Message, ex.StackTrace);
                // On the Mac-specific user version a refused file access closes the busy indicator
                // on the UI thread and opens the custom-image popup instead of failing. Elsewhere
                // the exception propagates.
                if (GlobalState.IsMacSpecificUserVersion)
                {
                    SmartDispatcher.BeginInvoke(() => UIStateHelper.HideTopMostBusy());
                    IsCustomImagePopUpForMavericksOpen = true;
                }
                else
                {
                    throw ex;
                }
            }
            catch (System.Exception ex)
            {
                LogException(ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        private void OpenBrowseDialog()
        {
            try
            {
                OpenFileDialog oBrowseFileDlg = new OpenFileDialog();               
                // The filter only guides the dialog, so the extension is checked again below on
                // the lower-cased value.
                oBrowseFileDlg.Filter = string.Format("{0} (*.jpg, *.png)|*.jpeg;*.jpg;*.png", Resources.AddFavoriteChannelView.ImageFiles); ;
                oBrowseFileDlg.Multiselect = false;
                bool? bDialogResult = oBrowseFileDlg.ShowDialog();
                if ((bDialogResult == true))
                {
                    string extension = oBrowseFileDlg.File.Extension.ToLower();               
                    if (!extension.Contains(".jpg") && !extension.Contains(".jpeg") && !extension.Contains(DefaultImageExtension))
                    {
                        return;
                    }

                    // Files larger than 2097152 bytes are rejected with a message, and the
                    // previously chosen image stays.
                    if (oBrowseFileDlg.File.Length > Convert.ToInt32("2097152"))
                    {
                        MessageBox.Show(AddFavoriteChannelView.ImageMaxSizeError);
                        return;
                    }

                    Stream objStream = oBrowseFileDlg.File.OpenRead();

                    ImageBytesArray = StreamToByte(objStream);

                    var converted = C1ImageResizer.BytesToBitmap(ImageBytesArray);                    

                    // Setting IconSource also recomputes Add. A null result means the platform
                    // could not decode the bytes.
                    IconSource = ByteToBitmapImage(ImageBytesArray);

                    if (IconSource == null)
                    {
                        MessageBox.Show(AddFavoriteChannelView.InvalidImage);
                        return;
                    }

                    // The name joins account id, device id, a new GUID, the remote skin id and the
                    // extension with underscores, so each upload gets a distinct key.
                    var globalRemoteSkinId = System.Convert.ToString(GlobalState.CurrentRemote.GlobalRemoteSkinId);
                    ImageFileName = string.Concat(GlobalState.Account.Id.Value.ToString().Trim(), "_",
                        Device.DeviceId.ToString().Trim(), "_",
                       Guid.NewGuid().ToString(), "_", globalRemoteSkinId, GetNormalizedFileExtension(oBrowseFileDlg));
                }
            }
            catch (BadImageFormatException ex)
            {
                LogException(ex.Message, ex.StackTrace);
                IsImageErrorVisible = true;
            }
        }

        /// <summary>
        /// The Ultra families always get ".png". Other remotes keep the file's own extension with
        /// its original case, so "Logo.JPG" gives ".JPG".
        /// </summary>
        static string GetNormalizedFileExtension(OpenFileDialog browseFileDlg)
        {
            if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Ultra) ||
                GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.UltraWifi))
            {
                return DefaultImageExtension;
            }

            return browseFileDlg.File.Extension;
        }

       
        /// <summary>
        /// Any decoding error is turned into null, which OpenBrowseDialog reports as an invalid
        /// image.
        /// </summary>
        private BitmapImage ByteToBitmapImage(byte[] bytes)
        {
            try
            {
                MemoryStream ms = new MemoryStream(bytes);
                BitmapImage bmp = new BitmapImage();
                bmp.SetSource(ms);
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the whole stream by its Length, which must fit in an int and requires a seekable
        /// stream, then rewinds it to position 0 so it can be read again.
        /// </summary>
        public byte[] StreamToByte(Stream stream)
        {
            byte[] ba = new BinaryReader(stream).ReadBytes((int)stream.Length);
            stream.Position = 0;
            return ba;
        }

        /// <summary>
        /// Every image-related catch block logs through this method under the upload-image
        /// operation with the exception subtype, including the message and stack trace.
        /// </summary>
        private void LogException(string exMessage, string exStackTrace)
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(Calbelia.Harmony.Web.Library.Common.TargetOperation.UploadImage, Calbelia.Harmony.Web.Library.Common.UserEventType.Click, Calbelia.Harmony.Web.Library.Common.TargetType.Other, Calbelia.Harmony.Web.Library.Common.SubType.Exception, new Calbelia.Harmony.Web.Library.Common.NameValuePair()
            {
                Name = "comment",
                Value = "AddFavoriteChannelsViewModel:UploadImage;Log"
            }, new Calbelia.Harmony.Web.Library.Common.NameValuePair()
            {
                Name = "Exception Message",
                Value = exMessage
            }, new Calbelia.Harmony.Web.Library.Common.NameValuePair()
            {
                Name = "Exception StackTrace",
                Value = exStackTrace
            });
        }
    }
}
