namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Browser;
    using C1.Silverlight.RichTextBox;
    using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
      
    [TemplatePart(Name = RichBlockPartName, Type = typeof(HtmlRichTextBlock))]
    public class FaqDocumentViewer : Control
    {
        public FaqDocumentViewer()
        {
            // Needed to force Theme or Application Default Style to loaded when inheriting OOTB theme control.
            this.DefaultStyleKey = typeof(FaqDocumentViewer);
        }

        #region Private variables
        private const string RichBlockPartName = "PART_RichBox";
        public static readonly DependencyProperty FaqUriProperty = DependencyProperty.Register("FaqUri", typeof(string), typeof(FaqDocumentViewer), new PropertyMetadata(null, OnFaqUriPropertyChanged));
        #endregion

        public string FaqUri
        {
            get { return GetValue(FaqUriProperty) as string; }
            set { SetValue(FaqUriProperty, value); }
        }

        protected HtmlRichTextBlock RichBlockPart
        { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            RichBlockPart = GetTemplateChild(RichBlockPartName) as HtmlRichTextBlock;
            if (RichBlockPart != null)
            {
                RichBlockPart.RequestNavigate += OnRequestNavigate;
                // Content set before the template applies is loaded here, since updates are
                // skipped while the part is missing.
                UpdateHtmlContentFromUri();
            }
        }

        private void UpdateHtmlContentFromUri()
        {
            //Load Doc from Uri!
            if (RichBlockPart != null)
            {
                if (!string.IsNullOrEmpty(FaqUri))
                {
                    // The base Uri keeps only scheme and host, so relative links resolve against
                    // the service root; for example a service URL with a path and port 8080 yields
                    // a base of scheme plus host only, dropping the port and path. If the setting is
                    // null or not an absolute URI, the HTML is set without a base Uri.
                    Uri URIDocumentService;
                    Uri.TryCreate(GlobalState.GetValue<string>("/martiniWeb/DocumentServiceUrl"), UriKind.Absolute, out URIDocumentService);
                    if (URIDocumentService != null)
                        RichBlockPart.SetHtml(FaqUri, new Uri(URIDocumentService.Scheme + "://" + URIDocumentService.Host + "/"));
                    else
                        RichBlockPart.Html = FaqUri;
                }
                else
                {
                    // An empty or null FaqUri clears the displayed document.
                    RichBlockPart.Html = string.Empty;
                }
            }
        }

        private void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var uri = (e.Hyperlink.NavigateUri != null) ? e.Hyperlink.NavigateUri.ToString() : "";
            // Only links whose text starts with "http" (including https) open in a new browser
            // window; other links are ignored here.
            if (uri.StartsWith("http"))
            {
                HtmlPage.Window.Invoke("open", uri);
            }
        }

        private static void OnFaqUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Setting the same string instance again skips the reload, because the comparison is
            // by reference on the boxed values.
            if (e.OldValue != e.NewValue)
            {
                FaqDocumentViewer view = sender as FaqDocumentViewer;
                view.UpdateHtmlContentFromUri();
            }
        }
    }
}
