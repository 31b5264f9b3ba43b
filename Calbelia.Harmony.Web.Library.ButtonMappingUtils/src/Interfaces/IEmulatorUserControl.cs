/*
 * Defines what an emulator control exposes: shapes keyed by name, a drag-drop manager, and a data
 * context.
 */
using System.Collections.Generic;
using C1.Silverlight;
using System.Windows.Shapes;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces
{
    public interface IEmulatorUserControl
    {
        #region ShapeMapping

        /// <summary>
        /// Settable, so a caller can replace the whole name-to-shape map.
        /// </summary>
        Dictionary<string, Shape> ShapeMappings { get; set; }

        #endregion //ShapeMapping

        #region DragDropManager

        C1DragDropManager DragDropManager { get; }

        #endregion //DragDropManager
    
        #region DataContext

        object DataContext { get; set; }
        
        #endregion //DataContext
        

    }
}
