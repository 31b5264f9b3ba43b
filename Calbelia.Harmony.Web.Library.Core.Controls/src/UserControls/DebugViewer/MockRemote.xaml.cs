/*
 * Debug panel for driving a mock desktop service by hand. The constructor fills RawCommand with a
 * default IR string and resolves one MockDesktopServiceClient from the ServiceLocator. Each button
 * handler forwards its call to that shared client, and the error list's selection is mirrored into
 * the client's SelectedDsError.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
	public partial class MockRemote : UserControl
   {
      private MockDesktopServiceClient m_client = null;

      public MockRemote()
      {
         InitializeComponent();

         // LearnIR_Click sends this text unchanged unless the user edits it first.
         RawCommand.Text = "F8C4EP0A63S037EP01AFS038EP01AFS01C9P01AFS01C9P0527S0541P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P036CS0385P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P036BS01C0P01AFS01C9P01AFS01C9P01AFS000147C2P0A5CS0384P01B0S038EP01AFS01C9P01AFS01C9P0527S0541P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P036BS0385P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P01AFS01C9P036BS01C0P01AFS01C9P01AFS01C9P01AFS000147C2";
         m_client = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
      }

      private void SetGUID_Click(object sender, RoutedEventArgs e)
      {
         m_client.SetRemoteGUID(GUID.Text);
      }

      private void Connected_Click(object sender, RoutedEventArgs e)
      {
         m_client.RemoteConnected();
      }

      private void Disconnected_Click(object sender, RoutedEventArgs e)
      {
         m_client.RemoteDisconnected();
      }

      private void LearnIR_Click(object sender, RoutedEventArgs e)
      {
         m_client.IRRecieved(RawCommand.Text);
      }

      private void DefaultLearnIR_Click(object sender, RoutedEventArgs e)
      {
         // Uses the client's parameterless overload rather than the text box contents.
         m_client.IRRecieved();
      }

      private void UpdateConfig_Click(object sender, RoutedEventArgs e)
      {
         // One click sends the configuration notification first and then the firmware
         // notification.
         m_client.ConfigurationUpdated();
         m_client.FirmwareUpdated();
      }

      private void DsErrors_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Exactly one newly selected item sets SelectedDsError to that item. Any other count,
         // such as a deselection with none added, clears it to an empty string. The cast requires
         // the list items to be strings.
         if (e.AddedItems.Count == 1)
         {
            m_client.SelectedDsError = (string)e.AddedItems[0];
         }
         else
         {
            m_client.SelectedDsError = string.Empty;
         }
      }
   }
}
