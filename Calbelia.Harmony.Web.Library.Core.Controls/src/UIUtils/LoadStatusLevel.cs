/*
 * Lists named load status values: None, four numbered levels, and several separate states.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UIUtils
{
    public enum LoadStatusLevel {None, Level1, Level2, Level3, Level4, PutBackUp, Clear, LoginSucceeded, SignInSucceeded, Start }
}
