/*
 * Asks one mutually exclusive yes-or-no question and maps the answer to a device type. The Yes
 * item is selected by default and leads to DeviceType.GameConsole; the No item leads to
 * DeviceType.GameDevice. Initialize sets the display options, fills Items, builds the two-rule
 * chain, and finally calls ResetToDefaults.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a GameConsole or GameDevice device type.
    /// </summary>
    public class GameConsoleResolver : DeviceTypeResolver
    {
        /// <summary>
        /// These public strings are used both as item criteria and as rule criteria. That shared
        /// value is what pairs each answer with its device type.
        /// </summary>
        public static readonly string Yes = "yes";
        public static readonly string No = "no";

        protected override void Initialize()
        {
            DisplayKey = "GameConsoleDisplayKey";
            HeaderKey = "GameConsoleHeaderKey";
            HasNoneOption = false;
            IsMutuallyExclusive = true;

            InitializeItems();
            InitializeCriteria();
            ResetToDefaults();
        }

        private void InitializeItems()
        {
            Items = new List<ResolverSelectableItem>
                        {
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "GameYes",
                                    DefaultSelectedState = true,
                                    Criterion = Yes
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "GameNo",
                                    DefaultSelectedState = false,
                                    Criterion = No
                                },
        };
        }

        private void InitializeCriteria()
        {
            // Builds one rule per answer, chained with Next from m_HeadResolver, in the same order
            // as the items.
            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.GameConsole)
                .WhenCriteriaMatch(Yes)
                .Next()
                .ResolveTo(DeviceType.GameDevice)
                .WhenCriteriaMatch(No);
        }
    }
}
