/*
 * Shows a guided-flow setup step that, for qualifying products, downloads a localized HTML
 * terms-of-use page and renders it in a rich text box. Loading the control runs Initialize, which
 * starts the download with a WebClient and shows the busy indicator. The completion callback hands
 * the HTML to the UI thread through the Dispatcher, enables the Next button and hides the busy
 * indicator. Links inside the rendered page open in a new browser window. The step link handlers
 * fill a shared DynamicTopicPresenter with resource text and open the LearnMoreContentPresenter
 * dialog, and unloading clears the document.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using C1.Silverlight.RichTextBox;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.UserControls
{
    /// <summary>
    /// overview user control class
    /// </summary>
    public partial class SetupOverviewUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        public SetupOverviewUserControl()
        {
            InitializeComponent();
            // Initialization runs on Loaded rather than in the constructor, and it repeats on
            // every Loaded event, so a qualifying product starts a new download each time the
            // control is loaded.
            Loaded += this.SetupOverviewUserControl_Loaded;            
        }

        void SetupOverviewUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Initialize();
            // Unloaded is attached here and detached in its own handler, so each load and unload
            // pair leaves exactly one subscription.
            this.Unloaded += SetupOverviewUserControl_Unloaded;                    
        }

        void SetupOverviewUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= this.SetupOverviewUserControl_Unloaded;
                        
            try
            {
                // Dropping the document releases the rendered page, and any exception from the
                // rich text box is swallowed so that unloading cannot fail on it.
                this.htmlTextBlock.Document = null;
            }
            catch (Exception)
            {                
            }
        }

        private void Initialize()
        {
            // The document is shown only when a product is set and it has either enhanced remote
            // display capability or has the product identifier "104"; otherwise nothing is
            // downloaded and no busy indicator appears.
            if (GlobalState.Product != null && (GlobalState.Product.HasCapability(Harmony.Web.Data.Web.SupportedCapability.EnhancedRemoteDisplay, false) || GlobalState.Product.HasCapability(Harmony.Web.Data.Web.SupportedCapability.EnhancedRemoteDisplayBulkRetrieval, false) ||
             GlobalState.Product.ProductIdentifier.Equals("104")))
            {
                this.ShowDocument();
            }
        }

        private void ShowDocument()
        {
            var url = GlobalState.GetValue<string>("/martiniWeb/termsOfUseUrl").TrimEnd('/').Trim();

            if (!string.IsNullOrWhiteSpace(url))
                url = string.Format("{0}/{1}/harmony.html", url, GetUserCulture().ToLower());

            // Shown here and hidden in TermsOfUse_DownloadStringCompleted, so the indicator stays
            // up until the request completes.
            UIStateHelper.ShowBusy();

            WebClient wc = new WebClient();
            wc.OpenReadCompleted += new OpenReadCompletedEventHandler(TermsOfUse_DownloadStringCompleted);
            // OpenReadAsync returns at once, and the stream arrives later in
            // TermsOfUse_DownloadStringCompleted.
            wc.OpenReadAsync(new Uri(url, UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Reading e.Result throws when the request failed, and the outer catch absorbs that so the
        /// method still goes on to enable Next and hide the busy indicator.
        /// </summary>
        private void TermsOfUse_DownloadStringCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    // The HTML is read and assigned inside a dispatcher call on the UI thread, so
                    // this work runs after the rest of this method has already enabled Next and
                    // hidden the busy indicator.
                    Dispatcher.BeginInvoke(() =>
                    {
                        try
                        {
                            StreamReader reader = new StreamReader(e.Result);
                            this.htmlTextBlock.NavigationMode = NavigationMode.Always;
                            // Removing the handler before adding it keeps a single RequestNavigate
                            // subscription even when a document is loaded more than once.
                            this.htmlTextBlock.RequestNavigate -= new EventHandler<RequestNavigateEventArgs>(htmlTextBlock_RequestNavigate);
                            this.htmlTextBlock.RequestNavigate += new EventHandler<RequestNavigateEventArgs>(htmlTextBlock_RequestNavigate);
                            this.htmlTextBlock.Html = reader.ReadToEnd();
                            reader.Close();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            {
            }

            //Next should be enabled in any case.
            ((((this.ParentView as SetupOverviewView).ViewModel) as SetupOverviewViewModel).NextButtonState) = GuidedFlowCommandState.Enabled;
            // Together with the line above, this runs whether or not the download succeeded, which
            // balances the ShowBusy call in ShowDocument.
            UIStateHelper.HideBusy();
        }

        private void htmlTextBlock_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e.Hyperlink.NavigateUri != null)
            {
                // Opens the link in a new browser window through the HTML bridge and leaves the
                // application page in place; links without a URI are ignored.
                System.Windows.Browser.HtmlPage.Window.Navigate(e.Hyperlink.NavigateUri, "_blank");
            }
        }

        /// <summary>
        /// Uses Contains on the configured string, which is a substring test rather than a list
        /// lookup. For example, with "en-US,fr-FR" and culture "fr-FR" it returns "fr", while
        /// culture "ja-JP" falls back to "en".
        /// </summary>
        private static string GetUserCulture()
        {
            var supportedLanguages = GlobalState.GetValue<string>("/martiniWeb/defaultLanguages");

            var currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            if (supportedLanguages.Contains(currentCulture))
            {
                return System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            }
            else
            {
                return "en";
            }
        }

        /// <summary>
        /// Each step handler follows the same pattern: it sets the header and body text, decides
        /// whether the learn-more link shows, and then opens the dialog.
        /// </summary>
        private void Step1Link_Click(object sender, RoutedEventArgs e)
        {
            DynamicTopicPresenter.HeaderText = Tasks_Account_Login_SetupOverviewUserControl.Step1LearnMorePopupHeaderText;
            DynamicTopicPresenter.CoreContentText = Tasks_Account_Login_SetupOverviewUserControl.Step1LearnMorePopupCoreText;
            DynamicTopicPresenter.ShowLearnMoreLink = false;
            LearnMoreContentPresenter.OpenDialog();
        }

        private void Step2Link_Click(object sender, RoutedEventArgs e)
        {
            DynamicTopicPresenter.HeaderText = Tasks_Account_Login_SetupOverviewUserControl.Step2LearnMorePopupHeaderText;
            string textToLoad = Tasks_Account_Login_SetupOverviewUserControl.Step2LearnMorePopupCoreText;

            //Add Activities specific text to the LearnMore text.
            if ((this.ViewModel as SetupOverviewUserControlViewModel).IsActivitiesBasedRemote)
            {
                // Only activities-based remotes get the add-on text and the learn-more link; every
                // other step handler hides the link.
                textToLoad += Tasks_Account_Login_SetupOverviewUserControl.Step2LearnMorePopupCoreTextActivitiesAddon;
                DynamicTopicPresenter.ShowLearnMoreLink = true;
            }
            else
                DynamicTopicPresenter.ShowLearnMoreLink = false;

            DynamicTopicPresenter.CoreContentText = textToLoad;
            LearnMoreContentPresenter.OpenDialog();
        }

        private void Step3Link_Click(object sender, RoutedEventArgs e)
        {
            DynamicTopicPresenter.HeaderText = Tasks_Account_Login_SetupOverviewUserControl.Step3LearnMorePopupHeaderText;
            DynamicTopicPresenter.CoreContentText = Tasks_Account_Login_SetupOverviewUserControl.Step3LearnMorePopupCoreText;
            DynamicTopicPresenter.ShowLearnMoreLink = false;
            LearnMoreContentPresenter.OpenDialog();
        }

        private void Step4Link_Click(object sender, RoutedEventArgs e)
        {
            DynamicTopicPresenter.HeaderText = Tasks_Account_Login_SetupOverviewUserControl.Step4LearnMorePopupHeaderText;
            DynamicTopicPresenter.CoreContentText = Tasks_Account_Login_SetupOverviewUserControl.Step4LearnMorePopupCoreText;
            DynamicTopicPresenter.ShowLearnMoreLink = false;
            LearnMoreContentPresenter.OpenDialog();
        }

        /// <summary>
        /// Closes the shared dialog that every step link opens.
        /// </summary>
        private void DynamicTopicPresenter_OnCloseButtonClicked(object sender, EventArgs e)
        {
            LearnMoreContentPresenter.CloseDialog();
        }

        private void DynamicTopicPresenter_OnShowMoreLinkClicked(object sender, EventArgs e)
        {
            // ShowLearnMoreLink is set true only in Step2Link_Click, so this handler swaps the
            // open popup's content to the step 3 text in place and hides the link, without
            // reopening the dialog.
            DynamicTopicPresenter.HeaderText = Tasks_Account_Login_SetupOverviewUserControl.Step3LearnMorePopupHeaderText;
            DynamicTopicPresenter.CoreContentText = Tasks_Account_Login_SetupOverviewUserControl.Step3LearnMorePopupCoreText;
            DynamicTopicPresenter.ShowLearnMoreLink = false;
        }

        private void ManualLink_Click(object sender, RoutedEventArgs e)
        {
            // Opens the new user manual through the shared link launcher.
            LinkLauncher.LaunchNewUserManual();
        }
    }
}
