/*
 * Asks one mutually exclusive yes-or-no question and maps the answer to a device type. The yes
 * item is selected by default and leads to DeviceType.CableSetTopBox; the no item leads to
 * DeviceType.SatelliteReceiver. Initialize sets the display options, fills Items, builds the rule
 * chain, and then calls ResetToDefaults on the finished list.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to CableSetTopBox or to a SatelliteReceiver.
    /// </summary>
    public class CableSatelliteResolver : DeviceTypeResolver
    {
        /// <summary>
        /// These compile-time constants are shared by the items and the rule chain. The same string
        /// on both sides links an answer to its device type.
        /// </summary>
        const string yes = "yes";
        const string no = "no";

        protected override void Initialize()
        {
            DisplayKey = "CableSatelliteDisplayKey";
            HeaderKey = "CableSatelliteHeaderKey";
            IsMutuallyExclusive = true;
            HasNoneOption = false;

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
                                    DisplayKey = "CBLYes",
                                    DefaultSelectedState = true,
                                    Criterion = yes
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "CBLNo",
                                    DefaultSelectedState = false,
                                    Criterion = no
                                },
                        };
        }

        /// <summary>
        /// Builds one rule per answer, joined by Next into a single chain headed by m_HeadResolver.
        /// </summary>
        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.CableSetTopBox)
                .WhenCriteriaMatch(yes)
                .Next()
                .ResolveTo(DeviceType.SatelliteReceiver)
                .WhenCriteriaMatch(no);
        }
    }
}
