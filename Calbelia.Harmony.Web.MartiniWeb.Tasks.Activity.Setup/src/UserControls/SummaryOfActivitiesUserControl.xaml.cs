using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using System.Windows.Controls.Primitives;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    /// <summary>
    /// Displays the summary of activities
    /// </summary>
    public partial class SummaryOfActivitiesUserControl : GuidedContentUserControl
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SummaryOfActivitiesUserControl()
        {
            // Required to initialize variables
            InitializeComponent();

            // For some reason the size is set after it is constructed, that messes it up
            // so we deferr display of the pop-up until after this happens.
            // Note: this delay is pretty random, it has been adjusted a couple of times.
            this.SizeChanged += new SizeChangedEventHandler(Page_SizeChanged);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Occurs when the size of the control changes
        /// </summary>
        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Unsubscribe on the first size change so the delay timer starts only once. Later
            // resizes raise SizeChanged again.
            this.SizeChanged -= new SizeChangedEventHandler(Page_SizeChanged);

            // Delay the primary popup so that the page renders first during page load
            DispatcherTimer _timer = new DispatcherTimer();
            // WarningMessage starts at Opacity 0 in the XAML. It is revealed one second after the
            // control first gets its size.
            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += new EventHandler(ShowWarningTick);
            _timer.Start();
        }

        private void AccountActivities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (ViewModel as ViewModels.SummaryOfActivitiesUserControlModel).HandleActivitySelectionChanged(sender, e);
        }

        private void DeleteActivityButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ViewModels.SummaryOfActivitiesUserControlModel).HandleActivityDeletion();
        }

        /// <summary>
        /// Shows the warning message after one second
        /// </summary>
        private void ShowWarningTick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Tick -= ShowWarningTick;
            (sender as DispatcherTimer).Stop();

            // At opacity 0 the panel still takes part in layout, so revealing it does not shift
            // the content around it.
            WarningMessage.Opacity = 1;
        }
        #endregion
    }
}
