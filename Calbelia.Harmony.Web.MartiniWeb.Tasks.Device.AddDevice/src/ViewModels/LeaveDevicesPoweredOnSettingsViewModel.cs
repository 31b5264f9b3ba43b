/*
 * A wizard step for choosing how an added device's power is handled: always on, off, on between
 * activities, or manual. StateListChanged drives setup: it loads the temporary device, fills the
 * texts, then loads the device's UserFeatureStore and, for returning users, preselects the saved
 * option. Each choice goes through the SelectedValue setter, which writes power flags into the
 * store's PowerFeature and refreshes the Next button. On Next, a returning user who picked manual
 * has the change published as a save request and ends on "Completed". Every other path hands the
 * store to the next step inside a fresh state.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
	public class LeaveDevicesPoweredOnSettingsViewModel : ViewModel
	{
		/// <summary>
		/// Its value is the same string as the between-activities case key in SetSelectedValue, so
		/// SetDefaultValue can select that option by name.
		/// </summary>
		private string IsPoweredOnBetweenActivities = "IsPoweredOnBetweenActivities";
		protected DeviceFlow m_CurrentFlow;
		/// <summary>
		/// Recomputed by SetSelectedValue on every selection; it decides both the Next button label
		/// and whether HandleNextAction saves or navigates.
		/// </summary>
		private bool IsManualPowerSelected = false;
		/// <summary>
		/// Set only in the returning-user flow, and only when the loaded type is not None;
		/// HandleNextAction uses it to turn a former Manual type back to Default when the user
		/// picks another option.
		/// </summary>
		protected Calbelia.Harmony.Web.Data.Web.PowerType PrevPowerType;

		protected Calbelia.Harmony.Web.Data.Web.Device m_SelectedDevice { get; set; }
		protected UserFeatureStore m_UserFeatureStore { get; set; }

		private string m_Title;
		private string m_HelpLinkText;
		private bool m_IsNextButtonEnabled;
		private bool m_IsBackButtonEnabled;
		private object m_SelectedItem;
		private object m_SelectedValue;
		private string m_UsingDeviceText;
		private string m_NoPowerText;
		private string m_NextButtonContent;
		private string m_CancelConfirmationSubTitle1;
		private string m_CancelConfirmationSubTitle2;
		private bool m_IsDeviceBluetoothSupported;

		[Inject]
		public DeviceSaveOrchestrator DeviceSaveOrchestrator { get; set; }

		public string Title
		{
			get { return m_Title; }
			set
			{
				m_Title = value;
				RaisePropertyChanged("Title");
			}
		}

		public string HelpLinkText
		{
			get { return m_HelpLinkText; }
			set
			{
				m_HelpLinkText = value;
				RaisePropertyChanged("HelpLinkText");
			}
		}

		public bool IsNextButtonEnabled
		{
			get { return m_IsNextButtonEnabled; }
			set
			{
				m_IsNextButtonEnabled = value;
				RaisePropertyChanged("IsNextButtonEnabled");
			}
		}

		public bool IsBackButtonEnabled
		{
			get { return m_IsBackButtonEnabled; }
			set
			{
				m_IsBackButtonEnabled = value;
				RaisePropertyChanged("IsBackButtonEnabled");
			}
		}

		public object SelectedItem
		{
			get { return m_SelectedItem; }
			set
			{
				if (m_SelectedItem != value)
				{
					m_SelectedItem = value;
					RaisePropertyChanged("SelectedItem");
				}
			}
		}

		/// <summary>
		/// Compared by reference because both sides are typed object; assigning null skips the
		/// store update but still disables Next.
		/// </summary>
		public object SelectedValue
		{
			get
			{
				return m_SelectedValue;
			}
			set
			{
				if (m_SelectedValue != value)
				{
					m_SelectedValue = value;
					if (m_SelectedValue != null)
						SetSelectedValue(m_SelectedValue.ToString());
					RaisePropertyChanged("SelectedValue");
					// Runs after SetSelectedValue, so the label already reflects the manual flag
					// for the new choice.
					ResolveNextButtonTitleAndState();
				}
			}
		}

		public string UsingDeviceText
		{
			get { return m_UsingDeviceText; }
			set
			{
				m_UsingDeviceText = value;
				RaisePropertyChanged("UsingDeviceText");
			}
		}

		public string NoPowerText
		{
			get { return m_NoPowerText; }
			set
			{
				m_NoPowerText = value;
				RaisePropertyChanged("NoPowerText");
			}
		}

		public string NextButtonContent
		{
			get { return m_NextButtonContent; }
			set
			{
				m_NextButtonContent = value;
				RaisePropertyChanged("NextButtonContent");
			}
		}

		public string CancelConfirmationSubTitle1
		{
			get { return m_CancelConfirmationSubTitle1; }
			set
			{
				m_CancelConfirmationSubTitle1 = value;
				RaisePropertyChanged("CancelConfirmationSubTitle1");
			}
		}

		public string CancelConfirmationSubTitle2
		{
			get { return m_CancelConfirmationSubTitle2; }
			set
			{
				m_CancelConfirmationSubTitle2 = value;
				RaisePropertyChanged("CancelConfirmationSubTitle2");
			}
		}

		public bool IsDeviceBluetoothSupported
		{
			get { return m_IsDeviceBluetoothSupported; }
			set
			{
				m_IsDeviceBluetoothSupported = value;
				RaisePropertyChanged("IsDeviceBluetoothSupported");
			}
		}

		public void HandleNextAction()
		{
			//In the returning user flow, only when user try to change to manual it will send the request to server
			if (GlobalState.IsReturningUserFlow)
			{
				// Only this branch saves here; the save ends the task through FeatureSaveCompleted
				// instead of going to the next step.
				if (IsManualPowerSelected)
				{
					//hard code to manual
					m_UserFeatureStore.PowerFeature.PowerTypeId = Calbelia.Harmony.Web.Data.Web.PowerType.Manual;
					// Paired with ResumeUI in FeatureSaveCompleted, which the publisher invokes
					// through CallBack once the save finishes.
					UIStateHelper.SuspendUI();
					UpdateDeviceRequestMessage message = new UpdateDeviceRequestMessage()
					{
						State = this.State,
						UpdateAction = "Power",
						//define the callback function, after save data it will run.
						CallBack = new Action<string>(FeatureSaveCompleted)
					};
					Messenger.Publish<UpdateDeviceRequestMessage>(message);
				}
				else
				{
					// Leaving Manual for another option resets the type to Default; otherwise the
					// stored type is kept.
					if (PrevPowerType == Calbelia.Harmony.Web.Data.Web.PowerType.Manual)
					{
						m_UserFeatureStore.PowerFeature.PowerTypeId = Calbelia.Harmony.Web.Data.Web.PowerType.Default;
					}

					//set the data to state store
					StateBase state = new StateBase();
					// The next step reads the edited store from this key rather than from the
					// device's own store.
					state.SetState<UserFeatureStore>("temp/UserFeatureStore", m_UserFeatureStore);
					this.Navigate(NavigationController.ResolveNavigation(this, "Next"), state);
				}
			}
			else
			{
				if (PrevPowerType == Calbelia.Harmony.Web.Data.Web.PowerType.Manual && !IsManualPowerSelected)
				{
					m_UserFeatureStore.PowerFeature.PowerTypeId = Calbelia.Harmony.Web.Data.Web.PowerType.Default;
				}

				//set the data to state store
				StateBase state = new StateBase();
				state.SetState<UserFeatureStore>("temp/UserFeatureStore", m_UserFeatureStore);
				this.Navigate(NavigationController.ResolveNavigation(this, "Next"), state);
			}
		}

		public void HandlePreviousAction()
		{
			this.Navigate("backToDeviceSettings");
		}

		public void HandleCancelAction()
		{
			this.Navigate("Taskcancelsummary");
		}

		protected override void StateListChanged()
		{
			base.StateListChanged();

			// The first device call must come before ResolveTitles and InitializeViewModel, which
			// read the device's Name and Id.
			m_CurrentFlow = DeviceFlow.AddDevice;
			m_SelectedDevice = DeviceOperationHelper.GetTempDeviceFromState();
			// Bluetooth support is taken as the inverse of infrared support.
			IsDeviceBluetoothSupported = !GlobalState.HasInfraredSupport(m_SelectedDevice);
			ResolveTitles();
			ResolveButtonDisplay();
			InitializeViewModel();
		}

		protected void ResolveTitles()
		{
			UsingDeviceText = string.Format(Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.SubHeaderText, m_SelectedDevice.Name);
			NoPowerText = string.Format(Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.NotSupportedButton, m_SelectedDevice.Name);
			Title = Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.SettingsTitle;
			HelpLinkText = string.Empty;
			CancelConfirmationSubTitle1 = Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.CancelConfirmationSubTitle2;
			CancelConfirmationSubTitle2 = "";
		}

		protected void ResolveButtonDisplay()
		{
			NextButtonContent = Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.NextButton;
			IsBackButtonEnabled = true;
		}

		protected void InitializeViewModel()
		{
			UIStateHelper.ShowBusy();

			// The store is keyed by device Id within the current state.
			m_UserFeatureStore = StoreFactory<UserFeatureStore>.GetStore(m_SelectedDevice.Id, this.State);

			if (GlobalState.IsReturningUserFlow)
			{
				// GetFeaturesCompleted applies the fetched features when the request ends; the
				// lines below preselect from whatever PowerFeature the store holds now. Outside
				// the returning-user flow nothing is preselected, and the busy indicator stays
				// until the user picks an option, since SetSelectedValue hides it.
				m_UserFeatureStore.GetFeatures(m_SelectedDevice.Id, GetFeaturesCompleted);

				if (m_UserFeatureStore.PowerFeature != null)
				{
					if (m_UserFeatureStore.PowerFeature.PowerTypeId != Data.Web.PowerType.None)
						PrevPowerType = m_UserFeatureStore.PowerFeature.PowerTypeId;

					SetDefaultValue(m_UserFeatureStore.PowerFeature);
				}
			}
		}

		protected void SetDefaultValue(Data.Web.PowerFeature powerFeature)
		{
			// Example: PowerTypeId Manual gives SelectedValue "Manual", and SetSelectedValue then
			// sets the manual flag to true. For None it reaches the default case, so the flag ends
			// false despite the assignment above.
			if (powerFeature.PowerTypeId == PowerType.None || powerFeature.PowerTypeId == PowerType.Manual)
			{
				IsManualPowerSelected = true;
				SelectedValue = powerFeature.PowerTypeId.ToString();
			}
			else
			{
				IsManualPowerSelected = false;
				// Always-on wins over between-activities when both flags are set.
				if (powerFeature.IsPowerAlwaysOn)
				{
					SelectedValue = PowerType.On.ToString();
				}
				else if (powerFeature.IsPoweredOnBetweenActivities)
				{
					SelectedValue = IsPoweredOnBetweenActivities;
				}
				else
				{
					SelectedValue = PowerType.Off.ToString();
				}
			}
		}

		protected void GetFeaturesCompleted(ResponseData response)
		{
			// The fetched data is applied only if the request succeeded and a power type other
			// than None came back. Any other outcome falls back to selecting Manual.
			if (!response.Cancelled && response.Error == null && m_UserFeatureStore.PowerFeature != null && m_UserFeatureStore.PowerFeature.PowerTypeId != PowerType.None)
			{
				UIStateHelper.HideBusy();
				SetDefaultValue(m_UserFeatureStore.PowerFeature);
			}
			else
			{
				SelectedValue = PowerType.Manual.ToString();
			}

		}

		protected void ResolveNextButtonTitleAndState()
		{
			// Any selection enables Next; only a null SelectedValue disables it.
			IsNextButtonEnabled = SelectedValue != null;

			if (GlobalState.IsReturningUserFlow && IsManualPowerSelected)
			{
				// A returning user's manual choice saves and ends the task, so the button reads
				// Finish instead of Next.
				NextButtonContent = Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.FinishButton;
			}
			else
			{
				NextButtonContent = Tasks_Device_AddDevice_LeaveDevicesPoweredOnSettingsView.NextButton;
			}
		}

		protected void FeatureSaveCompleted(string result)
		{
			UIStateHelper.ResumeUI();
			this.Navigate("Completed");
		}

		//set the value of the power command in m_UserFeatureStore.PowerFeature based on the selected option
		protected void SetSelectedValue(string PowerAlwaysOption)
		{
			UIStateHelper.HideBusy();
			IsManualPowerSelected = false;
			// The "On", "Off" and "Manual" keys match the PowerType member names that enum
			// ToString produces in SetDefaultValue.
			switch (PowerAlwaysOption)
			{

				case "On":
					m_UserFeatureStore.PowerFeature.IsPowerAlwaysOn = true;
					m_UserFeatureStore.PowerFeature.IsPoweredOnBetweenActivities = false;
					break;
				case "Off":
					m_UserFeatureStore.PowerFeature.IsPowerAlwaysOn = false;
					m_UserFeatureStore.PowerFeature.IsPoweredOnBetweenActivities = false;

					break;
				case "IsPoweredOnBetweenActivities":
					m_UserFeatureStore.PowerFeature.IsPowerAlwaysOn = false;
					m_UserFeatureStore.PowerFeature.IsPoweredOnBetweenActivities = true;
					break;
				case "Manual":
					IsManualPowerSelected = true;
					// Manual sets only the always-on flag and leaves the between-activities flag
					// as it was.
					m_UserFeatureStore.PowerFeature.IsPowerAlwaysOn = true;
					break;

				// Any other string, such as "None", changes no power flags and leaves the manual
				// flag false.
				default:
					break;
			}
		}
	}
}
