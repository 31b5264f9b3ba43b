/*
 * A ListBox whose item containers take their Canvas.Top and Canvas.Left from the bound item's
 * PathCanvasTop and PathCanvasLeft properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
        public class CanvasListBox : System.Windows.Controls.ListBox
        {
            protected override void PrepareContainerForItemOverride(System.Windows.DependencyObject element, object item)
            {
                base.PrepareContainerForItemOverride(element, item);
                var containerElement = element as ListBoxItem;
                // The bindings have no explicit source, so they resolve against the container's
                // DataContext, which is the item itself; they only position items when the items
                // panel is a Canvas.
                containerElement.SetBinding(System.Windows.Controls.Canvas.TopProperty, new System.Windows.Data.Binding("PathCanvasTop"));
                containerElement.SetBinding(System.Windows.Controls.Canvas.LeftProperty, new System.Windows.Data.Binding("PathCanvasLeft"));
            }
            
        }
}
