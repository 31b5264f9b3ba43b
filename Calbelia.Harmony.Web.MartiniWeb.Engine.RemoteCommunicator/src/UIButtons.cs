namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The buttons an error dialog shows.
    /// </summary>
    public enum UIButtons
    {
        Ok,
        YesNo
    }
}
