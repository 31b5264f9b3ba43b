using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	public class AuthenticationServiceClient : ClientBase<AuthenticationService>, AuthenticationService, IAuthenticationManagerClient
	{
		private BeginOperationDelegate onBeginValidateUserDelegate;

		private EndOperationDelegate onEndValidateUserDelegate;

		private SendOrPostCallback onValidateUserCompletedDelegate;

		private BeginOperationDelegate onBeginLoginDelegate;

		private EndOperationDelegate onEndLoginDelegate;

		private SendOrPostCallback onLoginCompletedDelegate;

		private BeginOperationDelegate onBeginIsLoggedInDelegate;

		private EndOperationDelegate onEndIsLoggedInDelegate;

		private SendOrPostCallback onIsLoggedInCompletedDelegate;

		private BeginOperationDelegate onBeginLogoutDelegate;

		private EndOperationDelegate onEndLogoutDelegate;

		private SendOrPostCallback onLogoutCompletedDelegate;

		private BeginOperationDelegate onBeginOpenDelegate;

		private EndOperationDelegate onEndOpenDelegate;

		private SendOrPostCallback onOpenCompletedDelegate;

		private BeginOperationDelegate onBeginCloseDelegate;

		private EndOperationDelegate onEndCloseDelegate;

		private SendOrPostCallback onCloseCompletedDelegate;

		public CookieContainer CookieContainer
		{
			get
			{
				IHttpCookieContainerManager property = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
				if (property != null)
				{
					return property.CookieContainer;
				}
				return null;
			}
			set
			{
				IHttpCookieContainerManager property = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
				if (property != null)
				{
					property.CookieContainer = value;
					return;
				}
				throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
			}
		}

		public event EventHandler<ValidateUserCompletedEventArgs> ValidateUserCompleted;

		public event EventHandler<LoginCompletedEventArgs> LoginCompleted;

		public event EventHandler<IsLoggedInCompletedEventArgs> IsLoggedInCompleted;

		public event EventHandler<AsyncCompletedEventArgs> LogoutCompleted;

		public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;

		public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		IAsyncResult AuthenticationService.BeginValidateUser(string username, string password, string customCredential, AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginValidateUser(username, password, customCredential, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		bool AuthenticationService.EndValidateUser(IAsyncResult result)
		{
			return base.Channel.EndValidateUser(result);
		}

		private IAsyncResult OnBeginValidateUser(object[] inValues, AsyncCallback callback, object asyncState)
		{
			string username = (string)inValues[0];
			string password = (string)inValues[1];
			string customCredential = (string)inValues[2];
			return ((AuthenticationService)this).BeginValidateUser(username, password, customCredential, callback, asyncState);
		}

		private object[] OnEndValidateUser(IAsyncResult result)
		{
			bool retVal = ((AuthenticationService)this).EndValidateUser(result);
			return new object[1]
			{
				retVal
			};
		}

		private void OnValidateUserCompleted(object state)
		{
			if (this.ValidateUserCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.ValidateUserCompleted(this, new ValidateUserCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void ValidateUserAsync(string username, string password, string customCredential)
		{
			this.ValidateUserAsync(username, password, customCredential, null);
		}

		public void ValidateUserAsync(string username, string password, string customCredential, object userState)
		{
			if (this.onBeginValidateUserDelegate == null)
			{
				this.onBeginValidateUserDelegate = OnBeginValidateUser;
			}
			if (this.onEndValidateUserDelegate == null)
			{
				this.onEndValidateUserDelegate = OnEndValidateUser;
			}
			if (this.onValidateUserCompletedDelegate == null)
			{
				this.onValidateUserCompletedDelegate = OnValidateUserCompleted;
			}
			base.InvokeAsync(this.onBeginValidateUserDelegate, new object[3]
			{
				username,
				password,
				customCredential
			}, this.onEndValidateUserDelegate, this.onValidateUserCompletedDelegate, userState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		IAsyncResult AuthenticationService.BeginLogin(string username, string password, string customCredential, bool isPersistent, AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginLogin(username, password, customCredential, isPersistent, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		bool AuthenticationService.EndLogin(IAsyncResult result)
		{
			return base.Channel.EndLogin(result);
		}

		private IAsyncResult OnBeginLogin(object[] inValues, AsyncCallback callback, object asyncState)
		{
			string username = (string)inValues[0];
			string password = (string)inValues[1];
			string customCredential = (string)inValues[2];
			bool isPersistent = (bool)inValues[3];
			return ((AuthenticationService)this).BeginLogin(username, password, customCredential, isPersistent, callback, asyncState);
		}

		private object[] OnEndLogin(IAsyncResult result)
		{
			bool retVal = ((AuthenticationService)this).EndLogin(result);
			return new object[1]
			{
				retVal
			};
		}

		private void OnLoginCompleted(object state)
		{
			if (this.LoginCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.LoginCompleted(this, new LoginCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void LoginAsync(string username, string password, string customCredential, bool isPersistent)
		{
			this.LoginAsync(username, password, customCredential, isPersistent, null);
		}

		public void LoginAsync(string username, string password, string customCredential, bool isPersistent, object userState)
		{
			if (this.onBeginLoginDelegate == null)
			{
				this.onBeginLoginDelegate = OnBeginLogin;
			}
			if (this.onEndLoginDelegate == null)
			{
				this.onEndLoginDelegate = OnEndLogin;
			}
			if (this.onLoginCompletedDelegate == null)
			{
				this.onLoginCompletedDelegate = OnLoginCompleted;
			}
			base.InvokeAsync(this.onBeginLoginDelegate, new object[4]
			{
				username,
				password,
				customCredential,
				isPersistent
			}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		IAsyncResult AuthenticationService.BeginIsLoggedIn(AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginIsLoggedIn(callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		bool AuthenticationService.EndIsLoggedIn(IAsyncResult result)
		{
			return base.Channel.EndIsLoggedIn(result);
		}

		private IAsyncResult OnBeginIsLoggedIn(object[] inValues, AsyncCallback callback, object asyncState)
		{
			return ((AuthenticationService)this).BeginIsLoggedIn(callback, asyncState);
		}

		private object[] OnEndIsLoggedIn(IAsyncResult result)
		{
			bool retVal = ((AuthenticationService)this).EndIsLoggedIn(result);
			return new object[1]
			{
				retVal
			};
		}

		private void OnIsLoggedInCompleted(object state)
		{
			if (this.IsLoggedInCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.IsLoggedInCompleted(this, new IsLoggedInCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void IsLoggedInAsync()
		{
			this.IsLoggedInAsync(null);
		}

		public void IsLoggedInAsync(object userState)
		{
			if (this.onBeginIsLoggedInDelegate == null)
			{
				this.onBeginIsLoggedInDelegate = OnBeginIsLoggedIn;
			}
			if (this.onEndIsLoggedInDelegate == null)
			{
				this.onEndIsLoggedInDelegate = OnEndIsLoggedIn;
			}
			if (this.onIsLoggedInCompletedDelegate == null)
			{
				this.onIsLoggedInCompletedDelegate = OnIsLoggedInCompleted;
			}
			base.InvokeAsync(this.onBeginIsLoggedInDelegate, null, this.onEndIsLoggedInDelegate, this.onIsLoggedInCompletedDelegate, userState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		IAsyncResult AuthenticationService.BeginLogout(AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginLogout(callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		void AuthenticationService.EndLogout(IAsyncResult result)
		{
			base.Channel.EndLogout(result);
		}

		private IAsyncResult OnBeginLogout(object[] inValues, AsyncCallback callback, object asyncState)
		{
			return ((AuthenticationService)this).BeginLogout(callback, asyncState);
		}

		private object[] OnEndLogout(IAsyncResult result)
		{
			((AuthenticationService)this).EndLogout(result);
			return null;
		}

		private void OnLogoutCompleted(object state)
		{
			if (this.LogoutCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.LogoutCompleted(this, new AsyncCompletedEventArgs(invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void LogoutAsync()
		{
			this.LogoutAsync(null);
		}

		public void LogoutAsync(object userState)
		{
			if (this.onBeginLogoutDelegate == null)
			{
				this.onBeginLogoutDelegate = OnBeginLogout;
			}
			if (this.onEndLogoutDelegate == null)
			{
				this.onEndLogoutDelegate = OnEndLogout;
			}
			if (this.onLogoutCompletedDelegate == null)
			{
				this.onLogoutCompletedDelegate = OnLogoutCompleted;
			}
			base.InvokeAsync(this.onBeginLogoutDelegate, null, this.onEndLogoutDelegate, this.onLogoutCompletedDelegate, userState);
		}

		private IAsyncResult OnBeginOpen(object[] inValues, AsyncCallback callback, object asyncState)
		{
			return ((ICommunicationObject)this).BeginOpen(callback, asyncState);
		}

		private object[] OnEndOpen(IAsyncResult result)
		{
			((ICommunicationObject)this).EndOpen(result);
			return null;
		}

		private void OnOpenCompleted(object state)
		{
			if (this.OpenCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.OpenCompleted(this, new AsyncCompletedEventArgs(invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void OpenAsync()
		{
			this.OpenAsync(null);
		}

		public void OpenAsync(object userState)
		{
			if (this.onBeginOpenDelegate == null)
			{
				this.onBeginOpenDelegate = OnBeginOpen;
			}
			if (this.onEndOpenDelegate == null)
			{
				this.onEndOpenDelegate = OnEndOpen;
			}
			if (this.onOpenCompletedDelegate == null)
			{
				this.onOpenCompletedDelegate = OnOpenCompleted;
			}
			base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
		}

		private IAsyncResult OnBeginClose(object[] inValues, AsyncCallback callback, object asyncState)
		{
			return ((ICommunicationObject)this).BeginClose(callback, asyncState);
		}

		private object[] OnEndClose(IAsyncResult result)
		{
			((ICommunicationObject)this).EndClose(result);
			return null;
		}

		private void OnCloseCompleted(object state)
		{
			if (this.CloseCompleted != null)
			{
				ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs invokeAsyncCompletedEventArgs = (ClientBase<AuthenticationService>.InvokeAsyncCompletedEventArgs)state;
				this.CloseCompleted(this, new AsyncCompletedEventArgs(invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
			}
		}

		public void CloseAsync()
		{
			this.CloseAsync(null);
		}

		public void CloseAsync(object userState)
		{
			if (this.onBeginCloseDelegate == null)
			{
				this.onBeginCloseDelegate = OnBeginClose;
			}
			if (this.onEndCloseDelegate == null)
			{
				this.onEndCloseDelegate = OnEndClose;
			}
			if (this.onCloseCompletedDelegate == null)
			{
				this.onCloseCompletedDelegate = OnCloseCompleted;
			}
			base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
		}

		protected override AuthenticationService CreateChannel()
		{
			return new AuthenticationServiceClientChannel(this);
		}

		public AuthenticationServiceClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(AuthenticationService), "Authentication.AuthenticationService"))
		{
		}

		public AuthenticationServiceClient(string endpointConfigurationName)
			: base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName))
		{
		}

		public AuthenticationServiceClient(string endpointConfigurationName, string remoteAddress)
			: base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress))
		{
		}

		public AuthenticationServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
			: base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress)
		{
		}

		public AuthenticationServiceClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		[DebuggerStepThrough]
		[GeneratedCode("System.ServiceModel", "4.0.0.0")]
		private class AuthenticationServiceClientChannel : ChannelBase<AuthenticationService>, AuthenticationService
		{
			public AuthenticationServiceClientChannel(ClientBase<AuthenticationService> client)
				: base(client)
			{
			}

			public IAsyncResult BeginValidateUser(string username, string password, string customCredential, AsyncCallback callback, object asyncState)
			{
				object[] array = new object[3];
				array[0] = username;
				array[1] = password;
				array[2] = customCredential;
				object[] inValues = array;
				return base.BeginInvoke("ValidateUser", inValues, callback, asyncState);
			}

			public bool EndValidateUser(IAsyncResult result)
			{
				object[] outValues = new object[0];
				return (bool)base.EndInvoke("ValidateUser", outValues, result);
			}

			public IAsyncResult BeginLogin(string username, string password, string customCredential, bool isPersistent, AsyncCallback callback, object asyncState)
			{
				object[] array = new object[4];
				array[0] = username;
				array[1] = password;
				array[2] = customCredential;
				array[3] = isPersistent;
				object[] inValues = array;
				return base.BeginInvoke("Login", inValues, callback, asyncState);
			}

			public bool EndLogin(IAsyncResult result)
			{
				object[] outValues = new object[0];
				return (bool)base.EndInvoke("Login", outValues, result);
			}

			public IAsyncResult BeginIsLoggedIn(AsyncCallback callback, object asyncState)
			{
				object[] inValues = new object[0];
				return base.BeginInvoke("IsLoggedIn", inValues, callback, asyncState);
			}

			public bool EndIsLoggedIn(IAsyncResult result)
			{
				object[] outValues = new object[0];
				return (bool)base.EndInvoke("IsLoggedIn", outValues, result);
			}

			public IAsyncResult BeginLogout(AsyncCallback callback, object asyncState)
			{
				object[] inValues = new object[0];
				return base.BeginInvoke("Logout", inValues, callback, asyncState);
			}

			public void EndLogout(IAsyncResult result)
			{
				object[] outValues = new object[0];
				base.EndInvoke("Logout", outValues, result);
			}
		}
	}
}
