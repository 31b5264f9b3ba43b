/*
 * A Silverlight user control that shows a header, a block of body content, a close button and an
 * optional learn-more link, each set through a dependency property. Each property's change
 * callback copies the new value onto a named child element from the control's markup, so bindings
 * and setters update the visible parts directly. Clicks on the button and the link are passed
 * outward as two events, with this control as the sender. InitializeComponent must run before any
 * callback fires, because the callbacks reach the child elements directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.UserControls
{
    public partial class DynamicTopicPresenterControl : UserControl
    {
        /// <summary>
        /// Each registration below supplies only a change callback. A callback therefore runs only
        /// when a value is set or changed, and until then each child element shows whatever its
        /// markup gives it.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(DynamicTopicPresenterControl), new PropertyMetadata(new PropertyChangedCallback(HeaderTextChanged)));
        public static readonly DependencyProperty CoreContentTextProperty = DependencyProperty.Register("CoreContentText", typeof(string), typeof(DynamicTopicPresenterControl), new PropertyMetadata(new PropertyChangedCallback(CoreContentTextChanged)));
        public static readonly DependencyProperty CloseButtonTextProperty = DependencyProperty.Register("CloseButtonText", typeof(string), typeof(DynamicTopicPresenterControl), new PropertyMetadata(new PropertyChangedCallback(CloseButtonTextChanged)));
        public static readonly DependencyProperty LearnMoreLinkTextProperty = DependencyProperty.Register("LearnMoreLinkText", typeof(string), typeof(DynamicTopicPresenterControl), new PropertyMetadata(new PropertyChangedCallback(LearnMoreLinkTextChanged)));
        public static readonly DependencyProperty ShowLearnMoreLinkProperty = DependencyProperty.Register("ShowLearnMoreLink", typeof(bool), typeof(DynamicTopicPresenterControl), new PropertyMetadata(new PropertyChangedCallback(ShowLearnMoreLinkChanged)));



        /// <summary>
        /// Raised from CloseButton_Click with this control as the sender and empty arguments.
        /// </summary>
        public event EventHandler OnCloseButtonClicked;
        /// <summary>
        /// Raised from LearnMoreLink_Click with this control as the sender and empty arguments.
        /// </summary>
        public event EventHandler OnShowMoreLinkClicked;



        public DynamicTopicPresenterControl()
        {
            InitializeComponent();
        }


         public string HeaderText
        {
            get
            {
                return (string)GetValue(HeaderTextProperty);
            }
            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }
      
        /// <summary>
        /// d is the instance whose property changed, and the header text is copied unchanged into
        /// IntroText.
        /// </summary>
        public static void HeaderTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DynamicTopicPresenterControl).IntroText.Text =(string)e.NewValue;
        }

        public string CoreContentText
        {
            get
            {
                return (string)GetValue(CoreContentTextProperty);
            }
            set
            {
                SetValue(CoreContentTextProperty, value);
            }
        }

        /// <summary>
        /// CoreContent is assigned a full HTML page built from the text, not the raw text itself.
        /// </summary>
        public static void CoreContentTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as DynamicTopicPresenterControl;
            c.CoreContent.Xaml = ConvertToHtmlBlob(c, (string) e.NewValue);
        }

        private static string ConvertToHtmlBlob(DynamicTopicPresenterControl sender, string content)
        {

            // The style is taken from CoreContent's own font. With a family whose string form is
            // Arial and a size of 12, style becomes "font-family: Arial; font-size: 12pt;".
            string style = "font-family: " + sender.CoreContent.FontFamily + "; font-size: " + sender.CoreContent.FontSize + "pt;";
            // The content is concatenated into the body unescaped, so any markup in it is
            // rendered. Concatenating a null content yields an empty body.
            string result =
               @"<html>

               <style type=""text/css"">
                        body { " + style + @"text-align: center;}
               </style>
                <body>" + content + @"</body></html>"
               ;


            return result;


        }

        public string CloseButtonText
        {
            get
            {
                return (string)GetValue(CloseButtonTextProperty);
            }
            set
            {
                SetValue(CloseButtonTextProperty, value);
            }
        }

        public static void CloseButtonTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DynamicTopicPresenterControl).CloseButton.Content = (string)e.NewValue;
        }


        public string LearnMoreLinkText
        {
            get
            {
                return (string)GetValue(LearnMoreLinkTextProperty);
            }
            set
            {
                SetValue(LearnMoreLinkTextProperty, value);
            }
        }

        public static void LearnMoreLinkTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DynamicTopicPresenterControl).LearnMoreLink.Content = (string)e.NewValue;
        }

        public bool ShowLearnMoreLink
        {
            get
            {
                return (bool)GetValue(ShowLearnMoreLinkProperty);
            }
            set
            {
                SetValue(ShowLearnMoreLinkProperty, value);
            }
        }

        /// <summary>
        /// Collapsed takes the link out of layout, so neighbouring elements close up the space it
        /// used.
        /// </summary>
        public static void ShowLearnMoreLinkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DynamicTopicPresenterControl).LearnMoreLink.Visibility = ((bool)e.NewValue) ? Visibility.Visible : Visibility.Collapsed ;
        }



        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
           
            // The null check skips raising the event when no handler is attached.
            if (OnCloseButtonClicked != null)
                OnCloseButtonClicked(this,new EventArgs());

        }

        private void LearnMoreLink_Click(object sender, RoutedEventArgs e)
        {

            if (OnShowMoreLinkClicked != null)
                OnShowMoreLinkClicked(this, new EventArgs());
                
        }
    }
}
