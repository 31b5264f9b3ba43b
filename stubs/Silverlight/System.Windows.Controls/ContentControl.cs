// Stand-in for Silverlight's ContentControl, UserControl and ContentPresenter: the content is a tree child (of a
// templated control: of its template's ContentPresenter); content that is not an element is shown through the
// ContentTemplate, built with the content as its data context.
using System;
using System.Collections.Generic;
using System.Windows;

namespace System.Windows.Controls
{
    public partial class ContentControl : Control
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(ContentControl), new PropertyMetadata(null, OnContentPropertyChanged));

        public static readonly DependencyProperty ContentTemplateProperty =
            DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(ContentControl), new PropertyMetadata(null, OnContentPropertyChanged));

        DependencyObject presented;

        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(ContentControl), new PropertyMetadata(HorizontalAlignment.Stretch));

        public static readonly DependencyProperty VerticalContentAlignmentProperty =
            DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(ContentControl), new PropertyMetadata(VerticalAlignment.Stretch));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
            set { SetValue(VerticalContentAlignmentProperty, value); }
        }

        /// <summary>The built template (its ContentPresenter shows the content), else the content.</summary>
        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                var d = TemplateRoot ?? presented;
                if (d != null)
                    yield return d;
            }
        }

        protected virtual void OnContentChanged(object oldContent, object newContent)
        {
        }

        static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (ContentControl)d;
            c.RemoveLogicalChild(c.presented);
            c.presented = DataTemplate.Present(c.Content, c.ContentTemplate);
            c.AddLogicalChild(c.presented);
            if (e.Property == ContentProperty)
                c.OnContentChanged(e.OldValue, e.NewValue);
        }
    }

    public partial class UserControl : Control
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(UIElement), typeof(UserControl), new PropertyMetadata(null, OnContentPropertyChanged));

        public UIElement Content
        {
            get { return (UIElement)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                if (Content != null)
                    yield return Content;
            }
        }

        static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (UserControl)d;
            c.RemoveLogicalChild(e.OldValue);
            c.AddLogicalChild(e.NewValue);
        }
    }

    public partial class ContentPresenter : FrameworkElement
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(ContentPresenter), new PropertyMetadata(null, OnContentPropertyChanged));

        public static readonly DependencyProperty ContentTemplateProperty =
            DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(ContentPresenter), new PropertyMetadata(null, OnContentPropertyChanged));

        DependencyObject presented;

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                if (presented != null)
                    yield return presented;
            }
        }

        static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (ContentPresenter)d;
            c.RemoveLogicalChild(c.presented);
            c.presented = DataTemplate.Present(c.Content, c.ContentTemplate);
            c.AddLogicalChild(c.presented);
        }
    }
}
