namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// A state container whose values live for the storage named by TStorage (the session for
    /// ISessionStateStorage); it keeps them in memory like StateBase.
    /// </summary>
    public class StateService<TStorage> : StateBase
    {
    }

    /// <summary>
    /// Marks storage that lives as long as the user's session.
    /// </summary>
    public interface ISessionStateStorage
    {
    }
}
