/*
 * Turns specific key combinations into static callbacks. LaunchHostAppAddressBar logs each
 * recognised combination and then raises the matching handler if one is assigned.
 */
using Calbelia.Harmony.Web.Library.Common;

using System;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    public static class KeyDownHelper
    {
        /// <summary>
        /// Public fields rather than events, so any code can replace a handler outright instead of
        /// adding to it.
        /// </summary>
        public static EventHandler<EventArgs> OnShowAddressBar;
        public static EventHandler<EventArgs> OnShowRRT;

        public static void LaunchHostAppAddressBar(Key key)
        {
            //Control-F6 Launches the host app AddressBar.
            if (key == Key.F6 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // The log entry is written even when no handler is assigned.
                ClientSideLogger.Log(TargetOperation.ClientInfo, UserEventType.ClientSideEvent, TargetType.None, SubType.Invoke,
                    new NameValuePair() { Name = "comment", Value = "Ctrl + F6 = AddressBar" });

                // Sender is null and the args carry no data; an unassigned handler makes this a
                // no-op.
                if (OnShowAddressBar != null)
                    OnShowAddressBar(null, new EventArgs());
            }
            //Alt-F9 or Shift-F9 Launches Regression Report Tool RRT
            else if ((key == Key.F9 && Keyboard.Modifiers == ModifierKeys.Alt) ||
                     (key == Key.F9 && Keyboard.Modifiers == ModifierKeys.Shift))
            {
                // Modifiers must equal Alt or Shift exactly, so Alt+Shift+F9 matches neither test.
                ClientSideLogger.Log(TargetOperation.ClientInfo, UserEventType.ClientSideEvent, TargetType.None, SubType.Invoke,
                    new NameValuePair() { Name = "comment", Value = "Alt + F9 || SHIFT + F9 = RRT" });

                if (OnShowRRT != null)
                    OnShowRRT(null, new EventArgs());
            }
        }
    }
}
