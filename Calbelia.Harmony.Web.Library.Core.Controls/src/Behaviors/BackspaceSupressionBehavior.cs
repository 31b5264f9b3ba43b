/*
 * Lets markup switch Backspace suppression on a TextBox with one attached boolean, IsActive.
 * Setting it true adds a BackspaceKeyDownBehavior to the element's Interaction behaviors, and
 * setting it false removes every such behavior. While attached, the behavior listens to KeyDown
 * and marks Backspace as handled whenever the selection starts at the beginning of the text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Behaviors
{
    public class BackspaceSupressionBehavior
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.RegisterAttached(
            "IsActive",
            typeof(bool),
            typeof(BackspaceKeyDownBehavior),
            new PropertyMetadata(false, OnIsActiveChanged));

        public static bool GetIsActive(FrameworkElement control)
        {
            return (bool)control.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(FrameworkElement control, bool value)
        {
            control.SetValue(IsActiveProperty, value);
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changes to IsActive drive all the work here: true adds the behavior and false
            // removes it, so the value and the attached behavior stay in step.
            var behaviors = Interaction.GetBehaviors(d);

            if ((bool)e.NewValue)
            {
                // Checking first keeps one instance only, even if a BackspaceKeyDownBehavior was
                // already added some other way, such as in markup.
                if (!behaviors.OfType<BackspaceKeyDownBehavior>().Any())
                {
                    behaviors.Add(new BackspaceKeyDownBehavior());
                }
            }
            else
            {
                // Iterating a snapshot lets items be removed from the live collection without
                // breaking the enumeration.
                foreach (var behavior in behaviors.ToArray())
                {
                    if (behavior is BackspaceKeyDownBehavior)
                    {
                        behaviors.Remove(behavior);
                    }
                }
            }
        }
    }

    public class BackspaceKeyDownBehavior : Behavior<TextBox>
    {

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.KeyDown += this.AssociatedObject_KeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing here stops the handler from running after the behavior is removed.
            this.AssociatedObject.KeyDown -= this.AssociatedObject_KeyDown;
        }

        private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                // SelectionStart is 0 both when the caret is at the start and when a selection
                // begins there, so Backspace on fully selected text is also suppressed and the
                // text stays.
                if (e.Key == Key.Back && textBox.SelectionStart <= 0)
                {
                    // The insertion of the cursor is at the start of the text and Backspace has been pressed. Cancel the event.
                    e.Handled = true;
                }
            }
        }
    }
}
