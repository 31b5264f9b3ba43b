/*
 * Loads its XAML-defined content through InitializeComponent and adds no behavior of its own.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
   public partial class DietLorvivelControl : UserControl
   {
      public DietLorvivelControl()
      {
         InitializeComponent();
      }
   }
}
