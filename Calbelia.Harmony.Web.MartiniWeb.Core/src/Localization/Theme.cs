using System;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Localization.Theme
{
    /// <summary>
    /// The application's theme: the theme package's dictionary
    /// ("/Web.MartiniWeb.Theme.name;component/Theme/name.xaml") merged into the application's
    /// resources; refreshing to another theme replaces the one merged before.
    /// </summary>
    public class Theme
    {
        private const string ThemeSourceFormat = "/Web.MartiniWeb.Theme.{0};component/Theme/{0}.xaml";

        private ResourceDictionary m_Resources;
        private ResourceDictionary m_ThemeDictionary;

        /// <summary>
        /// The theme goes into the given resources; the application name does not change it.
        /// </summary>
        public void InitializeThemeSettings(string applicationName, ResourceDictionary resources)
        {
            m_Resources = resources;
        }

        /// <summary>
        /// InitializeThemeSettings must have given the resources first.
        /// </summary>
        public void RefreshTheme(string themeName)
        {
            if (m_ThemeDictionary != null)
            {
                m_Resources.MergedDictionaries.Remove(m_ThemeDictionary);
            }
            m_ThemeDictionary = new ResourceDictionary();
            m_ThemeDictionary.Source = new Uri(string.Format(ThemeSourceFormat, themeName), UriKind.Relative);
            m_Resources.MergedDictionaries.Add(m_ThemeDictionary);
        }
    }
}
