/*
 * Reads and writes a property on any object named by a binding path, through a hidden
 * FrameworkElement whose dependency property is bound TwoWay to that path. PropertyBinder<T> wraps
 * InnerPropertyBinder, forwards Value, BindingPath, Source and Dispose to it, and re-raises its
 * PropertyChanged with itself as the sender. A change that reaches the inner property through the
 * binding fires the dependency property callback, which raises PropertyChanged("Value"). Setting
 * Value writes back to the source through the same binding. The static SetValue makes a one-shot
 * write with a temporary binder.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class PropertyBinder<T> : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// The inner element owns the binding; this outer class only forwards to it.
        /// </summary>
        private InnerPropertyBinder<T> innerPB;
        
        public PropertyBinder (object sourceObj, string bindingPath)
        {
            innerPB = new InnerPropertyBinder<T>(sourceObj, bindingPath);
            innerPB.PropertyChanged += new PropertyChangedEventHandler(innerPB_PropertyChanged);
        }

        //propertyName is always the property you're invoked on.  e.vis. if you call Value, it will always say ("Value").
        void innerPB_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                // The sender is replaced by this outer binder, and the property name is passed on
                // unchanged.
                PropertyChanged(this, new PropertyChangedEventArgs(e.PropertyName));
            }
        }

        public T Value
        {
            get
            {
                return innerPB.Value;
            }

            set
            {
                // Assigning the dependency property pushes the value to the source through the
                // TwoWay binding.
                innerPB.Value = value;
            }
        }

        public string BindingPath
        {
            get
            {
                return innerPB.BindingPath;
            }
        }

        public object Source
        {
            get
            {
                return innerPB.Source;
            }
        }

        public void Dispose()
        {
            innerPB.Dispose();
        }

        public static void SetValue(object sourceObj, string bindingPath, T propertyValue)
        {
           InnerPropertyBinder<T>.SetValue(sourceObj, bindingPath, propertyValue);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private class InnerPropertyBinder<T1> : FrameworkElement, IDisposable, INotifyPropertyChanged
        {
            // Using a DependencyProperty as the backing store for Value.  This enables animation, styling, binding, etc...
            public static DependencyProperty ValueProperty;

            public T1 Value
            {
                get
                {
                    return (T1)GetValue(ValueProperty);
                }
                set 
                {
                    SetValue(ValueProperty, value);
                }
            }

            public string BindingPath
            {
                get;
                private set;
            }

            public object Source
            {
                get;
                private set;
            }

            private Binding Binding
            {
                get;
                set;
            }

            /// <summary>
            /// Static fields of a generic class exist once per closed type, so each T1 registers
            /// its own Value property once.
            /// </summary>
            public InnerPropertyBinder(object sourceObj, string bindingPath)
            {
                Source = sourceObj;
                BindingPath = bindingPath;
                // The DependencyProperty is registered on the first construction only, and that
                // registration is stored in the shared static field.
                if (ValueProperty == null)
                    ValueProperty = DependencyProperty.Register("Value", typeof(T1), typeof(InnerPropertyBinder<T1>), new PropertyMetadata(new PropertyChangedCallback(InnerPropertyBinder<T1>.ValuePropertyChanged)));
                // The path is resolved against sourceObj, for example "Address.City" on a customer
                // object.
                Binding = new Binding(BindingPath) 
                { 
                    Source = sourceObj, 
                    Mode = BindingMode.TwoWay
                };
                // From here on, source changes that arrive through the binding update
                // ValueProperty and reach ValuePropertyChanged.
                BindingOperations.SetBinding(this, ValueProperty, Binding);
            }

            /// <summary>
            /// d is the instance whose value changed; the notification always names "Value".
            /// </summary>
            private static void ValuePropertyChanged(object d, DependencyPropertyChangedEventArgs args)
            {
                ((InnerPropertyBinder<T1>)d).OnPropertyChanged("Value");
            }

            public void Dispose()
            {
                Binding = null;
                Source = null;
                // ClearValue removes the binding itself, so later source changes are no longer
                // tracked. Nothing is written to the source.
                ClearValue(ValueProperty);
            }

            public static void SetValue(object sourceObj, string bindingPath, T1 propertyValue)
            {
                InnerPropertyBinder<T1> innerPB = new InnerPropertyBinder<T1>(sourceObj, bindingPath);
                // The value reaches the source during this assignment, before Dispose detaches the
                // binding.
                innerPB.Value = propertyValue;
                innerPB.Dispose();
            }
            
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propName));
                }
            }
        }
    }
}
