namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel
{
    /// <summary>
    /// Which kind of action sequence is being edited.
    /// </summary>
    public enum SequenceMode
    {
        ActivitySequence,
        PowerCommandSequence,
        ButtonSequence,

        // the names the view models pass to the data grid's view model
        PlayActions = ActivitySequence,
        Edit = PowerCommandSequence
    }
}
