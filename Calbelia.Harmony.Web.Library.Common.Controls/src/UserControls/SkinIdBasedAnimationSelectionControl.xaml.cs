/*
 * Shows one of several caller-supplied elements inside the mainContent container, choosing it from
 * the product identifier string held in GlobalState. The content properties are plain
 * auto-properties, so they are only read when OnControlLoaded calls InitializeAnimationCommand,
 * which assigns the chosen element to mainContent.Child. An identifier that matches no case leaves
 * the existing child in place. One group of identifiers also checks
 * GlobalState.IsHarmonyUltimateConfiguration.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public partial class SkinIdBasedAnimationSelectionControl : UserControl
    {
        /// <summary>
        /// Setting any of these content properties after selection has run does not change what is
        /// shown; a new value is only picked up the next time InitializeAnimationCommand runs.
        /// </summary>
        public UIElement Harmony200Content
        {
            get;
            set;
        }
        public UIElement Harmony300Content
        {
            get;
            set;
        }

        public UIElement Harmony600Content
        {
            get;
            set;
        }

        public UIElement Harmony650Content
        {
            get;
            set;
        }

        public UIElement Harmony700Content
        {
            get;
            set;
        }

        public UIElement Harmony800Content
        {
            get;
            set;
        }

        public UIElement HarmonyLinkContent
        {
            get;
            set;
        }

        public UIElement HarmonyOneContent
        {
            get;
            set;
        }

        public UIElement HarmonyTouchContent
        {
            get;
            set;
        }

        public UIElement HarmonyTouchPlusContent
        {
            get;
            set;
        }

        public UIElement HarmonySmartControlContent
        {
            get;
            set;
        }
        public UIElement Harmony350Content
        {
            get;
            set;
        }
        public UIElement HarmonyEliteContent
        {
            get;
            set;
        }

        /// <summary>
        /// Identifiers are compared as whole strings, so dotted values such as "97.98" need their
        /// own case and are never split or prefix-matched. For example, "97.101" with
        /// IsHarmonyUltimateConfiguration false ends in HarmonySmartControlContent, while "97.99"
        /// always ends in HarmonyTouchPlusContent.
        /// </summary>
        private void InitializeAnimationCommand()
        {
            // Falls back to an empty string when there is no product or its identifier is null or
            // empty, and an empty string matches no case below.
            string hubProductIdentifier = string.Empty;
            if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                hubProductIdentifier = GlobalState.Product.ProductIdentifier;
            }

            // With no default branch, an unmatched identifier leaves mainContent.Child unchanged
            // rather than clearing it.
            switch (hubProductIdentifier)
            {
                case "71":
                case "73":
                    mainContent.Child = Harmony600Content;
                    break;
                case "72":
                case "74":
                case "75":
                    mainContent.Child = Harmony650Content;
                    break;
                case "66":
                case "69":
                    mainContent.Child = Harmony700Content;
                    break;
                case "78":
                case "79":
                case "104":
                    mainContent.Child = Harmony300Content;
                    break;
                case "80":
                case "81":
                    mainContent.Child = Harmony200Content;
                    break;
                case "86":
                case "87":
                    mainContent.Child = Harmony800Content;
                    break;
                case "82":
                case "83":
                    mainContent.Child = HarmonyLinkContent;
                    break;
                case "97":
                case "97.98":
                case "97.101":
                case "97.98.101":
                case "106":
                case "106.107":
                    // This is the only group whose choice depends on a second flag; when the flag
                    // is true, these identifiers share HarmonyTouchPlusContent with the list
                    // further down.
                    if (GlobalState.IsHarmonyUltimateConfiguration)
                    {
                        mainContent.Child = HarmonyTouchPlusContent;
                    }
                    else
                    {
                        mainContent.Child = HarmonySmartControlContent;
                    }

                    break;
                case "54":
                    mainContent.Child = HarmonyOneContent;
                    break;
                case "99":
                case "102":
                    mainContent.Child = HarmonyTouchContent;
                    break;
                case "100":
                case "97.99":
                case "97.100":
                case "97.102":
                case "97.98.99":
                case "97.98.100":
                case "97.99.101":
                case "97.98.102":
                case "97.101.102":
                case "97.100.101":
                case "97.98.101.102":
                case "97.98.100.101":
                case "105.106":
                case "106.108":
                    mainContent.Child = HarmonyTouchPlusContent;
                    break;
                case "106.111":
                case "112":
                    mainContent.Child = HarmonyEliteContent;
                    break;

            }
        }
        public SkinIdBasedAnimationSelectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selection runs on each call of this handler and reads GlobalState afresh, so a later
        /// call can swap the shown element if the product has changed.
        /// </summary>
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            InitializeAnimationCommand();
        }
    }
}
