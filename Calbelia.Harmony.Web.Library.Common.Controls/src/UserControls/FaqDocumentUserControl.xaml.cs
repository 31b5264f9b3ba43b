/*
 * Shows an FAQ page downloaded from the first of a set of URIs and offers a link to more
 * information. Setting FaqUris to a non-empty collection starts an asynchronous download of its
 * first entry. When the download succeeds, the HTML gets left-alignment styles and is shown in
 * textBlock, and the shader and help link appear for long pages or several URIs. Clicking the link
 * raises MoreInfoClicked with the whole URI collection.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls;
using System.Collections.ObjectModel;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    /// <summary>
    /// A user control to show FAQ
    /// </summary>
    public partial class FaqDocumentUserControl : UserControl
    {
        public delegate void MoreInfoEventHandler(object sender, MoreInfoEventArgs args);

        public event MoreInfoEventHandler MoreInfoClicked; 

        public FaqDocumentUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only assigning a new collection runs OnFaqUrlsChanged; adding items to the current
        /// collection starts no download.
        /// </summary>
        public static readonly DependencyProperty FaqUrlProperty =
            DependencyProperty.Register("FaqUris", typeof(ObservableCollection<string>), typeof(FaqDocumentUserControl), new PropertyMetadata(null, OnFaqUrlsChanged));

        public ObservableCollection<string> FaqUris
        {
            get { return (ObservableCollection<String>)GetValue(FaqUrlProperty); }
            set { SetValue(FaqUrlProperty, value); }
        }

        private static void OnFaqUrlsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var list = args.NewValue as ObservableCollection<string>;
            // A null or empty collection leaves the current content as it is.
            if (list != null && list.Count > 0)
            {
                (sender as FaqDocumentUserControl).downloadFaq(list.First());
            }
        }

        private void downloadFaq(string url)
        {
            // A relative or malformed string throws here, inside the property-change callback.
            Uri faqUri = new Uri(url);
            WebClient client = new WebClient();
            client.DownloadStringCompleted += client_DownloadStringCompleted;
            client.DownloadStringAsync(faqUri);
        }

        private void link_Click(object sender, RoutedEventArgs e)
        {
            // With no handler attached, a click does nothing.
            if (MoreInfoClicked != null)
            {
                MoreInfoClicked(this, new MoreInfoEventArgs()
                {
                    Uris = this.FaqUris
                });
            }
        }

        void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // A failed download changes nothing, so the earlier content and visibility stay.
            if (e.Error == null)
            {
                string html = e.Result;
                // Replace puts the style block before every exact lowercase "<head>"; a page using
                // "<HEAD>" gets no styles.
                html = html.Replace("<head>", @"<style type=""text/css"">

                    body { text-align: left; }

                    div { text-align: left; }

                    p { text-align: left; }

                    table { text-align: left; }

                    title { text-align: left; }

                    link { text-align: left; }

                    ol { text-align: left; }

                    td { text-align: left; }

                    li { margin-bottom: 5px; }

                    </style><head>");
                textBlock.Html = html;

                // For example, 2500 characters from one URI hides both, while the same page with
                // two URIs shows them.
                if (html.Length > 3000 || FaqUris.Count > 1)
                {
                    shader.Visibility = Visibility.Visible;
                    helpLink.Visibility = Visibility.Visible;
                }
                else
                {
                    shader.Visibility = Visibility.Collapsed;
                    helpLink.Visibility = Visibility.Collapsed;
                }
            }

        }
    }
}
