// Stand-in for Silverlight's System.Windows.Controls.Control: brushes and fonts kept; nothing drawn. ApplyTemplate
// builds the control's Template, else its default style's (the Style keyed by DefaultStyleKey in Themes/generic.xaml
// of that type's assembly), as the control's child in its own name scope, then calls OnApplyTemplate;
// GetTemplateChild finds the template's named parts. As the plug-in templates a control in its first measure, one
// loaded collapsed is templated only when it is first shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public partial class Control : FrameworkElement
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(Control), new PropertyMetadata(true, OnIsEnabledChanged));

        public static readonly DependencyProperty TemplateProperty =
            DependencyProperty.Register("Template", typeof(ControlTemplate), typeof(Control), null);

        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Control), null);

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(Control), null);

        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(Control), null);

        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(Control), null);

        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness), typeof(Control), null);

        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double), typeof(Control), new PropertyMetadata(11.0));

        public static readonly DependencyProperty IsTabStopProperty =
            DependencyProperty.Register("IsTabStop", typeof(bool), typeof(Control), new PropertyMetadata(true));

        public static readonly DependencyProperty TabIndexProperty =
            DependencyProperty.Register("TabIndex", typeof(int), typeof(Control), new PropertyMetadata(int.MaxValue));

        bool templateApplied;

        public event DependencyPropertyChangedEventHandler IsEnabledChanged;

        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        public ControlTemplate Template
        {
            get { return (ControlTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public bool IsTabStop
        {
            get { return (bool)GetValue(IsTabStopProperty); }
            set { SetValue(IsTabStopProperty, value); }
        }

        public int TabIndex
        {
            get { return (int)GetValue(TabIndexProperty); }
            set { SetValue(TabIndexProperty, value); }
        }

        protected object DefaultStyleKey { get; set; }

        /// <summary>The root of the built template, a child of this control.</summary>
        internal FrameworkElement TemplateRoot;

        /// <summary>The template's {TemplateBinding} targets: each follows this control's property.</summary>
        internal readonly List<KeyValuePair<DependencyProperty, Action<object>>> TemplateBindings = new List<KeyValuePair<DependencyProperty, Action<object>>>();

        /// <summary>Builds the template (the Template set, else the default style's) once and calls OnApplyTemplate.</summary>
        public bool ApplyTemplate()
        {
            if (templateApplied)
                return false;
            templateApplied = true;
            ApplyDefaultStyle();
            ControlTemplate template = Template;
            if (template != null && template.Content != null)
            {
                TemplateRoot = Markup.XamlBuilder.BuildTemplate(template.Content, this);
                AddLogicalChild(TemplateRoot);
            }
            OnApplyTemplate();
            return true;
        }

        public virtual void OnApplyTemplate()
        {
        }

        /// <summary>A named element of the built template; null when there is none.</summary>
        protected DependencyObject GetTemplateChild(string childName)
        {
            object found = null;
            if (TemplateRoot != null && TemplateRoot.NameScope != null)
                TemplateRoot.NameScope.TryGetValue(childName, out found);
            return found as DependencyObject;
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                if (TemplateRoot != null)
                    yield return TemplateRoot;
            }
        }

        internal override void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnValueChanged(e);
            foreach (KeyValuePair<DependencyProperty, Action<object>> b in TemplateBindings.ToArray())
                if (b.Key == e.Property)
                    b.Value(e.NewValue);
        }

        static readonly Dictionary<System.Reflection.Assembly, ResourceDictionary> themes = new Dictionary<System.Reflection.Assembly, ResourceDictionary>();

        /// <summary>The setters of the Style that DefaultStyleKey names in its assembly's Themes/generic.xaml give
        /// the values not set otherwise (the Template among them).</summary>
        void ApplyDefaultStyle()
        {
            var key = DefaultStyleKey as Type;
            if (key == null)
                return;
            ResourceDictionary theme;
            lock (themes)
                if (!themes.TryGetValue(key.Assembly, out theme))
                {
                    System.Windows.Resources.StreamResourceInfo info = Application.GetResourceStream(
                        new Uri("/" + key.Assembly.GetName().Name + ";component/Themes/generic.xaml", UriKind.Relative));
                    if (info != null)
                        using (Stream s = info.Stream)
                            theme = Markup.XamlBuilder.BuildDetached(System.Xml.Linq.XDocument.Load(s).Root) as ResourceDictionary;
                    themes[key.Assembly] = theme;
                }
            var style = theme != null ? theme[key] as Style : null;
            if (style == null)
                return;
            foreach (Setter setter in style.Setters)
                if (setter.Property != null && ReadLocalValue(setter.Property) == DependencyProperty.UnsetValue)
                    SetValue(setter.Property, setter.Value);
        }

        /// <summary>Takes the focus when enabled, a tab stop and visible.</summary>
        static Control focused;

        /// <summary>Takes the focus (the previous holder loses it) when enabled, a tab stop and visible.</summary>
        public bool Focus()
        {
            if (!(IsEnabled && IsTabStop && Visibility == Visibility.Visible))
                return false;
            if (focused == this)
                return true;
            Control previous = focused;
            focused = this;
            if (previous != null)
                previous.RaiseLostFocus(new RoutedEventArgs { OriginalSource = previous });
            RaiseGotFocus(new RoutedEventArgs { OriginalSource = this });
            return true;
        }

        /// <summary>A collapsed control is not measured, so it is templated only once it is shown.</summary>
        internal override void OnLoadedFirst()
        {
            if (Visibility == Visibility.Visible)
                ApplyTemplate();
        }

        /// <summary>Shown after it was loaded collapsed: templated then, its template loaded.</summary>
        internal void OnShown()
        {
            if (IsLoadedOnce && ApplyTemplate() && TemplateRoot != null)
                TemplateRoot.RaiseLoaded();
        }

        static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (Control)d;
            DependencyPropertyChangedEventHandler h = c.IsEnabledChanged;
            if (h != null)
                h(c, e);
        }
    }

    public partial class ControlTemplate : FrameworkTemplate
    {
        public Type TargetType { get; set; }
    }
}

namespace System.Windows
{
    public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);
}
