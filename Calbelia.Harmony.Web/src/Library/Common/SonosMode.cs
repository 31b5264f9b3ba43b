namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The flow the Sonos speaker pages are opened in (kept in the state "martiniWeb/SonosFlowMode").
    /// </summary>
    public enum SonosMode
    {
        None,
        NonAvSpeaker,
        RenameControllableSpeaker,
        MixerSelectSonos,
        AddSonosSpeaker,
        ManageSonosSpeakers,
        AddContent
    }
}
