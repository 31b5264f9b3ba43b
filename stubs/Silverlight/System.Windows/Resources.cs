// Stand-in for Silverlight's System.Windows.ResourceDictionary, Style, Setter and DataTemplate.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public partial class ResourceDictionary : DependencyObject, IEnumerable
    {
        readonly Dictionary<object, object> items = new Dictionary<object, object>();
        readonly List<ResourceDictionary> merged = new List<ResourceDictionary>();

        public Uri Source { get; set; }

        public IList<ResourceDictionary> MergedDictionaries { get { return merged; } }

        public int Count { get { return items.Count; } }

        public object this[object key]
        {
            get
            {
                object v;
                if (items.TryGetValue(key, out v))
                    return v;
                foreach (ResourceDictionary d in merged)
                    if (d.Contains(key))
                        return d[key];
                return null;
            }
            set { items[key] = value; }
        }

        public void Add(object key, object value)
        {
            items.Add(key, value);
        }

        public bool Contains(object key)
        {
            if (items.ContainsKey(key))
                return true;
            foreach (ResourceDictionary d in merged)
                if (d.Contains(key))
                    return true;
            return false;
        }

        public void Remove(object key)
        {
            items.Remove(key);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public partial class Style
    {
        readonly List<Setter> setters = new List<Setter>();

        public Style()
        {
        }

        public Style(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; set; }

        public Style BasedOn { get; set; }

        public IList<Setter> Setters { get { return setters; } }
    }

    public partial class Setter
    {
        public Setter()
        {
        }

        public Setter(DependencyProperty property, object value)
        {
            Property = property;
            Value = value;
        }

        public DependencyProperty Property { get; set; }

        public object Value { get; set; }
    }

    public partial class FrameworkTemplate : DependencyObject
    {
        /// <summary>The XAML of the template's content, kept to build a copy on LoadContent.</summary>
        internal System.Xml.Linq.XElement Content;

        /// <summary>The page whose XAML holds the template: its code-behind takes the template's events, and its
        /// resources are found from the template.</summary>
        internal object Component;
        internal FrameworkElement Owner;
    }

    public partial class DataTemplate : FrameworkTemplate
    {
        public DependencyObject LoadContent()
        {
            return Content == null ? null : Markup.XamlBuilder.BuildDetached(Content, Component, Owner) as DependencyObject;
        }

        /// <summary>What a content control or presenter shows: an element as it is, other content through the
        /// template, built anew with the content as its data context.</summary>
        internal static DependencyObject Present(object content, DataTemplate template)
        {
            if (content is UIElement || template == null)
                return content as DependencyObject;
            var built = template.LoadContent() as FrameworkElement;
            if (built != null)
                built.DataContext = content;
            return built;
        }
    }
}
