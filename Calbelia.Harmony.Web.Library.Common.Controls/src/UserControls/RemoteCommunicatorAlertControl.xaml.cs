/*
 * Shows an alert dialog built from a DsErrorDescription: assigning ErrorDescription fills two
 * subtitle lines, an optional help link and either a Yes/No pair or a single OK button. Title and
 * button captions are dependency properties whose change callbacks copy the new text straight into
 * the named dialog parts. Button clicks are passed on to the owner through the OnOk, OnYes and
 * OnNo events, with this control as sender.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public partial class RemoteCommunicatorAlertControl : UserControl
    {
        /// <summary>
        /// Registered with no change callback, so the dialog is refreshed only through the CLR
        /// setter below, not when a binding or style sets the value directly.
        /// </summary>
        public static readonly DependencyProperty ErrorDescriptionProperty = DependencyProperty.Register("ErrorDescription",
            typeof(DsErrorDescription), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(null));
        public DsErrorDescription ErrorDescription
        {
            get { return (DsErrorDescription)GetValue(ErrorDescriptionProperty); }
            // SetValue runs first so that PopulateUI reads the new description; callers must pass
            // a non-null value, since PopulateUI reads its members without a null check.
            set { SetValue(ErrorDescriptionProperty, value); PopulateUI(); }
        }

        //Define all the Label properties here
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title",
            typeof(string), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(new PropertyChangedCallback(TitleChanged)));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// Copies the new title straight into the dialog header text.
        /// </summary>
        public static void TitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RemoteCommunicatorAlertControl).PART_Dialog_Title.Text = (string)e.NewValue;
        }

        public static readonly DependencyProperty HelpLinkTextProperty = DependencyProperty.Register("HelpLinkText",
            typeof(string), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(new PropertyChangedCallback(HelpLinkTextChanged)));
        public string HelpLinkText
        {
            get { return (string)GetValue(HelpLinkTextProperty); }
            set { SetValue(HelpLinkTextProperty, value); }
        }
        /// <summary>
        /// Sets only the link's label; whether the link shows at all is decided by PopulateUI from
        /// HelpDocumentId.
        /// </summary>
        public static void HelpLinkTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RemoteCommunicatorAlertControl).PART_HelpLink.Text = (string)e.NewValue;
        }

        public static readonly DependencyProperty OkButtonCaptionProperty = DependencyProperty.Register("OkButtonCaption",
            typeof(string), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(new PropertyChangedCallback(OkButtonCaptionChanged)));
        public string OkButtonCaption
        {
            get { return (string)GetValue(OkButtonCaptionProperty); }
            set { SetValue(OkButtonCaptionProperty, value); }
        }
        /// <summary>
        /// Each caption becomes the button's Content, while which buttons are visible is decided
        /// separately by PopulateUI from the description.
        /// </summary>
        public static void OkButtonCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RemoteCommunicatorAlertControl).PART_OK.Content = (string)e.NewValue;
        }

        public static readonly DependencyProperty YesButtonCaptionProperty = DependencyProperty.Register("YesButtonCaption",
            typeof(string), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(new PropertyChangedCallback(YesButtonCaptionChanged)));
        public string YesButtonCaption
        {
            get { return (string)GetValue(YesButtonCaptionProperty); }
            set { SetValue(YesButtonCaptionProperty, value); }
        }
        public static void YesButtonCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RemoteCommunicatorAlertControl).PART_Yes.Content = (string)e.NewValue;
        }

        public static readonly DependencyProperty NoButtonCaptionProperty = DependencyProperty.Register("NoButtonCaption",
            typeof(string), typeof(RemoteCommunicatorAlertControl), new PropertyMetadata(new PropertyChangedCallback(NoButtonCaptionChanged)));
        public string NoButtonCaption
        {
            get { return (string)GetValue(NoButtonCaptionProperty); }
            set { SetValue(NoButtonCaptionProperty, value); }
        }
        public static void NoButtonCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RemoteCommunicatorAlertControl).PART_No.Content = (string)e.NewValue;
        }

        public RemoteCommunicatorAlertControl()
        {
            // The named parts exist only after InitializeComponent, so the help link window size
            // of 300 by 500 is set afterwards.
            InitializeComponent();
            PART_HelpLink.WindowWidth = 300;
            PART_HelpLink.WindowHeight = 500;
        }

        /// <summary>
        /// Raised on the matching button click with the click's routed event args; nothing is
        /// raised when no handler is attached.
        /// </summary>
        public event EventHandler OnOk;
        public event EventHandler OnYes;
        public event EventHandler OnNo;

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // Checking for subscribers lets an owner listen to only some of the buttons without a
            // null delegate being invoked.
            if (OnOk != null)
            {
                OnOk(this, e);
            }
        }
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            if (OnYes != null)
            {
                OnYes(this, e);
            }
        }
        private void No_Click(object sender, RoutedEventArgs e)
        {
            if (OnNo != null)
            {
                OnNo(this, e);
            }
        }

        /// <summary>
        /// Each part is reset before the description is applied, so a later assignment leaves
        /// nothing from an earlier one; for example, an empty Line2 collapses a subtitle shown
        /// before.
        /// </summary>
        private void PopulateUI()
        {
            // Line1 only changes text; its TextBlock keeps its visibility even when the line is
            // empty.
            PART_Dialog_SubTitle1.Text = string.Empty;
            if (!string.IsNullOrEmpty(ErrorDescription.Line1))
            {
                PART_Dialog_SubTitle1.Text = ErrorDescription.Line1;
            }
            PART_Dialog_SubTitle2.Text = string.Empty;
            PART_Dialog_SubTitle2.Visibility = Visibility.Collapsed;
            if (!string.IsNullOrEmpty(ErrorDescription.Line2))
            {
                PART_Dialog_SubTitle2.Visibility = Visibility.Visible;
                PART_Dialog_SubTitle2.Text = ErrorDescription.Line2;
            }
            // The help link appears only when the description names a help document, which becomes
            // its DocumentId.
            PART_HelpLink.Visibility = Visibility.Collapsed;
            if (!string.IsNullOrEmpty(ErrorDescription.HelpDocumentId))
            {
                PART_HelpLink.Visibility = Visibility.Visible;
                PART_HelpLink.DocumentId = ErrorDescription.HelpDocumentId;
            }
            UIButtons buttonType = ErrorDescription.Buttons;
            // Only YesNo shows the Yes and No pair; every other UIButtons value falls to the
            // default and shows a single OK button.
            switch (buttonType)
            {
                case UIButtons.YesNo:
                    {
                        PART_Yes.Visibility = Visibility.Visible;
                        PART_No.Visibility = Visibility.Visible;
                        PART_OK.Visibility = Visibility.Collapsed;
                        break;
                    }
                default:
                    {
                        PART_Yes.Visibility = Visibility.Collapsed;
                        PART_No.Visibility = Visibility.Collapsed;
                        PART_OK.Visibility = Visibility.Visible;
                        break;
                    }
            }
        }
    }
}
