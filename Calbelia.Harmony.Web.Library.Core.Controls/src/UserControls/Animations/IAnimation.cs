using System;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    /// <summary>
    /// Contract for a named animation with settable visibility that can be started and stopped and
    /// exposes an AnimationFinished event.
    /// </summary>
    public interface IAnimation
    {
        event EventHandler AnimationFinished;
        void StartPlaying();
        void StopPlaying();

        Visibility Visibility { get; set; }

        string DisplayName { get; set; }
        string Name { get; set; }
    }
}
