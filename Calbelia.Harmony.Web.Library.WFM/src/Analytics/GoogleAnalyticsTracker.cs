using System;
using System.Linq;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.WFM.Core;

namespace Calbelia.Harmony.Web.Library.WFM.Analytics
{
	public class GoogleAnalyticsTracker
	{
		/// <summary>
		/// Cached after the first non-empty lookup; while the page returns nothing, every log call
		/// asks again.
		/// </summary>
		public static string email = string.Empty;

		public static void TrackPage(string page)
		{
			page = AppendAccountIdIfAvailable(page);
			LogToGA(string.Format("_gaq.push(['_trackPageview', '{0}'])", EscapeForScript(page)));
		}

		private static string AppendAccountIdIfAvailable(string label)
		{
			string AccountId = GetAccountId();
			if (!string.IsNullOrEmpty(AccountId))
			{
				// Example: account "42" and label "Home" produce "AccountId: 42 - Home".
				label = string.Format("AccountId: {0} - {1}", AccountId, label);	
			}
			return label;
		}

		/// <summary>
		/// This overload sends no label, so no account id is attached.
		/// </summary>
		public static void TrackEvent(string category, string action)
		{
			LogToGA(string.Format("_gaq.push(['_trackEvent', '{0}', '{1}'])", EscapeForScript(category), EscapeForScript(action)));
		}

		public static void TrackEvent(string category, string action, string label)
		{
			label = AppendAccountIdIfAvailable(label);
            LogToGA(string.Format("_gaq.push(['_trackEvent', '{0}', '{1}', '{2}'])", EscapeForScript(category), EscapeForScript(action), EscapeForScript(label)));
		}

		public static void SetCustomVariable(int index, string name, string value, int scope)
		{
			LogToGA(string.Format("_gaq.push(['_setCustomVar', '{0}', '{1}', '{2}', '{3}'])", index, EscapeForScript(name), EscapeForScript(value), scope));
		}

		private static string EscapeForScript(string text)
		{
			if (text == null)
			{
				return null;
			}
			// Backslash is escaped first so the backslashes added for quotes and line breaks are
			// not doubled.
			return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		/// <summary>
		/// The string is evaluated as page script, so every value placed in it must pass through
		/// EscapeForScript.
		/// </summary>
		public static void LogToGA(string events)
		{
			try
			{
				if (string.IsNullOrEmpty(email))
				{
					email = GetEmail();
				}

				//to avoid verifying email inside our network, if it is, we don't log.
				//you know, sometimes people want to check their own status, and you know
				//it is hard to stop them :) . Like myself. But don't take us please. ok?
				if (!string.IsNullOrEmpty(email) && !email.ToLower().Contains("@qa-mail.example"))
				{
					HtmlPage.Window.Eval(events);
				}
			}
			catch
			{
				//Sometimes we have no access to the Ga even the js is loaded
				//but we don't have ga installed on server. We want don't care
				//about that.
			}
		}

		static string GetEmail()
		{
			try
			{
				return (string)HtmlPage.Window.Invoke("getEmail");
			}
			catch
			{
				// An empty result makes LogToGA skip sending rather than fail.
				return string.Empty;
			}
		}

		private static string GetAccountId()
        {
            try
            {
                return (string)HtmlPage.Window.Invoke("getAccountId");
            }
            catch
            {
                return string.Empty;
            }
        }
	}
}
