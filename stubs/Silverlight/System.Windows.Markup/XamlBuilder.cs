// Stand-in for Silverlight's XAML parser behind Application.LoadComponent and XamlReader.Load: builds the
// tree plainly. Elements come from their xmlns (the presentation xmlns: System.Windows.Controls, System.Windows,
// .Shapes, .Media, ...; clr-namespace:X;assembly=Y: X in any loaded assembly); attribute values are converted
// (strings, numbers, enums, bool, Thickness, brushes from colours, Uri, ...); property elements (Foo.Bar) are set
// or filled; children go through the content property (inline elements through the Inlines of a TextBlock or
// Hyperlink); x:Name is registered for FindName on the root; event attributes are joined to the code-behind's method
// of that name; keyed resources are stored; {StaticResource} is looked up, {x:Null} is null, {Binding X,
// Source={StaticResource k}} is read once after the element's resources and children; other markup extensions and
// data context bindings are skipped; templates keep their XAML
// (a control's template is built by BuildTemplate, {TemplateBinding} following the control's property).
// What can't be mapped is skipped silently.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static partial class XamlReader
    {
        public static object Load(string xaml)
        {
            // Malformed XML throws XmlException from XDocument.Parse, and a root element whose
            // type can't be resolved or built gives null; Silverlight's XamlReader.Load throws
            // XamlParseException in both cases.
            return XamlBuilder.BuildDetached(XDocument.Parse(xaml).Root);
        }
    }

    internal static class XamlBuilder
    {
        const string XamlNs = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly object Skip = new object();

        static readonly string[] Presentation =
        {
            "System.Windows.Controls", "System.Windows", "System.Windows.Shapes", "System.Windows.Media",
            "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Media.Effects",
            "System.Windows.Documents", "System.Windows.Controls.Primitives", "System.Windows.Data", "System.Windows.Input"
        };

        static readonly Dictionary<string, string[]> Known = new Dictionary<string, string[]>
        {
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation"] = Presentation,
            ["http://schemas.microsoft.com/client/2007"] = Presentation,
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk"] = new[] { "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Data" },
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit"] = new[] { "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Controls.DataVisualization.Charting" },
        };

        sealed class Context
        {
            public object Component;
            public FrameworkElement NameRoot;
            public FrameworkElement Owner;
            public readonly List<object> Scopes = new List<object>();
            public readonly List<Action> Bindings = new List<Action>();
            public Control TemplatedParent;
        }

        /// <summary>A control's template content built as a tree in its own name scope (the root's): each
        /// {TemplateBinding P} takes the control's P and follows it.</summary>
        public static FrameworkElement BuildTemplate(XElement content, Control owner)
        {
            var root = Create(ResolveType(content.Name) ?? typeof(object)) as FrameworkElement;
            if (root == null)
                return null;
            var ctx = new Context { NameRoot = root, TemplatedParent = owner };
            Fill(ctx, root, content);
            string name = (string)content.Attribute(XName.Get("Name", XamlNs)) ?? (string)content.Attribute("Name");
            if (name != null)
                root.RegisterName(name, root);
            foreach (Action bind in ctx.Bindings)
                bind();
            return root;
        }

        static bool TemplateBinding(Context ctx, object o, string local, string text)
        {
            string t = text.Trim();
            if (ctx.TemplatedParent == null || !t.StartsWith("{TemplateBinding ", StringComparison.Ordinal) || !(o is DependencyObject target))
                return false;
            DependencyProperty dp = DependencyProperty.Find(o.GetType(), local);
            DependencyProperty source = DependencyProperty.Find(ctx.TemplatedParent.GetType(), t.Substring(17).TrimEnd('}').Trim());
            if (dp == null || source == null)
                return true;
            Action<object> push = v =>
            {
                if (v == null || dp.PropertyType.IsInstanceOfType(v))
                    target.SetValue(dp, v);
                else if (v is string s && Convert(s, dp.PropertyType, null) is object c && c != Skip)
                    target.SetValue(dp, c);
            };
            ctx.TemplatedParent.TemplateBindings.Add(new KeyValuePair<DependencyProperty, Action<object>>(source, push));
            push(ctx.TemplatedParent.GetValue(source));
            return true;
        }

        public static void Load(object component, Stream xaml)
        {
            XElement root = XDocument.Load(xaml).Root;
            var ctx = new Context { Component = component, NameRoot = component as FrameworkElement };
            Fill(ctx, component, root);
            foreach (Action bind in ctx.Bindings)
                bind();
        }

        public static object BuildDetached(XElement element)
        {
            return BuildDetached(element, null, null);
        }

        /// <summary>A template's content: its events go to the code-behind of the page that holds the template,
        /// whose resources it finds.</summary>
        public static object BuildDetached(XElement element, object component, FrameworkElement owner)
        {
            Type t = ResolveType(element.Name);
            if (t == null)
                return null;
            object o = Create(t);
            if (o == null)
                return null;
            var ctx = new Context { Component = component, NameRoot = o as FrameworkElement, Owner = owner };
            Fill(ctx, o, element);
            foreach (Action bind in ctx.Bindings)
                bind();
            return o;
        }

        static object Create(Type t)
        {
            try
            {
                // A type with no public parameterless constructor, or whose constructor throws,
                // gives null and its element is dropped; Silverlight's parser throws instead.
                return t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(t);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        static object Build(Context ctx, XElement e)
        {
            Type t = ResolveType(e.Name);
            if (t == null)
                return null;
            if (t == typeof(string))
                return e.Value;
            if (t.IsPrimitive || t.IsEnum)
                return Convert(e.Value, t, e);
            object o = Create(t);
            if (o == null)
                return null;
            Fill(ctx, o, e);
            return o;
        }

        static void Fill(Context ctx, object o, XElement e)
        {
            if (o is Storyboard && ctx.NameRoot != null)
                ((Storyboard)o).NameScopeOwner = ctx.NameRoot;
            if (o is FrameworkTemplate)
            {
                ((FrameworkTemplate)o).Content = e.Elements().FirstOrDefault();
                ((FrameworkTemplate)o).Component = ctx.Component;
                ((FrameworkTemplate)o).Owner = ctx.Owner ?? ctx.NameRoot;
                return;
            }
            ctx.Scopes.Add(o);
            try
            {
                if (o is Style)
                    FillStyle(ctx, (Style)o, e);
                foreach (XAttribute a in e.Attributes())
                    if (!IsBinding(a.Value))
                        ApplyAttribute(ctx, o, e, a);
                if (o is Style)
                    return;
                foreach (XElement c in e.Elements())
                {
                    string local = c.Name.LocalName;
                    int dot = local.IndexOf('.');
                    if (dot > 0)
                        ApplyPropertyElement(ctx, o, c, local.Substring(0, dot), local.Substring(dot + 1));
                    else
                    {
                        object child = Build(ctx, c);
                        if (child != null)
                            AddContent(o, child, c);
                    }
                }
                if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value))
                {
                    PropertyInfo p = ContentProperty(o.GetType());
                    if (p != null && p.CanWrite)
                        SetClr(o, p, e.Value.Trim(), e);
                }
                // bindings are read once the element's resources and children are in
                foreach (XAttribute a in e.Attributes())
                    if (IsBinding(a.Value))
                        ApplyAttribute(ctx, o, e, a);
            }
            finally
            {
                ctx.Scopes.Remove(o);
            }
        }

        static void FillStyle(Context ctx, Style style, XElement e)
        {
            string target = (string)e.Attribute("TargetType");
            if (target != null)
                style.TargetType = ResolveTypeName(target, e);
            foreach (XElement c in e.Elements())
            {
                if (c.Name.LocalName == "Style.Setters")
                {
                    FillStyle(ctx, style, c);
                    continue;
                }
                if (c.Name.LocalName != "Setter")
                    continue;
                string prop = (string)c.Attribute("Property");
                if (prop == null || style.TargetType == null)
                    continue;
                Type owner = style.TargetType;
                int dot = prop.IndexOf('.');
                if (dot > 0)
                {
                    owner = ResolveTypeName(prop.Substring(0, dot), c);
                    prop = prop.Substring(dot + 1);
                }
                DependencyProperty dp = owner != null ? DependencyProperty.Find(owner, prop) : null;
                if (dp == null)
                    continue;
                object value = Skip;
                XAttribute va = c.Attribute("Value");
                if (va != null)
                    value = ConvertValue(ctx, va.Value, dp.PropertyType, c);
                else
                {
                    XElement ve = c.Elements().FirstOrDefault(x => x.Name.LocalName == "Setter.Value");
                    XElement inner = ve != null ? ve.Elements().FirstOrDefault() : null;
                    if (inner != null)
                        value = Build(ctx, inner) ?? Skip;
                }
                if (value != Skip)
                    style.Setters.Add(new Setter(dp, value));
            }
        }

        static void ApplyAttribute(Context ctx, object o, XElement e, XAttribute a)
        {
            if (a.IsNamespaceDeclaration)
                return;
            string ns = a.Name.NamespaceName;
            string local = a.Name.LocalName;
            if (ns == XamlNs)
            {
                if (local == "Name")
                    Name(ctx, o, a.Value);
                return;
            }
            if (ns.Length > 0 && !local.Contains("."))
                return; // designer attributes (d:, mc:)
            if (local == "Name")
            {
                Name(ctx, o, a.Value);
                return;
            }
            int dot = local.IndexOf('.');
            if (dot > 0)
            {
                XNamespace ownerNs = ns.Length > 0 ? (XNamespace)ns : e.GetDefaultNamespace();
                Type owner = ResolveType(ownerNs + local.Substring(0, dot));
                string prop = local.Substring(dot + 1);
                if (owner != null && !owner.IsInstanceOfType(o))
                {
                    SetAttached(ctx, o, owner, prop, a.Value, e);
                    return;
                }
                local = prop;
            }
            if (TemplateBinding(ctx, o, local, a.Value))
                return;
            EventInfo ev = o.GetType().GetEvent(local);
            if (ev != null)
            {
                Attach(ctx, o, ev, a.Value);
                return;
            }
            if (IsBinding(a.Value) && a.Value.IndexOf("Source=", StringComparison.Ordinal) < 0 && o is FrameworkElement fe
                && DependencyProperty.Find(o.GetType(), local) is DependencyProperty bound)
            {
                // {Binding Path}: a binding to the element's data context, as FrameworkElement.SetBinding makes it,
                // once the page is built
                Binding binding = DataContextBinding(ctx, a.Value);
                ctx.Bindings.Add(() => fe.SetBinding(bound, binding));
                return;
            }
            PropertyInfo p = ClrProperty(o.GetType(), local);
            if (p != null && p.CanWrite)
            {
                SetClr(o, p, a.Value, e, ctx);
                return;
            }
            var d = o as DependencyObject;
            DependencyProperty dp = d != null ? DependencyProperty.Find(o.GetType(), local) : null;
            if (dp != null)
            {
                object v = ConvertValue(ctx, a.Value, dp.PropertyType, e);
                if (v != Skip)
                    d.SetValue(dp, v);
            }
        }

        static void Name(Context ctx, object o, string name)
        {
            PropertyInfo np = o != ctx.Component ? ClrProperty(o.GetType(), "Name") : null;
            if (np != null && np.CanWrite && np.PropertyType == typeof(string))
                np.SetValue(o, name);
            if (ctx.NameRoot != null && o != ctx.NameRoot)
                ctx.NameRoot.RegisterName(name, o);
        }

        static void SetAttached(Context ctx, object o, Type owner, string prop, string text, XElement e)
        {
            var d = o as DependencyObject;
            DependencyProperty dp = DependencyProperty.Find(owner, prop);
            if (d == null || dp == null)
                return;
            object v = ConvertValue(ctx, text, dp.PropertyType, e);
            if (v != Skip)
                d.SetValue(dp, v);
        }

        static void Attach(Context ctx, object o, EventInfo ev, string handlerName)
        {
            // With no component, as for XamlReader.Load, event attributes are dropped without
            // error; Silverlight's XamlReader.Load rejects XAML that names event handlers.
            if (ctx.Component == null)
                return;
            // The first method with the handler's name is taken, whatever its parameters. If that
            // method doesn't fit the event's delegate type, CreateDelegate gives null, no other
            // method of that name is tried and no handler is attached; Silverlight fails the load
            // on a handler that doesn't match.
            MethodInfo m = ctx.Component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == handlerName);
            if (m == null)
                return;
            Delegate d = Delegate.CreateDelegate(ev.EventHandlerType, ctx.Component, m, false);
            if (d != null)
                ev.AddEventHandler(o, d);
        }

        static void ApplyPropertyElement(Context ctx, object o, XElement c, string ownerName, string prop)
        {
            Type owner = ResolveType(c.Name.Namespace + ownerName);
            List<XElement> items = c.Elements().ToList();
            if (owner != null && !owner.IsInstanceOfType(o))
            {
                DependencyProperty adp = DependencyProperty.Find(owner, prop);
                var d = o as DependencyObject;
                MethodInfo getter = owner.GetMethod("Get" + prop, BindingFlags.Public | BindingFlags.Static);
                bool byGetter = getter != null && getter.GetParameters().Length == 1 && getter.GetParameters()[0].ParameterType.IsInstanceOfType(o);
                // an attached collection registered under another name (Interaction.Behaviors) is reached through its getter
                if (d == null || adp == null && !byGetter)
                    return;
                object current = adp == null ? null : d.GetValue(adp);
                if (current == null && byGetter)
                    current = getter.Invoke(null, new[] { o });
                if (current is IList)
                {
                    foreach (XElement x in items)
                        AddTo(current, Build(ctx, x), x);
                }
                else if (items.Count == 1 && adp != null)
                {
                    object v = Build(ctx, items[0]);
                    if (v != null)
                        d.SetValue(adp, v);
                }
                return;
            }
            PropertyInfo p = ClrProperty(o.GetType(), prop);
            if (p == null)
                return;
            object existing = p.CanRead ? p.GetValue(o) : null;
            if (existing is ResourceDictionary && items.Count == 1 && items[0].Name.LocalName == "ResourceDictionary")
            {
                Fill(ctx, existing, items[0]);
                return;
            }
            if (existing != null && (existing is IList || existing is ResourceDictionary) && !(items.Count == 1 && p.CanWrite && p.PropertyType.IsAssignableFrom(ResolveType(items[0].Name) ?? typeof(void))))
            {
                ctx.Scopes.Add(existing);
                try
                {
                    foreach (XElement x in items)
                        AddTo(existing, Build(ctx, x), x);
                }
                finally
                {
                    ctx.Scopes.Remove(existing);
                }
                return;
            }
            if (!p.CanWrite)
                return;
            if (items.Count == 0)
            {
                if (!string.IsNullOrWhiteSpace(c.Value))
                    SetClr(o, p, c.Value.Trim(), c, ctx);
                return;
            }
            object value = Build(ctx, items[0]);
            if (value != null && p.PropertyType.IsInstanceOfType(value))
                p.SetValue(o, value);
        }

        static void AddContent(object o, object child, XElement c)
        {
            if (o is ResourceDictionary || o is IList)
            {
                AddTo(o, child, c);
                return;
            }
            // a TextBlock's or Hyperlink's Run, LineBreak and Hyperlink elements go to its Inlines (a TextBlock's text to Text)
            PropertyInfo p = child is System.Windows.Documents.Inline ? ClrProperty(o.GetType(), "Inlines") ?? ContentProperty(o.GetType()) : ContentProperty(o.GetType());
            if (p == null)
                return;
            object existing = p.CanRead ? p.GetValue(o) : null;
            if (existing is IList || existing is ResourceDictionary)
                AddTo(existing, child, c);
            else if (p.CanWrite && p.PropertyType.IsInstanceOfType(child))
                p.SetValue(o, child);
        }

        static void AddTo(object collection, object item, XElement e)
        {
            if (item == null)
                return;
            var dict = collection as ResourceDictionary;
            if (dict != null)
            {
                if (item is ResourceDictionary && e.Parent != null && e.Parent.Name.LocalName.EndsWith("MergedDictionaries", StringComparison.Ordinal))
                {
                    dict.MergedDictionaries.Add((ResourceDictionary)item);
                    return;
                }
                object key = (string)e.Attribute(XName.Get("Key", XamlNs)) ?? (string)e.Attribute(XName.Get("Name", XamlNs));
                if (key == null && item is Style)
                    key = ((Style)item).TargetType;
                // A later resource with the same key replaces the earlier one, and a resource with
                // no x:Key, x:Name or style TargetType is dropped; Silverlight's parser throws on
                // both duplicate and missing keys.
                if (key != null)
                    dict[key] = item;
                return;
            }
            var list = collection as IList;
            if (list != null)
            {
                // An item the list refuses with ArgumentException is dropped and building goes on;
                // Silverlight's parser fails the load.
                try
                {
                    list.Add(item);
                }
                catch (ArgumentException)
                {
                }
            }
        }

        static readonly Dictionary<Type, string> ContentNames = new Dictionary<Type, string>
        {
            [typeof(Panel)] = "Children",
            [typeof(ItemsControl)] = "Items",
            [typeof(ContentControl)] = "Content",
            [typeof(UserControl)] = "Content",
            [typeof(ContentPresenter)] = "Content",
            [typeof(Border)] = "Child",
            [typeof(System.Windows.Controls.Primitives.Popup)] = "Child",
            [typeof(TextBlock)] = "Text",
            [typeof(Storyboard)] = "Children",
            [typeof(TransformGroup)] = "Children",
            [typeof(Setter)] = "Value",
            [typeof(VisualState)] = "Storyboard",
            [typeof(VisualStateGroup)] = "States",
            [typeof(ObjectAnimationUsingKeyFrames)] = "KeyFrames",
            [typeof(DoubleAnimationUsingKeyFrames)] = "KeyFrames",
        };

        static PropertyInfo ContentProperty(Type t)
        {
            for (Type b = t; b != null; b = b.BaseType)
            {
                foreach (object attr in b.GetCustomAttributes(false))
                    if (attr.GetType().Name == "ContentPropertyAttribute")
                    {
                        PropertyInfo np = attr.GetType().GetProperty("Name");
                        string name = np != null ? np.GetValue(attr) as string : null;
                        if (name != null)
                            return ClrProperty(t, name);
                    }
                string known;
                if (ContentNames.TryGetValue(b, out known))
                    return ClrProperty(t, known);
            }
            return null;
        }

        static PropertyInfo ClrProperty(Type t, string name)
        {
            for (Type b = t; b != null; b = b.BaseType)
            {
                PropertyInfo p = b.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                    return p;
            }
            return null;
        }

        static void SetClr(object o, PropertyInfo p, string text, XElement e, Context ctx = null)
        {
            object v = ConvertValue(ctx, text, p.PropertyType, e);
            if (v == Skip)
                return;
            // A value the property setter rejects with ArgumentException leaves the property
            // unchanged; Silverlight's parser throws.
            try
            {
                p.SetValue(o, v);
            }
            catch (ArgumentException)
            {
            }
        }

        static object ConvertValue(Context ctx, string text, Type type, XElement e)
        {
            string t = text.Trim();
            if (t.StartsWith("{}", StringComparison.Ordinal))
                return Convert(t.Substring(2), type, e);
            if (t.StartsWith("{", StringComparison.Ordinal) && t.EndsWith("}", StringComparison.Ordinal))
            {
                string body = t.Substring(1, t.Length - 2).Trim();
                int sp = body.IndexOf(' ');
                string ext = sp < 0 ? body : body.Substring(0, sp);
                string arg = sp < 0 ? "" : body.Substring(sp + 1).Trim();
                if (ext == "x:Null")
                    return null;
                if (ext == "StaticResource" && ctx != null)
                {
                    object r = FindResource(ctx, arg);
                    return r != null && (type.IsInstanceOfType(r) || type == typeof(object)) ? r : Skip;
                }
                // The value is copied once when the tree is built and is never updated;
                // Silverlight makes a live binding that follows later changes on the source.
                if (ext == "Binding" && ctx != null)
                {
                    // {Binding Path, Source={StaticResource key}}: the path's value on that resource when
                    // the tree is built; a binding to the data context is skipped
                    const string source = "Source={StaticResource ";
                    int at = arg.IndexOf(source, StringComparison.Ordinal);
                    if (at < 0)
                        return Skip;
                    int end = arg.IndexOf('}', at);
                    object r = FindResource(ctx, arg.Substring(at + source.Length, end - at - source.Length).Trim());
                    string path = arg.Split(',')[0].Trim();
                    if (path.StartsWith("Path=", StringComparison.Ordinal))
                        path = path.Substring(5);
                    if (path.StartsWith("Source=", StringComparison.Ordinal))
                        path = "";
                    foreach (string part in path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        PropertyInfo pi = r == null ? null : r.GetType().GetProperty(part);
                        r = pi == null ? null : pi.GetValue(r);
                    }
                    return r != null && type.IsInstanceOfType(r) ? r : Skip;
                }
                return Skip;
            }
            return Convert(text, type, e);
        }

        /// <summary>The path, mode, converter, converter parameter and validation of a {Binding ...} to the data context.</summary>
        static Binding DataContextBinding(Context ctx, string text)
        {
            string body = text.Trim().TrimStart('{').Substring("Binding".Length).Trim();
            body = body.EndsWith("}", StringComparison.Ordinal) ? body.Substring(0, body.Length - 1) : body;
            var binding = new Binding();
            // Settings other than the ones this loop reads, such as StringFormat, FallbackValue,
            // TargetNullValue or RelativeSource, are ignored, and a Converter is taken only from a
            // {StaticResource}; Silverlight honours those settings.
            foreach (string part in System.Text.RegularExpressions.Regex.Split(body, @",(?![^{]*\})"))
            {
                string item = part.Trim();
                int eq = item.IndexOf('=');
                string key = eq < 0 ? "Path" : item.Substring(0, eq).Trim();
                string value = eq < 0 ? item : item.Substring(eq + 1).Trim();
                if (key == "Path")
                    binding.Path = new PropertyPath(value);
                else if (key == "Mode")
                    binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), value);
                else if (key == "ElementName")
                    binding.ElementName = value;
                else if (key == "Converter" && value.StartsWith("{StaticResource ", StringComparison.Ordinal))
                    binding.Converter = FindResource(ctx, value.Substring(16).TrimEnd('}').Trim()) as IValueConverter;
                else if (key == "ConverterParameter")
                    binding.ConverterParameter = value;
                else if (key == "ValidatesOnExceptions")
                    binding.ValidatesOnExceptions = bool.Parse(value);
                else if (key == "NotifyOnValidationError")
                    binding.NotifyOnValidationError = bool.Parse(value);
            }
            return binding;
        }

        static bool IsBinding(string value)
        {
            return value.TrimStart().StartsWith("{Binding", StringComparison.Ordinal);
        }

        static object FindResource(Context ctx, string key)
        {
            for (int i = ctx.Scopes.Count - 1; i >= 0; i--)
            {
                var dict = ctx.Scopes[i] as ResourceDictionary;
                var fe = ctx.Scopes[i] as FrameworkElement;
                if (fe != null)
                    dict = fe.Resources;
                if (dict != null && dict.Contains(key))
                    return dict[key];
            }
            var root = ctx.NameRoot;
            object found = root != null ? root.FindResource(key) : null;
            if (found == null && ctx.Owner != null)
                found = ctx.Owner.FindResource(key);
            if (found != null || root != null)
                return found;
            return Application.Current != null && Application.Current.Resources.Contains(key) ? Application.Current.Resources[key] : null;
        }

        /// <summary>A XAML attribute's text as a value of the given type; Skip when it can't be converted.</summary>
        internal static object Convert(string text, Type type, XElement e)
        {
            Type u = Nullable.GetUnderlyingType(type);
            if (u != null)
                type = u;
            CultureInfo inv = CultureInfo.InvariantCulture;
            try
            {
                if (type == typeof(string) || type == typeof(object))
                    return text;
                if (type.IsEnum)
                    return Enum.Parse(type, text.Replace("|", ","), true);
                if (type == typeof(bool))
                    return bool.Parse(text);
                if (type == typeof(double))
                {
                    if (text == "Auto")
                        return double.NaN;
                    return double.Parse(text, inv);
                }
                if (type.IsPrimitive || type == typeof(decimal))
                    return System.Convert.ChangeType(text, type, inv);
                double[] n;
                if (type == typeof(Thickness) && Numbers(text, out n))
                    return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
                if (type == typeof(CornerRadius) && Numbers(text, out n))
                    return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
                if (type == typeof(Point) && Numbers(text, out n))
                    return new Point(n[0], n[1]);
                if (type == typeof(Size) && Numbers(text, out n))
                    return new Size(n[0], n[1]);
                if (type == typeof(Rect) && Numbers(text, out n))
                    return new Rect(n[0], n[1], n[2], n[3]);
                if (type == typeof(GridLength))
                {
                    if (text == "Auto")
                        return GridLength.Auto;
                    if (text.EndsWith("*", StringComparison.Ordinal))
                        return new GridLength(text == "*" ? 1.0 : double.Parse(text.TrimEnd('*'), inv), GridUnitType.Star);
                    return new GridLength(double.Parse(text, inv));
                }
                if (type == typeof(TimeSpan))
                    return TimeSpan.Parse(text, inv);
                if (type == typeof(KeyTime))
                    return KeyTime.FromTimeSpan(TimeSpan.Parse(text, inv));
                if (type == typeof(Duration))
                    return text == "Automatic" || text == "Forever" ? new Duration() : new Duration(TimeSpan.Parse(text, inv));
                // Only a count such as "3x" or Forever is read. A duration such as "0:0:5" fails
                // double.Parse and is skipped, whereas Silverlight accepts it as a repeat
                // duration.
                if (type == typeof(RepeatBehavior))
                    return text == "Forever" ? RepeatBehavior.Forever : new RepeatBehavior(double.Parse(text.TrimEnd('x'), inv));
                if (type == typeof(Color))
                {
                    Color? c = Colors.Parse(text);
                    return c.HasValue ? (object)c.Value : Skip;
                }
                if (type.IsAssignableFrom(typeof(SolidColorBrush)))
                {
                    Color? c = Colors.Parse(text);
                    return c.HasValue ? new SolidColorBrush(c.Value) : Skip;
                }
                if (type == typeof(Uri))
                    return new Uri(text, UriKind.RelativeOrAbsolute);
                if (type == typeof(Type))
                    return (object)ResolveTypeName(text, e) ?? Skip;
                if (type == typeof(PropertyPath))
                    return new PropertyPath(text);
                if (type == typeof(ImageSource))
                {
                    Type bitmap = typeof(XamlBuilder).Assembly.GetType("System.Windows.Media.Imaging.BitmapImage");
                    ConstructorInfo ctor = bitmap != null ? bitmap.GetConstructor(new[] { typeof(Uri) }) : null;
                    return ctor != null ? ctor.Invoke(new object[] { new Uri(text, UriKind.RelativeOrAbsolute) }) : Skip;
                }
                // FontWeights.Bold, Cursors.Hand ...: a static property of the type or of "<Type>s".
                foreach (Type holder in new[] { type, type.Assembly.GetType(type.FullName + "s") })
                {
                    if (holder == null)
                        continue;
                    PropertyInfo sp = holder.GetProperty(text, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                    if (sp != null && type.IsAssignableFrom(sp.PropertyType))
                        return sp.GetValue(null);
                }
                MethodInfo parse = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
                if (parse != null)
                    return parse.Invoke(null, new object[] { text });
                ConstructorInfo sctor = type.GetConstructor(new[] { typeof(string) });
                if (sctor != null)
                    return sctor.Invoke(new object[] { text });
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (TargetInvocationException)
            {
            }
            return Skip;
        }

        static bool Numbers(string text, out double[] n)
        {
            string[] parts = text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            n = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]))
                    return false;
            return n.Length == 1 || n.Length == 2 || n.Length == 4;
        }

        static Type ResolveTypeName(string name, XElement context)
        {
            name = name.Trim();
            if (name.StartsWith("{x:Type ", StringComparison.Ordinal))
                name = name.Substring(8).TrimEnd('}').Trim();
            int colon = name.IndexOf(':');
            XNamespace ns = colon > 0 ? context.GetNamespaceOfPrefix(name.Substring(0, colon)) : context.GetDefaultNamespace();
            return ns == null ? null : ResolveType(ns + name.Substring(colon + 1));
        }

        static readonly Dictionary<XName, Type> cache = new Dictionary<XName, Type>();

        internal static Type ResolveType(XName name)
        {
            lock (cache)
            {
                Type t;
                if (cache.TryGetValue(name, out t))
                    return t;
                t = Find(name);
                if (t != null)
                    cache[name] = t;
                return t;
            }
        }

        static Type Find(XName name)
        {
            string uri = name.NamespaceName;
            string[] namespaces;
            if (uri == XamlNs)
                namespaces = new[] { "System" };
            else if (!Known.TryGetValue(uri, out namespaces))
            {
                if (!uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
                    return null;
                string ns = uri.Substring("clr-namespace:".Length);
                int semi = ns.IndexOf(';');
                namespaces = new[] { semi >= 0 ? ns.Substring(0, semi) : ns };
            }
            Assembly[] assemblies = new[] { typeof(XamlBuilder).Assembly, typeof(string).Assembly }
                .Concat(AppDomain.CurrentDomain.GetAssemblies()).Distinct().Where(a => !a.IsDynamic).ToArray();
            foreach (string ns in namespaces)
                foreach (Assembly a in assemblies)
                {
                    Type t = a.GetType(ns + "." + name.LocalName, false);
                    if (t != null && t.IsPublic)
                        return t;
                    if (t != null)
                        return t;
                }
            return null;
        }
    }
}
