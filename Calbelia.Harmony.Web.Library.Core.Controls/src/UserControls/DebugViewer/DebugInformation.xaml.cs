/*
 * Shows debugging key/value records in a list control. On Loaded and on each reload click,
 * GetDebugData asks a Viewer for its debugging XML. It turns every TaskNameKeyValue element into a
 * TaskNameKeyValues row and binds the resulting list to IsolatedStorageData.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
   public partial class DebugInformation : UserControl
   {
      /// <summary>
      /// Supplies the XML document that GetDebugData reads on every load and reload.
      /// </summary>
      private Viewer debugViewer = new Viewer();

      public DebugInformation()
      {
         InitializeComponent();
         this.Loaded += DebugInformation_Loaded;
      }

      private void DebugInformation_Loaded(object sender, RoutedEventArgs e)
      {
         GetDebugData();
      }

      public void GetDebugData()
      {
         // Descendants matches elements at any depth, by name with no namespace. If an element
         // lacks any of the four attributes, Attribute returns null and reading Value throws, so
         // ItemsSource is not replaced and the list keeps its previous rows.
         List<TaskNameKeyValues> taskNameKeyValues = debugViewer.GetDebuggingInfoDocument().Descendants("TaskNameKeyValue").Select(
                                                            TaskNameKeyValue => new TaskNameKeyValues
                                                            {
                                                               FileName = TaskNameKeyValue.Attribute("FileName").Value,
                                                               ObjectType = TaskNameKeyValue.Attribute("ObjectType").Value,
                                                               ObjectKey = TaskNameKeyValue.Attribute("Key").Value,
                                                               ObjectValue = TaskNameKeyValue.Attribute("Value").Value
                                                            }
                                                        ).ToList();
         // A fresh list replaces ItemsSource on each call, so repeated reloads never accumulate
         // duplicate rows.
         IsolatedStorageData.ItemsSource = taskNameKeyValues;

      }


      private void ReloadPage_Click(object sender, RoutedEventArgs e)
      {
         GetDebugData();
      }
   }

   public class TaskNameKeyValues
   {
      public string FileName { get; set; }
      public string ObjectType { get; set; }
      public string ObjectKey { get; set; }
      public string ObjectValue { get; set; }
   }
}
