/*
 * Shows or collapses its content depending on which capabilities the current remote product
 * reports. Each of the two string properties holds capability names separated by '|'. A change to
 * either property recomputes Visibility at once by parsing each name into the SupportedCapability
 * enum and asking GlobalState.CurrentRemoteProduct about it. SupportedCapability shows the control
 * when any name is supported, or only when all of them are if ForceAll is set.
 * ExcludeSupportedCapability hides it when any name is supported, and whichever property changed
 * last decides the visibility.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public class RemoteSpecificContentControl : ContentControl
    {
        /// <summary>
        /// This is read only inside the SupportedCapability change handler, so it must be set
        /// before SupportedCapability; changing it afterwards does not recompute Visibility.
        /// </summary>
        public bool ForceAll
        {
            get { return (bool)GetValue(ForceAllProperty); }
            set { SetValue(ForceAllProperty, value); }
        }

        public string SupportedCapability
        {
            get { return (string)GetValue(SupportedRemoteCapabilityProperty); }
            set { SetValue(SupportedRemoteCapabilityProperty, value); }
        }

        public string ExcludeSupportedCapability
        {
            get { return (string)GetValue(ExcludeSupportedRemoteCapabilityProperty); }
            set { SetValue(ExcludeSupportedRemoteCapabilityProperty, value); }
        }

        public static readonly DependencyProperty ForceAllProperty = DependencyProperty.Register("ForceAll", typeof(bool), typeof(RemoteSpecificContentControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SupportedRemoteCapabilityProperty = DependencyProperty.Register
            ("SupportedCapability", typeof(string), typeof(RemoteSpecificContentControl), new PropertyMetadata(OnSupportedRemoteCapabilityChanged));

        public static readonly DependencyProperty ExcludeSupportedRemoteCapabilityProperty = DependencyProperty.Register
            ("ExcludeSupportedCapability", typeof(string), typeof(RemoteSpecificContentControl), new PropertyMetadata(OnExcludeSupportedCapabilityChanged));

        private static void OnSupportedRemoteCapabilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var supportedRemoteCapability = (string)e.NewValue;

            var currentControl = d as RemoteSpecificContentControl;
            if (currentControl == null)
                return;

            // For example, "A|B" with only A supported is shown normally, but collapsed when
            // ForceAll is true because B fails the check.
            var caps = supportedRemoteCapability.Split(new char[] { '|' });
            if (currentControl.ForceAll)
                currentControl.Visibility = caps.Any(r => !HasSupportedCapability(r)) ? Visibility.Collapsed : Visibility.Visible;
            else
                currentControl.Visibility = caps.Any(r => HasSupportedCapability(r)) ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void OnExcludeSupportedCapabilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var supportedRemoteCapability = (string)e.NewValue;

            var currentControl = d as RemoteSpecificContentControl;
            if (currentControl == null)
                return;

            var caps = supportedRemoteCapability.Split(new char[] { '|' });
            // A single supported name is enough to hide the control; an unrecognised name counts
            // as unsupported and cannot hide it.
            if (caps.Any(r => HasSupportedCapability(r)))
                currentControl.Visibility = Visibility.Collapsed;
            else
                currentControl.Visibility = Visibility.Visible;
        }

        private static bool HasSupportedCapability(string supportedCapability)
        {
            // Spaces are stripped so that a value like "A | B" still parses into clean names. A
            // name that matches no enum member, compared case-sensitively, returns false rather
            // than throwing.
            supportedCapability = supportedCapability.Replace(" ", string.Empty);
            SupportedCapability result = (SupportedCapability)(-1);
            if(Enum.TryParse(supportedCapability, out result))
                return (GlobalState.CurrentRemoteProduct.HasCapability(result, false));

            return false;
        }
    }
}
