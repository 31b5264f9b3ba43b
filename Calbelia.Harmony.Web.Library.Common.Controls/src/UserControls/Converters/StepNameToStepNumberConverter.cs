/*
 * Turns a TaskNames value into the localized step label shown in a setup flow, working as a
 * one-way binding converter. It reads the current product, account and flow flags from GlobalState
 * and derives a set of product-family flags from one product identifier. A switch then picks a
 * step number and text for the task, and later checks in each case override earlier ones. In a
 * replacement or non-guided flow only the text comes back. Otherwise a total step count is worked
 * out for the product, and the number, total and text are formatted together through the StepText
 * resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Library.Common.Utils;
using UIUtils = Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Converters
{
    public class StepNameToStepNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a TaskNames, null included, makes the method throw a plain
            // Exception; TaskNames.None yields null, so the bound element gets no label.
            if (!(value is TaskNames))
            {
                throw new Exception("Value is not of type TaskNames");
            }
            if ((TaskNames)value == TaskNames.None)
            {
                return null;
            }

            int stepNumber;
            var stepTextParameter = string.Empty;
            var localtask = (TaskNames)value;
            var recommendedProdIdentifier = string.Empty;
            // The identifier stays empty when there is no product or its identifier is empty, so
            // every family lookup below then runs on an empty string; when a product is present, a
            // recommended identifier in GlobalState takes precedence over the product's own.
            if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                recommendedProdIdentifier = GlobalState.RecommendedProductIdentifier ?? GlobalState.Product.ProductIdentifier;
            }

            var isTouch = GlobalState.IsActiveRemoteHarmonyTouch();
            var isIH2Lite = GlobalState.IsActiveRemoteHarmony350();// 350 is IH2Lite
            var hasQwertyKeyboard = UIUtils.ProductUtils.HasQwertyKeyboard(GlobalState.Product);
            // isH650 holds either by account type or by product family, so an account of that type
            // is handled as H650 whatever product is connected.
            var isH650 = GlobalState.Account.AccountTypeId == 1 ||  // CLASSIC MODE
                           GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier) == RemoteInfoConstants.ProductFamily.H650;
            // This line and the hasActivities line treat a missing product as having no
            // capability.
            var is866Product = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.Direct2Direct);
            var isDigitalRemote = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.SnappleSync);
            // isReplacement is true in the replacement flow and in every non-guided flow; when it
            // is true the method returns the bare step text with no number. The SyncRemote case
            // can also force it on.
            var isReplacement = GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow") || !(GlobalState.GetValue<bool>("/martiniWeb/isGuided"));
            var hasActivities = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.ActivityManager) && GlobalState.Account.Activities.Count > 0;
            bool isH659Family = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H659);

            bool isH1000Family = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier) == RemoteInfoConstants.ProductFamily.H1500;
            bool isH850Family = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier) == RemoteInfoConstants.ProductFamily.H850;
            // isH900Family is also true for the H1500 family through isH1000Family, so every H900
            // check below covers those products as well.
            bool isH900Family = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier) == RemoteInfoConstants.ProductFamily.H900 || isH1000Family;
            bool isH48xFamily = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H48x);


            // A touch remote outside the extender and ultimate configurations; this flag and
            // isH650 share the four-step layout in SyncRemote and in the total below.
            bool isHarmonyWithoutActivityFamily = isTouch && !GlobalState.IsHarmonyExtenderConfiguration && !GlobalState.IsHarmonyUltimateConfiguration;
            bool isH52x = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H52x);
            bool isH46x = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H46x);
            bool isH29x = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H29x);
            bool isH8xx = GlobalState.ProductIdentifierToProductFamily(recommendedProdIdentifier).Equals(RemoteInfoConstants.ProductFamily.H8x);

            // Each case first sets a default number and text, then runs its checks top to bottom,
            // so where several checks match, the last one assigned wins.
            switch (localtask)
            {
                case TaskNames.NameHub:
                    {
                        stepNumber = 1;
                        // Other products get no text here, so the label carries an empty string
                        // for this step.
                        if (is866Product || GlobalState.IsHarmonyTouchPlus())
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.NameSpriteHub;
                        }
                        break;
                    }
                case TaskNames.SetupWifi:
                    {
                        stepNumber = 1;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.SetupYourWiFiConnection;
                        break;
                    }
                case TaskNames.AddDevices:
                    {
                        stepNumber = 1;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddYourDevices;
                        // AddDevices and EnterBrands share this rule: step 1 by default, step 2
                        // for the listed families.
                        if (isDigitalRemote || isH900Family || isH650 || isH48xFamily || isH46x || isH659Family || isH29x || isH8xx)
                        {
                            stepNumber = 2;
                        }
                        break;
                    }
                case TaskNames.EnterBrands:
                    {
                        stepNumber = 1;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddYourDevices;
                        if (isDigitalRemote || isH900Family || isH650 || isH48xFamily || isH46x || isH659Family || isH29x || isH8xx)
                        {
                            stepNumber = 2;
                        }
                        break;
                    }

                case TaskNames.ConfirmBrand:
                    {
                        stepNumber = 2;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.DeviceMappingText;
                        break;
                    }
                case TaskNames.AddActivities:
                    {
                        stepNumber = 2;
                        if (is866Product)
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddActivityTextForPimento;
                        }
                        else
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddYourActivities;
                        }
                        // Order matters: an IH2Lite remote moves to step 3 with the Watch TV text,
                        // but a QWERTY keyboard or the H48x family then forces step 4. Example: an
                        // H48x product matches the first check (3) and the last (4), ending at 4.
                        if (isDigitalRemote || hasQwertyKeyboard || isH900Family || isH650 || isH48xFamily || isH46x || isH8xx)
                        {
                            stepNumber = 3;
                        }
                        if (isIH2Lite)
                        {
                            stepNumber = 3;
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.ConfigureWatchTV;
                        }
                        if (hasQwertyKeyboard || isH48xFamily)
                        {
                            stepNumber = 4;
                        }
                        break;
                    }
                case TaskNames.SyncRemote:
                    {
                        stepNumber = 3;
                        if (isDigitalRemote)
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.SyncYourAccountToYourHarmonyLinkAndSnapple;
                            // For a product with both capabilities the text switches to the link
                            // instructions and isReplacement is forced on, so the result is that
                            // text alone with no step number.
                            if (is866Product)
                            {
                                stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.HarmonyLinkInstructions;
                                isReplacement = true;
                            }
                        }
                        else
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.SyncYourRemote;
                        }

                        // A missing product counts as lacking DeviceManager, giving step 2; the
                        // checks below can still raise it.
                        if (GlobalState.Product == null || !GlobalState.Product.HasCapability(SupportedCapability.DeviceManager))
                        {
                            stepNumber = 2;
                        }
                        // Touch remotes without the activity family and H650 land on step 4, the
                        // other listed families on 5. The 350 and H48x branches are reached only
                        // when none of the listed flags holds, so an H48x product that is also
                        // flagged digital gets 5, not 6.
                        if (isDigitalRemote || hasQwertyKeyboard || isHarmonyWithoutActivityFamily || isH900Family || isH650 || isH46x || isH8xx)
                        {
                            if (isHarmonyWithoutActivityFamily || isH650)
                            {
                                stepNumber = 4;
                            }
                            else
                            {
                                stepNumber = 5;
                                if (hasActivities)
                                {
                                    stepNumber = 5;
                                }
                            }
                        }
                        else if (GlobalState.IsActiveRemoteHarmony350())
                        {
                            stepNumber = 5;
                        }
                        else if (isH48xFamily)
                        {
                            stepNumber = 6;
                        }
                        break;
                    }
                case TaskNames.SetupKeyboardTouchpad:
                    {
                        stepNumber = 3;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.SetupKeyboardAndTouchpad;
                        break;
                    }
                case TaskNames.SmartControl:
                    {
                        stepNumber = 4;
                        if (isH850Family)
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.CustomizeActivityButtons;
                        }
                        else
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AssignActivitiesToButtons;
                        }
                        if (isDigitalRemote || hasQwertyKeyboard)
                        {
                            stepNumber = 5;
                        }
                        // Later checks override earlier ones: isH1000Family or isH29x give 3, H48x
                        // gives 4, and H850 comes last with 2, so an H850 product with a QWERTY
                        // keyboard still ends at step 2.
                        if (isH1000Family || isH29x)
                        {
                            stepNumber = 3;
                        }
                        if (isH48xFamily)
                        {
                            stepNumber = 4;
                        }
                        if (isH850Family)
                        {
                            stepNumber = 2;
                        }
                        break;
                    }
                case TaskNames.AddFavorites:
                    {
                        stepNumber = 3;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddYourFavoriteChannel;
                        // The H48x branch is reached only when none of the listed families
                        // matches; DFBAddFavorites repeats this same rule.
                        if (isH900Family || isH659Family || isH29x || isH52x || isH46x || isH8xx)
                        {
                            stepNumber = 4;
                        }
                        else if (isH48xFamily)
                        {
                            stepNumber = 5;
                        }
                        break;
                    }
                case TaskNames.DFBAddFavorites:
                    {
                        stepNumber = 3;
                        stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.AddYourFavoriteChannel;
                        if (isH900Family || isH659Family || isH29x || isH52x || isH46x || isH8xx)
                        {
                            stepNumber = 4;
                        }
                        else if (isH48xFamily)
                        {
                            stepNumber = 5;
                        }
                        break;
                    }
                case TaskNames.TVSeriesProvider:
                    {
                        stepNumber = 2;
                        // Only H48x products get text here; others keep an empty string.
                        if (isH48xFamily)
                        {
                            stepTextParameter = Library_UserControls_CommonControls_StepNumberToStepStringConverter.SwitchToMobileSetup;
                        }
                        break;
                    }
                default:
                    {
                        // Unknown tasks get step -1, which is still formatted into the label
                        // unless the flow is a replacement.
                        stepNumber = -1;
                        break;
                    }
            }
            if (isReplacement)
                    return stepTextParameter;
            // Total steps start at 2 and each matching check overwrites the value, with H48x last.
            // Example: an H650 product with DeviceManager and none of the other flags goes from 2
            // to 3, then to 4, and skips the five-step check because isDigitalRemote is excluded
            // for H650, ending at 4.
            var nSteps = 2;
            // Without a product the total stays 2 whatever the task.
            if (GlobalState.Product != null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DeviceManager))
                {
                    nSteps = 3;
                }
                if (isHarmonyWithoutActivityFamily || isH650)
                {
                    nSteps = 4;
                }
                if ((isDigitalRemote && !isH650) || hasQwertyKeyboard || isH900Family || isIH2Lite || isH46x || isH8xx)
                {
                    nSteps = 5;
                }
                if (isH48xFamily)
                {
                    nSteps = 2;
                }
            }
            // StepTextFormat passes number, total and text to string.Format with the StepText
            // resource as the pattern and the resource culture; for example step 4, total 4 and
            // the SyncYourRemote text become arguments 0, 1 and 2.
            return Library_UserControls_CommonControls_StepNumberToStepStringConverter.StepTextFormat(stepNumber, nSteps, stepTextParameter);
        }
        /// <summary>
        /// Binding back from a label to a task is not supported; this always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
