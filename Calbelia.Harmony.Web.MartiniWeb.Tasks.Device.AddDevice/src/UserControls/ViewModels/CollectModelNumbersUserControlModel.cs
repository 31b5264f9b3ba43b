/*
 * View model for one step of a guided add-device flow: it builds a formatted text, a remote image
 * path and two margin strings from the product held in global state, and turns Next, Previous and
 * Cancel into flow actions. Each time the state list changes, the text, the image path and the new
 * margin are recomputed; the text and the image need a selected product, but the margins do not.
 * Next navigates with a flag stored in an interaction state. Previous and Cancel raise
 * OperationComplete with the action's name as its string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
	public class CollectModelNumbersUserControlModel : ViewModel, IGuidableViewModel
	{
		string m_MemberwebText;
		string m_RemoteImagePath;
		string m_OldRemoteMargin;
		string m_NewRemoteMargin;

		/// <summary>
		/// Starts with a no-op handler, so the event can be raised even when nothing has
		/// subscribed.
		/// </summary>
		public event EventHandler<Library.Common.EventArgs<string>> OperationComplete = (s, e) => { };

		public CollectModelNumbersUserControlModel()
		{
		}

		public string MemberwebText
		{
			get { return m_MemberwebText; }
			set
			{
				m_MemberwebText = value;
				RaisePropertyChanged("MemberwebText");
			}
		}

		public string RemoteImagePath
		{
			get { return m_RemoteImagePath; }
			set
			{
				m_RemoteImagePath = value;
				RaisePropertyChanged("RemoteImagePath");
			}
		}

		public string OldRemoteMargin
		{
			get { return m_OldRemoteMargin; }
			set
			{
				m_OldRemoteMargin = value;
				RaisePropertyChanged("OldRemoteMargin");
			}
		}

		public string NewRemoteMargin
		{
			get { return m_NewRemoteMargin; }
			set
			{
				m_NewRemoteMargin = value;
				RaisePropertyChanged("NewRemoteMargin");
			}
		}
		#region IGuidableOperation

		public void Next()
		{
			// The flag is set on the state instance before Navigate is called, so the "next"
			// target receives AddDeviceIfNoDevices already set to true.
			IState addDeviceIfNoDevices = StateFactory.GetStateInstance(StateType.InteractionState);
			addDeviceIfNoDevices.SetState<bool>("AddDeviceIfNoDevices", true);

			Navigate("next", addDeviceIfNoDevices);
		}
		public void Previous()
		{
			RaiseOperationComplete(new Library.Common.EventArgs<string>("Previous"));
		}
		public void Cancel()
		{
			RaiseOperationComplete(new Library.Common.EventArgs<string>("Cancel"));
		}
		#endregion

		#region IGuidableViewModel

		/// <summary>
		/// The getter always returns Enabled and the setter discards its value, so this step's
		/// buttons can't be disabled through these properties.
		/// </summary>
		public GuidedFlowCommandState NextButtonState
		{
			get
			{
				return GuidedFlowCommandState.Enabled;
			}
			set
			{

			}
		}

		public GuidedFlowCommandState PreviousButtonState
		{
			get
			{
				return GuidedFlowCommandState.Enabled;
			}
			set
			{
				
			}
		}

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

		protected override void StateListChanged()
		{
			base.StateListChanged();

			// With no product, MemberwebText is not updated and keeps whatever value it held
			// before.
			if (MartiniWeb.Common.State.GlobalState.Product != null) { 
				MemberwebText = string.Format(Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_CollectModelNumberUserControl.memberwebText, MartiniWeb.Common.State.GlobalState.Product.DisplayName);
			}

			// UpdateProperties reads Product without a null check, so it runs only when a product
			// is selected.
			if (MartiniWeb.Common.State.GlobalState.Product != null)
			{
				UpdateProperties();
			}
			// This runs even without a product; ActiveUnitProductIdentifier then returns "0", and
			// if that maps to none of the tested families, the final else branch applies.
			UpdateRemoteMargin();
		}

		private void UpdateRemoteMargin(){
			// The old margin is fixed for every family; only NewRemoteMargin depends on the
			// product family.
			OldRemoteMargin = "90,40,0,0";
			// The family is looked up again for each comparison, and the first matching branch
			// wins. For example, a Projector gets "-10,10,0,0", a Phone gets "-60,10,0,0", and a
			// BluRay gets "-10,100,50,50".
			if (MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.TV) ||
				MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Projector))
			{
				NewRemoteMargin = "-10,10,0,0";
			}
			else if(MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Receiver) ||
				MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Tablet) ||
				MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Settop) ||
				MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Phone)){
				NewRemoteMargin = "-60,10,0,0";
			}
			else if(MartiniWeb.Common.State.GlobalState.ProductIdentifierToProductFamily(ActiveUnitProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.BluRay))
			{
				NewRemoteMargin = "-10,100,50,50";
			}
			else
			{
				NewRemoteMargin = "-60,10,0,0";
			}
		}

		private void UpdateProperties()
		{
			var harmonyModelName = MartiniWeb.Common.State.GlobalState.Product.HarmonyModelName;
			// For example, an identifier of "80" switches to the model name with a region, while
			// "82" keeps the plain HarmonyModelName.
			var pids = new string[] { "81", "80", "79", "78" };
			if (pids.Any(x => x == ActiveUnitProductIdentifier))
			{
				harmonyModelName = MartiniWeb.Common.State.GlobalState.Product.HarmonyModelNameWithRegion;
			}

			// The resource format gets two values: the asset path read from global state, and the
			// model name with the active remote's ProImageString appended.
			RemoteImagePath = string.Format(Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_CollectModelNumberUserControl.RemoteImagePath, MartiniWeb.Common.State.GlobalState.GetValue<string>("/martiniWeb/assetPath"), harmonyModelName + (MartiniWeb.Common.State.GlobalState.ProImageString(MartiniWeb.Common.State.GlobalState.Account.ActiveRemote)));
		}

		public string ActiveUnitProductIdentifier
		{
			get
			{
				if (MartiniWeb.Common.State.GlobalState.Product != null)
				{
					// A non-null recommended identifier takes precedence over the product's own
					// identifier.
					return MartiniWeb.Common.State.GlobalState.RecommendedProductIdentifier ?? MartiniWeb.Common.State.GlobalState.Product.ProductIdentifier;
				}
				return "0";
			}
		}

		protected override void Deactivated()
		{
			base.Deactivated();
		}

		#region Private Methods

		
		void RaiseOperationComplete(Library.Common.EventArgs<string> e)
		{
			// The event is read into a local once, so the null check and the call use the same
			// subscriber list.
			var handler = OperationComplete;

			if (handler != null)
				handler(this, e);
		}

		public void HandleMemberWebPopupClosed()
		{
			// The ClosePopup message goes through the messenger with CloseOnlyInfoMode set, rather
			// than being handled in this view model.
			Messenger.Publish(new ClosePopup { CloseOnlyInfoMode = true });
		}

		#endregion
	}
}
