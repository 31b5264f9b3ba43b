/*
 * Request data for regenerating button maps, where every property raises change notifications
 * through the inherited PropertyChangeNotifier. Each setter compares the incoming value with its
 * backing field and, only when they differ, stores it and calls OnPropertyChanged with the
 * property's name, so assigning the same value again stays silent. Reference-typed fields compare
 * through the static object.Equals, which treats two nulls as equal and tolerates null on either
 * side; SkinId, SurfaceId and Workflow call Equals on the stored field instead.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
   using Calbelia.Harmony.Web.Data.HarmonyPlatform;

   using System;
   using System.Collections.ObjectModel;

   public class RegenerateButtonMapsRequest : PropertyChangeNotifier
   {
      private AccountId m_AccountIdField;
      public AccountId AccountId
      {
         get
         {
            return this.m_AccountIdField;
         }
         set
         {
            if ((object.Equals(this.m_AccountIdField, value) == false))
            {
               this.m_AccountIdField = value;
               // The name string must match the property exactly; listeners matching on it would
               // miss the change after a rename.
               this.OnPropertyChanged("AccountId");
            }
         }
      }

      /// <summary>
      /// A notification fires only when a different collection instance is assigned; items added to
      /// or removed from the current collection never pass through this setter.
      /// </summary>
      private ObservableCollection<ActivityId> m_ActivityIdsField;
      public ObservableCollection<ActivityId> ActivityIds
      {
         get
         {
            return this.m_ActivityIdsField;
         }
         set
         {
            if ((object.Equals(this.m_ActivityIdsField, value) == false))
            {
               this.m_ActivityIdsField = value;
               this.OnPropertyChanged("ActivityIds");
            }
         }
      }

      private ObservableCollection<DeviceId> m_DeviceIdsField;
      public ObservableCollection<DeviceId> DeviceIds
      {
         get
         {
            return this.m_DeviceIdsField;
         }
         set
         {
            if ((object.Equals(this.m_DeviceIdsField, value) == false))
            {
               this.m_DeviceIdsField = value;
               this.OnPropertyChanged("DeviceIds");
            }
         }
      }

      private RemoteId m_RemoteIdField;
      public RemoteId RemoteId
      {
         get
         {
            return this.m_RemoteIdField;
         }
         set
         {
            if ((object.Equals(this.m_RemoteIdField, value) == false))
            {
               this.m_RemoteIdField = value;
               this.OnPropertyChanged("RemoteId");
            }
         }
      }

      private long m_SkinIdField;
      public long SkinId
      {
         get
         {
            return this.m_SkinIdField;
         }
         set
         {
            // Example: on a new request SkinId is 0, so setting 0 raises nothing, while setting 5
            // stores it and notifies.
            if ((this.m_SkinIdField.Equals(value) == false))
            {
               this.m_SkinIdField = value;
               this.OnPropertyChanged("SkinId");
            }
         }
      }

      private long m_SurfaceIdField;
      public long SurfaceId
      {
         get
         {
            return this.m_SurfaceIdField;
         }
         set
         {
            if ((this.m_SurfaceIdField.Equals(value) == false))
            {
               this.m_SurfaceIdField = value;
               this.OnPropertyChanged("SurfaceId");
            }
         }
      }

      private HarmonyPlatform.UserButtonMappingManager.Workflow m_WorkflowField;
      public HarmonyPlatform.UserButtonMappingManager.Workflow Workflow
      {
         get
         {
            return this.m_WorkflowField;
         }
         set
         {
            if ((this.m_WorkflowField.Equals(value) == false))
            {
               this.m_WorkflowField = value;
               this.OnPropertyChanged("Workflow");
            }
         }
      }
   }
}
