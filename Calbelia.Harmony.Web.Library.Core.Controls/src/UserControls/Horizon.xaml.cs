namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using C1.Silverlight.Imaging;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Core.Controls.Common;
    using Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;
    using Calbelia.Harmony.Web.Library.Models.UserAccount;
    using System.Threading;
    using System.Globalization;

    /// <summary>
    /// user control representation of Horizon Loader
    /// 1. changes height for different screens
    /// 2. animates background
    /// 3. contains logo, bars and background image components for the shell
    /// </summary>
    public partial class Horizon : UserControl
    {
        /// <summary>
        /// gif reference
        /// </summary>
        private C1GifImage _gifImage;

        // notes: content of these are strings or uri references; not the uri's themselves as files under silverlight can't be dependable enough to contain the location of resources once deployed.
        #region private backing fields
        private string backgroundguided;
        private string backgroundStandard;
        private string calbelialogo;
        private string loaderAnimation;
        #endregion

        /// <summary>
        /// Initializes a new instance of the Horizon class.
        /// </summary>
        public Horizon()
        {
            // Any failure reading settings or building the culture is swallowed, so the control
            // still loads and the thread keeps its current culture.
            try
            {
                this.SetCulture();
            }
            catch
            {
            }

            // The culture is set before the XAML loads, so anything resolved during loading
            // already sees the saved language.
            this.InitializeComponent();

            // register for size changed event
            this.Horizon_LayoutRoot.SizeChanged += new SizeChangedEventHandler(this.Content_Resized);

            // Paint background, getting rid of all local resources and their related issues
            this.Horizon_LayoutRoot.Background = new SolidColorBrush(Color.FromArgb(255, 17, 148, 246));
        }

        private void SetCulture()
        {
            Settings settings = null;
            try
            {
                // Only a NullReferenceException falls back to the cached copy; any other exception
                // reaches the constructor's catch.
                settings = Settings.Load();
            }
            catch (NullReferenceException)
            {
                // use cache
                if (UserStorageSettings.Contains("/martiniWeb/setting"))
                {
                    // The cached entry is used only if it is a Settings; anything else leaves
                    // settings null and the culture unchanged.
                    settings = UserStorageSettings.ApplicationSettings["/martiniWeb/setting"] as Settings;
                }
            }

            if (settings != null)
            {
                // Language must be a culture name CultureInfo accepts; otherwise this throws and
                // both cultures keep their old values.
                CultureInfo culture = new CultureInfo(settings.Language);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        // handles resize
        protected void Content_Resized(object sender, EventArgs e)
        {
            int offsetBottom = 400; // points to start measure background + fitness of images
            int offsetY = 89; // my observed offset - this is additive, bringing original bg size smaller to account for offsetY value - looks balanced onscreen
            
            // resize sky area of grid
            double yAvailable = this.Horizon_LayoutRoot.ActualHeight;
            // The sky takes half the available height plus 89, never less than 400. A height of
            // 1000 gives 589, while a height of 500 gives 339, which is raised to 400.
            this.SkyArea.Height = new GridLength(Math.Max(offsetBottom, (yAvailable / 2) + offsetY));
        }

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether commit progress bar is displayed
        /// </summary>
        public bool ShowBusyPanel
        {
            get
            {
                return this.SpinGridHolder.Visibility == Visibility.Visible;
            }

            set
            {
                if (value)
                {
                    // The gif loads only when LoaderAnimation is set, and a new C1GifImage is made
                    // each time true is assigned. Otherwise loaderImage keeps its previous source.
                    if (!string.IsNullOrWhiteSpace(this.loaderAnimation))
                    {
                        _gifImage = new C1GifImage(new Uri(this.loaderAnimation));
                        this.loaderImage.Source = _gifImage;
                    }

                    // The main and backup spinners are never shown together.
                    this.SpinGridHolderBackUp.Visibility = Visibility.Collapsed;
                    this.SpinGridHolder.Visibility = Visibility.Visible;
                }
                else
                {
                    this.SpinGridHolder.Visibility = Visibility.Collapsed;
                    this.SpinGridHolderBackUp.Visibility = Visibility.Collapsed;
                    this.RetrievalCircleAnimation.Stop();
                    // Hiding also clears the percentage text through the None level.
                    this.UpdateUIRootLoadStatus(LoadStatusLevel.None);
                }
            }
        }

        /// <summary>
        /// Updates UI root to indicate status or put back up in place
        /// </summary>
        /// <param name="loadStatusLevel">boot strap status</param>
        public void UpdateUIRootLoadStatus(LoadStatusLevel loadStatusLevel)
        {
            // Resource strings follow the thread culture chosen in SetCulture.
            HorizonStrings.Culture = Thread.CurrentThread.CurrentCulture;

            // Handle Sign-out
            try
            {
                // While the sign-out flag is true, the sign-out text wins over every level,
                // including PutBackUp and Clear. A missing key or a non-bool value falls through
                // to normal handling.
                if (UserStorageSettings.Contains("temp/SignoutInProgress") && (bool)UserStorageSettings.ApplicationSettings["temp/SignoutInProgress"])
                {
                    this.waitText.Text = HorizonStrings.SignoutText;
                    this.loaderStatus.Text = string.Empty;
                    return;
                }
            }
            catch (Exception)
            {
                // No action since we had trouble reaching settings!
            }

            switch (loadStatusLevel)
            {
                // Only Level1 sets waitText; the later levels change the percentage alone.
                case LoadStatusLevel.Level1:
                    this.waitText.Text = HorizonStrings.LoadInfoText;
                    this.loaderStatus.Text = string.Format(HorizonStrings.PercentageFormatText, 25);
                    break;
                case LoadStatusLevel.Level2:
                    this.loaderStatus.Text = string.Format(HorizonStrings.PercentageFormatText, 50);
                    break;
                case LoadStatusLevel.Level3:
                    this.loaderStatus.Text = string.Format(HorizonStrings.PercentageFormatText, 75);
                    break;
                case LoadStatusLevel.Level4:
                    this.loaderStatus.Text = string.Format(HorizonStrings.PercentageFormatText, 100);
                    break;
                case LoadStatusLevel.None:
                    this.loaderStatus.Text = string.Empty;
                    break;
                case LoadStatusLevel.PutBackUp:
                    // This must come first: setting ShowBusyPanel to false collapses the backup
                    // panel and stops the animation, so the lines after it switch both back on.
                    this.ShowBusyPanel = false;
                    this.RetrievalCircleAnimation.Begin();
                    this.SpinGridHolderBackUp.Visibility = Visibility.Visible;
                    break;
                case LoadStatusLevel.Clear:
                    this.ShowBusyPanel = false;
                    this.RetrievalCircleAnimation.Stop();
                    this.SpinGridHolderBackUp.Visibility = Visibility.Collapsed;
                    break;
                default:
                    this.loaderStatus.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets guided background
        /// </summary>
        public string BackgroundGuided
        {
            get
            {
                return this.backgroundguided;
            }

            set
            {
                this.backgroundguided = value;
                // The value must be an absolute URI string, since new Uri throws on null or
                // relative input. LoaderAnimation must be set before this, because showing the
                // busy panel is the point where the gif gets loaded.
                this.Horizon_Atmosphere_Guided.Source = new BitmapImage(new Uri(value));
                this.Horizon_Atmosphere_Login.Source = new BitmapImage(new Uri(value));
                this.Horizon_Atmosphere_Login2.Source = new BitmapImage(new Uri(value));
                this.ShowBusyPanel = true;
                this.UpdateUIRootLoadStatus(LoadStatusLevel.Level1);
            }
        }

        /// <summary>
        /// Gets or sets standard background
        /// </summary>
        public string BackgroundStandard
        {
            get
            {
                return this.backgroundStandard;
            }

            set
            {
                this.backgroundStandard = value;
                this.Horizon_Atmosphere_StandardBlue.Source = new BitmapImage(new Uri(value));
            }
        }

        /// <summary>
        /// Gets or sets calbelia logo
        /// </summary>
        public string CalbeliaLogo
        {
            get
            {
                return this.calbelialogo;
            }

            set
            {
                this.calbelialogo = value;
                this.horizon_atmosphere_CalbeliaLogo.Source = new BitmapImage(new Uri(value));
                this.horizon_atmosphere_CalbeliaLogo2.Source = new BitmapImage(new Uri(value));
            }
        }

        /// <summary>
        /// Gets or sets loader animation
        /// </summary>
        public string LoaderAnimation
        {
            get
            {
                return this.loaderAnimation;
            }

            set
            {
                // The value is only stored here and takes effect the next time ShowBusyPanel is
                // set to true.
                this.loaderAnimation = value;
            }
        }

        #endregion
    }
}
