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
        ControlsSpeaker,
        AudioInput,
        AudioOutput,
        AudioRole,
        CameraView,
        ChangeVolume,
        CurrentGoogleTv,
        Display,
        Dpad,
        Inputs,
        JoystickEmulation,
        Lights,
        Listen,
        LogicalKeyboard,
        MovieActivity,
        None,
        NotSet,
        PLAYONLY,
        PlayMusic,
        PowerTv,
        Private,
        ReplaceTV,
        Speaker,
        Video,
        VideoConfig,
        VideoDisplay,
        VideoSwitch,
        Watch
    }    
}
