/*
 * Maps an ActivityUIState to a Visibility, with the parameter naming the panel being asked about.
 * Each state has a fixed set of panel names that become visible. Every other name, a null
 * parameter, an unlisted state or a non-enum value collapses. Names are matched exactly and
 * case-sensitively, so the parameter strings in the views must match these literals character for
 * character.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;

    public class ActivityUIStateToVisibilityConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ActivityUIState)
            {
                switch ((ActivityUIState)value)
                {
                    // None shows only the state group and the no-activity panel; the selector list
                    // box stays collapsed.
                    case ActivityUIState.None:
                        {
                            if (parameter != null && (parameter.ToString().Equals("ActivityStateGroup") || parameter.ToString().Equals("NoActivityPanel")))
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    // The selector list box is visible for Selected, Unselected and
                    // UncreatableWithDevices, but not for None.
                    case ActivityUIState.Selected:
                        {
                            if (parameter != null && (parameter.ToString().Equals("ActivitySelectorListBox") || parameter.ToString().Equals("SelectedActivityPanel")))
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    case ActivityUIState.Unselected:
                        {
                            if (parameter != null && (parameter.ToString().Equals("ActivitySelectorListBox") || parameter.ToString().Equals("UnselectedActivityPanel")))
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    // UncreatableWithDevices is the only state that also shows
                    // "AddActivitiesBlocker", along with its own panel.
                    case ActivityUIState.UncreatableWithDevices:
                        {
                            if (parameter != null && (parameter.ToString().Equals("ActivitySelectorListBox") || parameter.ToString().Equals("UncreatableWithDevicesActivityPanel") || parameter.ToString().Equals("AddActivitiesBlocker")))
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    // Any enum value outside the four handled states collapses every panel.
                    default:
                        {
                            return Visibility.Collapsed;
                        }
                }
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converting back always throws, so bindings must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
