/*
 * Shows a button whose label switches between a manage title and a setup title for the favorite
 * channel, and publishes a FavoriteChannelRequest through Messenger when the button is clicked.
 * IsFavoriteSetup changes the button content directly through SetupProperties. IsAmrRemote only
 * notifies bindings through PropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    /// <summary>
    /// Implements our selected favorite channel control.
    /// </summary>
    public partial class Harmony300SelectedFavoriteChannelUserControl : StatefulUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Every set runs SetupProperties, even when the value is unchanged. That call rewrites the
        /// button text and shows ManagePanel. No PropertyChanged is raised for this property.
        /// </summary>
        public bool IsFavoriteSetup
        {
            get { return m_isFavoriteSetup; }
            set
            {
                m_isFavoriteSetup = value;
                SetupProperties();
            }
        }

        /// <summary>
        /// Bindings on IsAmrRemote see each new value through RaisePropertyChanged, which fires
        /// even when the assigned value equals the old one.
        /// </summary>
        public bool IsAmrRemote
        {
            get { return m_isAmrRemote; }
            set
            {
                m_isAmrRemote = value;
                RaisePropertyChanged("IsAmrRemote");
            }
        }

        /// <summary>
        /// Because of the as cast, this returns null when ViewModel is missing or is another type.
        /// </summary>
        public Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.Harmony300SelectedFavoriteChannelUserControlModel Harmony300SelectedFavoriteChannelUserControlModel
        {
            get { return ViewModel as Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.Harmony300SelectedFavoriteChannelUserControlModel; }
        }

        #region Constructors

        public Harmony300SelectedFavoriteChannelUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The control only publishes the request. Whatever subscribes to FavoriteChannelRequest
        /// decides what happens next.
        /// </summary>
        private void ManageFavoriteChannelTitle_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new FavoriteChannelRequest());
        }

        #endregion

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// When IsFavoriteSetup is true the button gets the manage title, otherwise the setup
        /// title. In both cases ManagePanel is made visible, so this code shows the panel only once
        /// the property has been set.
        /// </summary>
        private void SetupProperties()
        {
            if (IsFavoriteSetup)
            {
                ManageFavoriteChannelTitle.Content = Tasks_Dashboard_Main_FavoritesControl.LorvivelManageFavoriteChannelTitle;
            }
            else
            {
                ManageFavoriteChannelTitle.Content = Tasks_Dashboard_Main_FavoritesControl.LorvivelSetupFavoriteChannelTitle;
            }
            ManagePanel.Visibility = Visibility.Visible;
        }

        #endregion

        #region Private variables

        private bool m_isFavoriteSetup = false;
        private bool m_isAmrRemote = false;

        #endregion
    }
}
