/*
 * Defines what a Ravenswood control exposes: an observable list of customizable keypad commands, a
 * drag-drop manager, and a data context.
 */
using System.Collections.ObjectModel;
using C1.Silverlight;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces
{
    public interface IRavenswoodUserControl
    {
        #region Keypad Commands

        ObservableCollection<string> CutomizableKeypadCommandsList { get; set; }

        #endregion //Keypad Commands

        #region DragDropManager

        C1DragDropManager DragDropManager { get; }

        #endregion //DragDropManager
    
        #region DataContext

        object DataContext { get; set; }
        
        #endregion //DataContext
        

    }
}
