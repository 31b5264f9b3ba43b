// Stand-in for C1.Silverlight.RichTextBox.C1RichTextBox: holds its document; Html converts through the HTML
// filter (001's HtmlFilter); nothing is drawn or edited.
using System;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.RichTextBox.Documents;

namespace C1.Silverlight.RichTextBox
{
    public enum NavigationMode { Always, Never, OnControlKey }

    public partial class C1RichTextBox : Control
    {
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(C1Document), typeof(C1RichTextBox), null);

        public static readonly DependencyProperty NavigationModeProperty =
            DependencyProperty.Register("NavigationMode", typeof(NavigationMode), typeof(C1RichTextBox), new PropertyMetadata(NavigationMode.OnControlKey));

        public C1RichTextBox()
        {
            Document = new C1Document();
        }

        public C1Document Document
        {
            get { return (C1Document)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public NavigationMode NavigationMode
        {
            get { return (NavigationMode)GetValue(NavigationModeProperty); }
            set { SetValue(NavigationModeProperty, value); }
        }

        public string Html
        {
            get { return new HtmlFilter().ConvertFromDocument(Document ?? new C1Document()); }
            set { Document = new HtmlFilter().ConvertToDocument(value ?? ""); }
        }

        /// <summary>Raised when a hyperlink of the document is followed.</summary>
        public event EventHandler<RequestNavigateEventArgs> RequestNavigate;

        protected virtual void OnRequestNavigate(RequestNavigateEventArgs e)
        {
            var handler = RequestNavigate;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
