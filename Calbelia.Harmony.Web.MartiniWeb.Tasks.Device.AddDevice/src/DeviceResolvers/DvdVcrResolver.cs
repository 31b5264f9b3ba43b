/*
 * Lets the user tick any of five playback features and maps the chosen set to one of eight video
 * device types through an ordered rule chain. The radio item depends on the others: Initialize
 * disables it after ResetToDefaults. OnItemSelectedChanged enables it only while a DVD-playing or
 * tape-playing item is selected, and clears it otherwise. Every item starts unselected, and every
 * rule names at least one criterion.
 */
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a TV, DvdReceiver, DigitalVideoRecorderVcr, CombinationDvdVcr, DigitalVideoCorder,
    /// DVD, VideocassetteRecorder, or LaserDiscPlayer.
    /// </summary>
    public class DvdVcrResolver : DeviceTypeResolver
    {
        /// <summary>
        /// Each public string is one item's criterion and also appears in one or more of the rules
        /// below.
        /// </summary>
        public static readonly string PlaysDvd = "playsDvd";
        public static readonly string RecordsDvd = "recordsDvd";
        public static readonly string PlaysVideo = "playsVideo";
        public static readonly string PlaysRadio = "playsRadio";
        public static readonly string PlaysLaserDisk = "playsLaserDisk";
        /// <summary>
        /// Captured by an assignment expression inside the Items initializer. This gives Initialize
        /// and OnItemSelectedChanged direct access to the radio item without searching Items.
        /// </summary>
        private ResolverSelectableItem m_PlaysRadioItem;

        protected override void Initialize()
        {
            DisplayKey = "DvdVcrDisplayKey";
            HeaderKey = "DvdVcrHeaderKey";
            HasNoneOption = false;

            InitializeItems();
            InitializeCriteria();
            // Runs before the radio item is disabled below. InitializeItems has already assigned
            // m_PlaysRadioItem by this point.
            ResetToDefaults();

            // Radio starts disabled until DVD or Video is selected.
            m_PlaysRadioItem.IsEnabled = false;
        }

        private void InitializeItems()
        {
            Items = new List<ResolverSelectableItem>
                        {
                            new ResolverSelectableItem
                            {
                                DisplayKey = "DVDPlaysDVD",
                                DefaultSelectedState = false,
                                Criterion = PlaysDvd
                            },
                            new ResolverSelectableItem
                            {
                                DisplayKey = "DVDRecordsDVD",
                                DefaultSelectedState = false,
                                Criterion = RecordsDvd
                            },
                            new ResolverSelectableItem
                            {
                                DisplayKey = "DVDPlaysTapes",
                                DefaultSelectedState = false,
                                Criterion = PlaysVideo
                            },
                            (m_PlaysRadioItem = new ResolverSelectableItem
                            {
                                DisplayKey = "DVDPlaysRadio",
                                DefaultSelectedState = false,
                                Criterion = PlaysRadio
                            }),
                            new ResolverSelectableItem
                            {
                                DisplayKey = "DVDPlaysLaser",
                                DefaultSelectedState = false,
                                Criterion = PlaysLaserDisk
                            },
            };
        }

        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            // Rules with more criteria come first: TV needs three, the two-criterion pairs follow,
            // and the single-criterion rules come last. PlaysRadio appears only in the TV and
            // DvdReceiver rules, each time paired with PlaysDvd. This matches radio being tickable
            // only alongside a DVD or tape choice.
            m_HeadResolver
                // Only for TV.
                .ResolveTo(DeviceType.TV)
                .WhenCriteriaMatch(PlaysDvd, PlaysVideo, PlaysRadio)
                .Next()

                // Only for DvdReceiver.
                .ResolveTo(DeviceType.DvdReceiver)
                .WhenCriteriaMatch(PlaysDvd, PlaysRadio)
                .Next()

                // Only for DigitalVideoRecorder with VCR.
                .ResolveTo(DeviceType.DigitalVideoRecorderVcr)
                .WhenCriteriaMatch(RecordsDvd, PlaysVideo)
                .Next()
                
                // Only for CombinationDvdVcr.
                .ResolveTo(DeviceType.CombinationDvdVcr)
                .WhenCriteriaMatch(PlaysDvd, PlaysVideo)
                .Next()
                
                // Only for DigitalVideoRecorder.
                .ResolveTo(DeviceType.DigitalVideoCorder)
                .WhenCriteriaMatch(RecordsDvd)
                .Next()
                
                // Only for Dvd.
                .ResolveTo(DeviceType.DVD)
                .WhenCriteriaMatch(PlaysDvd)
                .Next()
                
                // Only for Vcr.
                .ResolveTo(DeviceType.VideocassetteRecorder)
                .WhenCriteriaMatch(PlaysVideo)
                .Next()
                
                // Only for LaserDiscPlayer.
                .ResolveTo(DeviceType.LaserdiscPlayer)
                .WhenCriteriaMatch(PlaysLaserDisk);
        }

        // Override to disable Radio... only valid when DVD or Video controls are first selected.
        protected override void OnItemSelectedChanged()
        {
            // Base handling runs first; then the radio item's state is updated from the current
            // selections.
            base.OnItemSelectedChanged();
            // Counts the selected items whose criterion is PlaysDvd or PlaysVideo, and any count
            // above zero enables radio. For example, ticking only the laser-disc item gives a
            // count of 0, so radio is disabled and unticked.
            if (Items.LongCount(i => i.IsSelected && (i.Criterion == PlaysDvd || i.Criterion == PlaysVideo)) > 0)
            {
                m_PlaysRadioItem.IsEnabled = true;
            }
            else
            {
                m_PlaysRadioItem.IsEnabled = false;
                // Clearing the tick as well as disabling the item drops a radio choice left over
                // from an earlier DVD or tape selection.
                m_PlaysRadioItem.IsSelected = false;
            }
        }
    }
}
