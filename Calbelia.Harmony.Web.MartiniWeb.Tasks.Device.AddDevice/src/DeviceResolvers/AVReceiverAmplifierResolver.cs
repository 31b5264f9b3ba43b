/*
 * Asks one mutually exclusive yes-or-no question and maps the answer to a device type. The Yes
 * item is selected by default and leads to DeviceType.AVReceiverAmplifier; the No item leads to
 * DeviceType.Amplifier. Initialize sets the display options, builds Items, builds the rule chain
 * from the same two strings, and calls ResetToDefaults last, once Items has been assigned.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to an AVReceiverAmplifier or to an Amplifier.
    /// </summary>
    public class AVReceiverAmplifierResolver : DeviceTypeResolver
    {
        /// <summary>
        /// These strings serve both as the item criteria and as the rule criteria. Each answer and
        /// its device type are therefore tied to one shared value.
        /// </summary>
        public static readonly string Yes = "yes";
        public static readonly string No = "no";

        protected override void Initialize()
        {
            IsMutuallyExclusive = true;
            DisplayKey = "AVReceiverAmplifierDisplayKey";
            HeaderKey = "AVReceiverAmplifierHeaderKey";
            HasNoneOption = false;

            // Items must exist before ResetToDefaults runs, which is why that call comes after
            // both builders.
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
                                    DisplayKey = "AVRYes",
                                    DefaultSelectedState = true,
                                    Criterion = Yes
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "AVRNo",
                                    DefaultSelectedState = false,
                                    Criterion = No
                                },
                        };
        }

        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.AVReceiverAmplifier)
                .WhenCriteriaMatch(Yes)
                .Next()
                .ResolveTo(DeviceType.Amplifier)
                .WhenCriteriaMatch(No);
        }
    }
}
