// Stand-in for Silverlight's data binding: IValueConverter, Binding, BindingMode and BindingExpression. A binding
// set by code (FrameworkElement.SetBinding) reads its path from the source (Source, ElementName, else the DataContext) through
// the converter, follows the PropertyChanged of each property along its path, and for TwoWay writes the target's value back on UpdateSource
// and whenever the target property changes other than through the binding (typed, checked, picked), the value of
// one simple type converted to the source's (typed text to a number); an image's address read as text is that image.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Reflection;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public enum BindingMode { OneWay = 1, OneTime = 2, TwoWay = 3 }

    public partial class Binding
    {
        public Binding() { Mode = BindingMode.OneWay; }

        public Binding(string path) : this()
        {
            Path = new PropertyPath(path);
        }

        public PropertyPath Path { get; set; }

        public BindingMode Mode { get; set; }

        public object Source { get; set; }

        /// <summary>The element of that name (found from the target up its tree) as the source.</summary>
        public string ElementName { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        /// <summary>An exception thrown by the source's setter on UpdateSource is taken as a validation error.</summary>
        public bool ValidatesOnExceptions { get; set; }

        public bool NotifyOnValidationError { get; set; }
    }

    public sealed partial class BindingExpression
    {
        readonly FrameworkElement _target;
        readonly DependencyProperty _property;
        /// <summary>The objects along the path whose PropertyChanged is followed, each with the path's part read from it.</summary>
        readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<INotifyPropertyChanged, string>> _listening =
            new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<INotifyPropertyChanged, string>>();
        object _item;
        PropertyInfo _info;

        /// <summary>True while the binding itself sets the target: that change is not written back.</summary>
        internal bool SettingTarget;

        internal BindingExpression(FrameworkElement target, DependencyProperty property, Binding binding)
        {
            _target = target;
            _property = property;
            ParentBinding = binding;
        }

        public Binding ParentBinding { get; private set; }

        /// <summary>The source object the path is read from.</summary>
        public object DataItem { get { return ParentBinding.Source ?? (ParentBinding.ElementName != null ? _target.FindName(ParentBinding.ElementName) : _target.DataContext); } }

        /// <summary>Reads the source again (on a new data context, a changed source property).</summary>
        internal void Refresh()
        {
            var source = DataItem;
            foreach (var listened in _listening)
            {
                listened.Key.PropertyChanged -= OnSourceChanged;
            }
            _listening.Clear();
            if (source == null)
            {
                return;
            }
            var path = ParentBinding.Path == null ? "" : ParentBinding.Path.Path ?? "";
            object value = source;
            _item = null;
            _info = null;
            bool thrown = false;
            foreach (var part in path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (value == null) break;
                Listen(value, part);
                var info = value.GetType().GetProperty(part);
                if (info == null) return;
                _item = value;
                _info = info;
                // a getter that throws is a binding error: the plug-in leaves the property as it is
                try { value = info.GetValue(value, null); }
                catch (System.Reflection.TargetInvocationException) { thrown = true; break; }
            }
            if (path.Length == 0)
            {
                Listen(source, null);
            }
            if (thrown)
            {
                return;
            }
            if (ParentBinding.Converter != null)
            {
                value = ParentBinding.Converter.Convert(value, _property.PropertyType, ParentBinding.ConverterParameter, CultureInfo.CurrentCulture);
            }
            Type type = _property.PropertyType;
            Uri address;
            if (value is string && type == typeof(Media.ImageSource) && Uri.TryCreate((string)value, UriKind.RelativeOrAbsolute, out address))
            {
                // an image's address given as text is that image, as the plug-in's converter (and a XAML attribute) takes it
                value = new Media.Imaging.BitmapImage(address);
            }
            if (value == null ? type.IsValueType && Nullable.GetUnderlyingType(type) == null : !type.IsInstanceOfType(value))
            {
                // a value the property can't take is a binding error: the plug-in leaves the property as it is,
                // after the default conversions of one simple type to another
                try { value = value is IConvertible && (type.IsPrimitive || type == typeof(string)) ? System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture) : DependencyProperty.UnsetValue; }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { value = DependencyProperty.UnsetValue; }
                if (value == DependencyProperty.UnsetValue)
                    return;
            }
            SettingTarget = true;
            try { _target.SetValue(_property, value); }
            finally { SettingTarget = false; }
        }

        /// <summary>Follows the object's PropertyChanged of the path's part read from it (any, for no part).</summary>
        void Listen(object value, string part)
        {
            var npc = value as INotifyPropertyChanged;
            if (npc != null && ParentBinding.Mode != BindingMode.OneTime)
            {
                _listening.Add(new System.Collections.Generic.KeyValuePair<INotifyPropertyChanged, string>(npc, part));
                npc.PropertyChanged += OnSourceChanged;
            }
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            // the plug-in reads the path again when a property along it changes (or all of an object's)
            if (string.IsNullOrEmpty(e.PropertyName) || _listening.Exists(l => ReferenceEquals(l.Key, sender) && (l.Value == null || l.Value == e.PropertyName)))
            {
                Refresh();
            }
        }

        /// <summary>Writes the target's value back to the source property (TwoWay bindings).</summary>
        public void UpdateSource()
        {
            if (ParentBinding.Mode != BindingMode.TwoWay || _info == null || !_info.CanWrite)
            {
                return;
            }
            var value = _target.GetValue(_property);
            if (ParentBinding.Converter != null)
            {
                value = ParentBinding.Converter.ConvertBack(value, _info.PropertyType, ParentBinding.ConverterParameter, CultureInfo.CurrentCulture);
            }
            Type type = _info.PropertyType;
            if (value == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null)
            {
                // no value for a source that needs one (a list's selection cleared): a conversion error
                return;
            }
            if (value is IConvertible && !type.IsInstanceOfType(value) && (type.IsPrimitive || type == typeof(string)))
            {
                // the default conversion of one simple type to another (typed text to a number); text that is no
                // number is a conversion error, which leaves the source as it is
                try { value = System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return; }
            }
            try
            {
                _info.SetValue(_item, value, null);
            }
            catch (TargetInvocationException)
            {
                // The plug-in keeps a source setter's exception to the binding: with ValidatesOnExceptions it is the
                // control's validation error, shown through its validation states; nothing is drawn here.
            }
        }
    }
}
