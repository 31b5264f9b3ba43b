// Stand-in for Silverlight's buttons: ButtonBase (Click and Command), Button, HyperlinkButton, ToggleButton,
// CheckBox and RadioButton (checking one unchecks the others of its group). Nothing clicks them but code (OnClick).
using System.Windows.Input;

namespace System.Windows.Controls.Primitives
{
    public abstract partial class ButtonBase : ContentControl
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ButtonBase), null);

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(ButtonBase), null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public event RoutedEventHandler Click;

        /// <summary>Raises Click, then runs the command when it can execute.</summary>
        protected virtual void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs { OriginalSource = this });
            }
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
            {
                command.Execute(CommandParameter);
            }
        }
    }

    public partial class ToggleButton : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleButton), new PropertyMetadata(false, OnIsCheckedChanged));

        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;

        protected override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }

        protected internal virtual void OnToggle()
        {
            // There is no IsThreeState here, so the value only alternates between true and false,
            // and a null value becomes true; the platform's ToggleButton can also step through
            // null.
            IsChecked = IsChecked != true;
        }

        static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (ToggleButton)d;
            // A change to null raises nothing in this stub, while the platform's ToggleButton
            // raises its Indeterminate event then.
            var handler = (bool?)e.NewValue == true ? b.Checked : (bool?)e.NewValue == false ? b.Unchecked : null;
            if (handler != null)
            {
                handler(b, new RoutedEventArgs { OriginalSource = b });
            }
        }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Controls.Primitives;

    public partial class Button : ButtonBase
    {
    }

    public partial class HyperlinkButton : ButtonBase
    {
        public static readonly DependencyProperty NavigateUriProperty =
            DependencyProperty.Register("NavigateUri", typeof(Uri), typeof(HyperlinkButton), null);

        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.Register("TargetName", typeof(string), typeof(HyperlinkButton), null);

        public Uri NavigateUri
        {
            get { return (Uri)GetValue(NavigateUriProperty); }
            set { SetValue(NavigateUriProperty, value); }
        }

        public string TargetName
        {
            get { return (string)GetValue(TargetNameProperty); }
            set { SetValue(TargetNameProperty, value); }
        }
    }

    public partial class CheckBox : ToggleButton
    {
    }

    public partial class RadioButton : ToggleButton
    {
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register("GroupName", typeof(string), typeof(RadioButton), null);

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        /// <summary>A radio button is only checked by a click, never unchecked.</summary>
        protected internal override void OnToggle()
        {
            IsChecked = true;
        }

        public RadioButton()
        {
            Checked += (s, e) => UncheckGroup();
        }

        /// <summary>Checking a radio button unchecks the others of its group: those of its GroupName under the
        /// same root, or, without a GroupName, those without one in the same parent.</summary>
        void UncheckGroup()
        {
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(this), root = this;
            while (System.Windows.Media.VisualTreeHelper.GetParent(root) != null)
                root = System.Windows.Media.VisualTreeHelper.GetParent(root);
            var all = new System.Collections.Generic.List<RadioButton>();
            Collect(root, all);
            foreach (RadioButton other in all)
                if (other != this && other.IsChecked == true && (string.IsNullOrEmpty(GroupName)
                        ? string.IsNullOrEmpty(other.GroupName) && System.Windows.Media.VisualTreeHelper.GetParent(other) == parent
                        : other.GroupName == GroupName))
                    other.IsChecked = false;
        }

        static void Collect(DependencyObject e, System.Collections.Generic.List<RadioButton> all)
        {
            if (e is RadioButton) all.Add((RadioButton)e);
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(e); i++)
                Collect(System.Windows.Media.VisualTreeHelper.GetChild(e, i), all);
        }
    }
}
