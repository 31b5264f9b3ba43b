/*
 * Shows one of several named animation elements, chosen by the product identifier in GlobalState
 * when the control is built. The constructor loads the XAML first and then runs the selection
 * once, so a later change of product does not change what is shown.
 */
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class TeachIrPressCommand : UserControl
    {
        public TeachIrPressCommand()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the named elements it makes visible
            // are only assigned once the XAML has loaded.
            InitializeAnimationCommand();
        }


        private void InitializeAnimationCommand()
        {
            // With no product set, nothing is made visible here, so every element keeps the
            // visibility given in markup.
            if (null != GlobalState.Product)
            {
                    // Matching is by exact string: "72" shows only the 650 element, while an
                    // identifier that is not listed, or one written as "072", matches no case and
                    // leaves all elements unchanged.
                    switch (GlobalState.Product.ProductIdentifier)
                    {
                        case "66":
                        case "69":
                            {
                                teachIrPressCommandHarmony700.Visibility = Visibility.Visible;

                                break;
                            }
                        //  Remote 600-- NOTE: Also applies to Advanced IR
                        case "71":
                        case "73":
                            {
                                teachIrPressCommandHarmony600.Visibility = Visibility.Visible;

                                break;
                            }

                        case "72":
                        case "74":
                            {
                                teachIrPressCommandHarmony650.Visibility = Visibility.Visible;

                                break;
                            }
                        //  Remote 300
                        case "79":
                        case "78":
                            {
                                teachIrPressCommandHarmony300.Visibility = Visibility.Visible;

                                break;
                            }
                        //  Remote 200
                        case "80":
                        case "81":
                            {
                                teachIrPressCommandHarmony200.Visibility = Visibility.Visible;

                                break;
                            }
                        //  Link Remote
                        case "999":
                        case "82":
                        case "83":
                            {
                                teachIrPressCommandHarmonyLink.Visibility = Visibility.Visible;

                                break;
                            }

                        //  Minuet Design
                        case "97":
                            {
                                // This shows the same element as the "999", "82" and "83" cases.
                                teachIrPressCommandHarmonyLink.Visibility = Visibility.Visible;
                                break;
                            }
                    }
            }
        }                
    }
}
