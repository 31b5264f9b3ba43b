namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Role kinds returned by GetRoleType. The numeric values follow declaration order, so new
    /// members should be appended only.
    /// </summary>
    public enum ActivityRole
    {
        Unknown,
        DisplayPicture,
        ChangeChannel,
        PlayMovie,
        PlayMedia,
        PlayGame,
        ControlVolume,
        PassThrough,
        RunCalbeliaGoogleTV,
        ControlsNetflix,
        AccessInternet,
        Silent,
        ControlsVideoCall,
        ControlsAppleTV,
        ControlsRoku,
        ControlsComputer,
        SmartTV,
        KeyboardTextEntry,
        ControlsMediaPlayer,
        ControlsSonos,
        ControlsApp,
        ControlsSpeaker
    }    
}
