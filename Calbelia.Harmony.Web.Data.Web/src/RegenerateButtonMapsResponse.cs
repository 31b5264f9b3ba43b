/*
 * Carries a single Int32 Status for the regenerate reply; its setter raises OnPropertyChanged only
 * when the new value differs from the stored one.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
   using Calbelia.Harmony.Web.Data.HarmonyPlatform;
   using System;

   public class RegenerateButtonMapsResponse : PropertyChangeNotifier
   {
      private Int32 m_StatusField;
      public Int32 Status
      {
         get
         {
            return this.m_StatusField;
         }
         set
         {
            if ((this.m_StatusField.Equals(value) == false))
            {
               this.m_StatusField = value;
               this.OnPropertyChanged("Status");
            }
         }
      }
   }
}
