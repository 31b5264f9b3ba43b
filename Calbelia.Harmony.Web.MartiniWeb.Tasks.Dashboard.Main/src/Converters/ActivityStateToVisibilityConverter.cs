/*
 * Maps an ActivityState to a Visibility. An optional parameter picks which of two view variants is
 * asking: "VisibleAtSetup" (or no parameter) or "VisibleAtNotSetup".
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;

    public class ActivityStateToVisibilityConverter : IValueConverter
    {

        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ActivityState)
            {
                ActivityState activityState = (ActivityState)value;
                // A null parameter becomes empty and so behaves like "VisibleAtSetup".
                string type = parameter != null ? parameter.ToString() : string.Empty;

                switch (activityState)
                {
                    // Activated states are visible only for the empty key or "VisibleAtSetup"; any
                    // other key collapses them.
                    case ActivityState.ACTIVITY_STATE_ACTIVATED:
                        {
                            if (type == string.Empty || type == "VisibleAtSetup")
                            {
                                return Visibility.Visible;
                            }
                            else 
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    // Deleted states are visible only for "VisibleAtNotSetup", the reverse of the
                    // activated case.
                    case ActivityState.ACTIVITY_STATE_DELETED:
                        {
                            if (type == "VisibleAtNotSetup")
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                    // Every other state is visible whatever the parameter is.
                    default:
                        {
                            return Visibility.Visible;
                        }
                }
            }

            // Values that are not an ActivityState collapse.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
