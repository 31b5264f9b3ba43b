/*
 * Only loads its XAML-defined layout; the code-behind adds no data or behavior.
 */
#region Using Directives

using System.Windows.Controls;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
	public partial class RemoteInformation : UserControl
   {
      public RemoteInformation()
      {
         InitializeComponent();
      }
   }
}
