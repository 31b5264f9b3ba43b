/*
 * Writes the text box's Text binding back to its source on each TextModified event instead of
 * waiting for the binding's own trigger, attaching that handler once the control has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Calbelia.Harmony.Web.Library.Common;


namespace Calbelia.Harmony.Web.Library.Core.Controls
{
  public class ImmediateTextBox : MagicTextBox
  {
    public ImmediateTextBox()
    {
      Loaded += ImmediateTextBox_Loaded;
    }

    private void ImmediateTextBox_Loaded(object sender, RoutedEventArgs e)
    {
      TextModified += ImmediateTextBox_TextChanged;
    }

    private void ImmediateTextBox_TextChanged(object sender, TextModifiedEventArgs e)
    {
      TextBox control = sender as TextBox;

      if (control != null)
      {
        BindingExpression textBinding = control.GetBindingExpression(TextBox.TextProperty);
        // A Text property with no binding has no source to push to, so the edit stays local.
        if (textBinding != null)
          textBinding.UpdateSource();
      }
    }
  }
}
