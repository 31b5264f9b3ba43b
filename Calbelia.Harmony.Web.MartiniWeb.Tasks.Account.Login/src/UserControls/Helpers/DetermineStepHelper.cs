/*
 * Returns the localized text for one numbered step of a setup overview, chosen by the product
 * family that a product identifier belongs to. A static table keyed by step number holds one array
 * of resource texts per step. Each position in an array serves one or more product families.
 * DetermineStepText fetches the array for the requested step, resolves the identifier to a family
 * through GlobalState, and returns the entry at the position the switch assigns to that family.
 * Entries stored as empty strings are returned as they are, so a caller gets an empty text where a
 * family has nothing for that step.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.UserControls.Helpers
{
    using System;
    using System.Collections.Generic;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;

    /// <summary>
    /// Class hosting helper methods to generate localized step text
    /// used in the set up overview
    /// </summary>
    public static class DetermineStepHelper
    {
        /// <summary>
        /// Dictionary containing a string array with texts of all devices.
        /// Key = stepNumber, Value = Array of strings per device type.
        /// </summary>
        private static Dictionary<int, string[]> texts = new Dictionary<int, string[]>
            {
                { 1, new[]
                       {
                           Tasks_Account_Login_SetupOverviewUserControl.Step1OliveText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1MonaeText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1HarmonyTouchPlusOrSpriteText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1HarmonyTouchPlusOrSpriteText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1KeyboardText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1KeyboardText
                       }
                       },
                { 2, new[]
                       {
                           Tasks_Account_Login_SetupOverviewUserControl.Step2OliveText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2MonaeText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step1Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2KeyboardText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2TextHarmony350,
                           Tasks_Account_Login_SetupOverviewUserControl.Step2KeyboardText
                       }
                   },
                { 3, new[]
                       {
                           Tasks_Account_Login_SetupOverviewUserControl.Step3OliveText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3MonaeText,
                           string.Empty,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3Ravenswood,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3Text,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3HarmonyTouchText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3HarmonyTouchPlusOrSpriteText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3HarmonyTouchPlusOrSpriteText,
                           string.Empty,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3TextHarmony350,
                           string.Empty
                       }
                       },
                        { 4, new[]
                       {
                           Tasks_Account_Login_SetupOverviewUserControl.Step5OliveText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step4MonaeText,
                           string.Empty,
                           Tasks_Account_Login_SetupOverviewUserControl.Step3Text,
                           string.Empty,
                           Tasks_Account_Login_SetupOverviewUserControl.Step4HarmonyTouchText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step4HarmonyTouchPlusOrSpriteText,
                           Tasks_Account_Login_SetupOverviewUserControl.Step4HarmonyTouchPlusOrSpriteText,
                           string.Empty,
                           Tasks_Account_Login_SetupOverviewUserControl.Step4TextHarmony350,
                           string.Empty
                       }
                       },
                        { 5, new[]
                       {
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            Tasks_Account_Login_SetupOverviewUserControl.Step4Text,
                            string.Empty,
                            Tasks_Account_Login_SetupOverviewUserControl.Step5HarmonyTouchText,
                            Tasks_Account_Login_SetupOverviewUserControl.Step5HarmonyTouchPlusText,
                            Tasks_Account_Login_SetupOverviewUserControl.Step5SpriteText,
                            string.Empty,
                            Tasks_Account_Login_SetupOverviewUserControl.Step4Text,
                            string.Empty
                       }
                       }
                     };

        /// <summary>
        /// Determines the step text.
        /// </summary>
        /// <param name="productIdentifier">The product identifier.</param>
        /// <param name="stepNumber">The step number.</param>
        /// <returns>
        /// The localized step text since the texts vary per product
        /// </returns>
        public static string DetermineStepText(string productIdentifier, int stepNumber)
        {
            string returnValue;
            // The dictionary indexer throws KeyNotFoundException for any step number other than 1
            // to 5, because only those keys exist. No array bounds are checked below, so each
            // array must keep at least ten entries.
            string[] stepTexts = DetermineStepHelper.texts[stepNumber];

            // The identifier is reduced to a family once, and the family alone picks the position.
            // Different identifiers of one family therefore always get the same text.
            switch (GlobalState.ProductIdentifierToProductFamily(productIdentifier))
            {
                // Harmony350 reads position 1. For example, step 3 gives Step3MonaeText, and step
                // 5 gives an empty string.
                case RemoteInfoConstants.ProductFamily.Harmony350:
                    returnValue = stepTexts[1];
                    break;
                // Harmony650 is the only family mapped to position 0. Step 4 gives Step5OliveText
                // and step 5 an empty string.
                case RemoteInfoConstants.ProductFamily.Harmony650:
                    returnValue = stepTexts[0];
                    break;
                // Harmony550 reads position 3, the only position with a non-empty text for all
                // five steps. Tracing it: step 2 gives Step2Text, step 4 gives Step3Text and step
                // 5 gives Step4Text.
                case RemoteInfoConstants.ProductFamily.Harmony550:
                    returnValue = stepTexts[3];
                    break;
                // Both families fall through to position 4, which holds text for steps 1 to 3 and
                // empty strings for steps 4 and 5.
                case RemoteInfoConstants.ProductFamily.Harmony300i:
                case RemoteInfoConstants.ProductFamily.Harmony350i:
                    returnValue = stepTexts[4];
                    break;
                // These three families share position 5, which has HarmonyTouch texts for steps 3
                // to 5.
                case RemoteInfoConstants.ProductFamily.Harmony700:
                case RemoteInfoConstants.ProductFamily.Harmony900:
                case RemoteInfoConstants.ProductFamily.Harmony950:
                    returnValue = stepTexts[5];
                    break;
                // These four families share position 6. Step 2 returns Step1Text here, not a
                // step-2 resource.
                case RemoteInfoConstants.ProductFamily.Harmony665:
                case RemoteInfoConstants.ProductFamily.Harmony525:
                case RemoteInfoConstants.ProductFamily.Harmony360:
                case RemoteInfoConstants.ProductFamily.Harmony900SoftKey:
                    returnValue = stepTexts[6];
                    break;
                // Position 7 matches position 6 for steps 1 to 4 and differs only at step 5:
                // Step5SpriteText here against Step5HarmonyTouchPlusText there.
                case RemoteInfoConstants.ProductFamily.HarmonyOne:
                case RemoteInfoConstants.ProductFamily.Harmony885:
                case RemoteInfoConstants.ProductFamily.Harmony1100:
                case RemoteInfoConstants.ProductFamily.Harmony915E:
                    returnValue = stepTexts[7];
                    break;
                // Ultimate reads position 8, which has keyboard texts for steps 1 and 2 and empty
                // strings for steps 3 to 5.
                case RemoteInfoConstants.ProductFamily.Ultimate:
                    returnValue = stepTexts[8];
                    break;
                // Ultimate2 reads position 9. Step 5 here returns Step4Text, the same entry
                // position 3 holds for that step.
                case RemoteInfoConstants.ProductFamily.Ultimate2:
                    returnValue = stepTexts[9];
                    break;
                // Any family not listed above lands on position 2. For example, step 1 gives
                // Step1Text, step 2 gives Step3Text, and steps 3 to 5 give empty strings.
                default:
                    returnValue = stepTexts[2];
                    break;
            }

            // The table entry is returned without further formatting.
            return returnValue;
        }
    }
}
