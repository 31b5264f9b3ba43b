/*
 * Wraps isolated-storage application settings with an in-memory fallback. The first access probes
 * IsolatedStorageSettings once. If the probe throws, the result is cached as private browsing, and
 * from then on reads, lookups and the returned dictionary all use a plain dictionary that lasts
 * only as long as the process, while Save does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO.IsolatedStorage;

namespace Calbelia.Harmony.Web.Library.Common
{
	public class UserStorageSettings
	{
		private static IDictionary<string, object> m_LocalSettings;

		/// <summary>
		/// Null until the first probe. The result is then kept for the rest of the process.
		/// </summary>
		private static bool? m_IsPrivateBrowsing;

		public static IDictionary<string, object> ApplicationSettings
		{
			get
			{
				if (!IsPrivateBrowsing)
				{
					IDictionary<string, object> appSettings = IsolatedStorageSettings.ApplicationSettings;
					return appSettings;
				}

				return m_LocalSettings;
			}
		}

		public static void Save()
		{
			if (!IsPrivateBrowsing)
			{
				IsolatedStorageSettings.ApplicationSettings.Save();
			}
		}

		public static bool Contains(string key)
		{
			if (!IsPrivateBrowsing)
			{
				return IsolatedStorageSettings.ApplicationSettings.Contains(key);
			}

			return m_LocalSettings.ContainsKey(key);
		}

		private static bool IsPrivateBrowsing
		{
			get
			{
				if (m_IsPrivateBrowsing.HasValue)
				{
					return m_IsPrivateBrowsing.Value;
				}

				CanAccessIsolationStorage();

				return m_IsPrivateBrowsing.Value;
			}
		}

		private static void CanAccessIsolationStorage()
		{
			// The flag starts as false, so any exception from the probe is what switches it to
			// true and creates the fallback dictionary.
			m_IsPrivateBrowsing = false;

			try
			{
				IsolatedStorageSettings appSettings = IsolatedStorageSettings.ApplicationSettings;
			}
			catch (Exception)
			{
				m_IsPrivateBrowsing = true;
				m_LocalSettings = new Dictionary<string, object>();
			}
		}
	}
}
