/*
 * Lets the user tick any of four television features and maps the combination to a display device
 * type. HasNoneOption is turned on, and only the channels item is selected by default. The rule
 * chain runs from the hard-disk case, to DVD with VCR, to DVD alone, VCR alone and channels. It
 * ends with a rule that names no criteria and resolves to DeviceType.Display.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a DVHDTelevision, a TelevisionDvdVcr, a TelevisionDvd, a TelevisionVcr,
    /// a TVReceiver, or a Display.
    /// </summary>
    public class DisplayResolver : DeviceTypeResolver
    {
        const string channels = "channels";
        const string dvd = "dvd";
        const string vcr = "vcr";
        const string hdd = "hdd";
        const string none = "none";

        protected override void Initialize()
        {
            DisplayKey = "DisplayDisplayKey";
            HeaderKey = "DisplayHeaderKey";
            // Unlike the yes-or-no resolvers, this one leaves IsMutuallyExclusive unset, so
            // several items can be ticked together.
            HasNoneOption = true;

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
                                    // Only this item sets DefaultSelectedState. The other three
                                    // omit it from their initializers, so they keep the property's
                                    // default value.
                                    DisplayKey = "TVChangesChannel",
                                    DefaultSelectedState = true,
                                    Criterion = channels
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "TVPlaysDVD",
                                    Criterion = dvd
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "TVPlaysVCR",
                                    Criterion = vcr
                                },
                            new ResolverSelectableItem
                                {
                                    DisplayKey = "TVHasHDD",
                                    Criterion = hdd
                                }
                        };
        }

        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            // Combinations are listed before the single criteria they contain. The two-criterion
            // TelevisionDvdVcr rule sits earlier in the chain than the dvd-only and vcr-only
            // rules. The hdd rule heads the chain, ahead of every other case.
            m_HeadResolver
                .ResolveTo(DeviceType.DVHDTelevision)
                .WhenCriteriaMatch(hdd)
                .Next().ResolveTo(DeviceType.TelevisionDvdVcr)
                .WhenCriteriaMatch(dvd, vcr)
                .Next().ResolveTo(DeviceType.TelevisionDvd)
                .WhenCriteriaMatch(dvd)
                .Next().ResolveTo(DeviceType.TelevisionVcr)
                .WhenCriteriaMatch(vcr)
                .Next().ResolveTo(DeviceType.TVReceiver)
                .WhenCriteriaMatch(channels)
                .Next().ResolveTo(DeviceType.Display)
                .WhenCriteriaMatch()
                .Next();
        }
    }
}
