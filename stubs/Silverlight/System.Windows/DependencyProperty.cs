// Stand-in for Silverlight's System.Windows.DependencyProperty (Register/RegisterAttached/UnsetValue).
using System;
using System.Collections.Generic;

namespace System.Windows
{
    public partial class DependencyProperty
    {
        public static readonly object UnsetValue = new object();

        readonly string name;
        readonly Type propertyType;
        readonly Type ownerType;
        readonly PropertyMetadata metadata;
        bool inherits;

        /// <summary>A value not set on an object is taken from its tree parent (DataContext).</summary>
        internal bool Inherits
        {
            get { return inherits; }
            set
            {
                inherits = value;
                lock (all)
                    if (value && !inherited.Contains(this))
                        inherited.Add(this);
            }
        }

        static readonly List<DependencyProperty> inherited = new List<DependencyProperty>();

        internal static DependencyProperty[] Inherited
        {
            get
            {
                lock (all)
                    return inherited.ToArray();
            }
        }

        DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            this.name = name;
            this.propertyType = propertyType;
            this.ownerType = ownerType;
            this.metadata = metadata;
        }

        internal string Name { get { return name; } }
        internal Type PropertyType { get { return propertyType; } }
        internal Type OwnerType { get { return ownerType; } }

        /// <summary>
        /// Nothing is checked here. A null argument, or a name the owner has already registered, is
        /// accepted where Silverlight throws. With duplicates, Find returns the one registered
        /// first.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return Add(new DependencyProperty(name, propertyType, ownerType, typeMetadata));
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Add(new DependencyProperty(name, propertyType, ownerType, defaultMetadata));
        }

        static readonly List<DependencyProperty> all = new List<DependencyProperty>();

        static DependencyProperty Add(DependencyProperty dp)
        {
            lock (all)
                all.Add(dp);
            return dp;
        }

        /// <summary>The property named <paramref name="name"/> registered by <paramref name="owner"/> or a base of it.</summary>
        internal static DependencyProperty Find(Type owner, string name)
        {
            for (Type t = owner; t != null; t = t.BaseType)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                lock (all)
                    foreach (DependencyProperty dp in all)
                        if (dp.ownerType == t && dp.name == name)
                            return dp;
            }
            return null;
        }

        public PropertyMetadata GetMetadata(Type forType)
        {
            return metadata;
        }

        internal object GetDefault(Type forType)
        {
            if (metadata != null && metadata.DefaultValue != UnsetValue)
                return metadata.DefaultValue;
            return propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public partial class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue)
            : this(defaultValue, null)
        {
        }

        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback)
            : this(DependencyProperty.UnsetValue, propertyChangedCallback)
        {
        }

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        public object DefaultValue { get; set; }

        public PropertyChangedCallback PropertyChangedCallback { get; set; }
    }

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public partial class DependencyPropertyChangedEventArgs : EventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }
}
