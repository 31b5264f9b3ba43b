/*
 * Lets the user tick any of six audio features, with a none option, and maps the combination to a
 * music device type. The ordered rule chain ends in a rule with no criteria for
 * DeviceType.AudioPlayer. The more-than-ten-CDs item depends on the CD item: Initialize disables
 * it after ResetToDefaults. OnItemSelectedChanged enables it only while the CD item is selected,
 * and clears it otherwise. Every item starts unselected.
 */
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a AudioAmplifierTapePlayer, ChangerCarouselJukebox, Cd, 
    /// RadioPlayer, CassetteTapePlayer, MiniDiskPlayer, AudioDigitalAudioTape or AudioPlayer.
    /// </summary>
    public class MusicPlayerResolver : DeviceTypeResolver
    {
        public static readonly string PlaysCds = "playsCds";
        public static readonly string HoldsMoreThan10Cds = "holdsMoreThan10Cds";
        public static readonly string PlaysRadio = "playsRadio";
        public static readonly string PlaysAudioCassettes = "playsAudioCassettes";
        public static readonly string PlaysMiniDisks = "playsminiDisks";
        public static readonly string PlaysDigititalAudioTapes = "playsDigititalAudioTapes";
        /// <summary>
        /// None has no item in Items; the none choice is switched on through HasNoneOption in
        /// Initialize.
        /// </summary>
        public static readonly string None = "none";

        /// <summary>
        /// Protected, unlike DvdVcrResolver's private radio field. It is assigned inside the Items
        /// initializer, so Initialize and the selection handler reach it without searching Items.
        /// </summary>
        protected ResolverSelectableItem m_HoldsMoreThan10CdsItem;

        protected override void Initialize()
        {
            DisplayKey = "MusicPlayerDisplayKey";
            HeaderKey = "MusicPlayerHeaderKey";
            HasNoneOption = true;

            InitializeItems();
            InitializeCriteria();
            ResetToDefaults();

            // Override ResetToDefaults() so the "Holds more than 10 CDs" checkbox starts disabled.
            m_HoldsMoreThan10CdsItem.IsEnabled = false;
        }

        private void InitializeItems()
        {
            Items = new List<ResolverSelectableItem>
            {
                new ResolverSelectableItem
                {
                    DisplayKey = "MusicPlaysCD",
                    DefaultSelectedState = false,
                    Criterion = PlaysCds
                },
                (m_HoldsMoreThan10CdsItem = new ResolverSelectableItem
                {
                    DisplayKey = "MusicHoldsCDs",
                    DefaultSelectedState = false,
                    Criterion = HoldsMoreThan10Cds
                }),
                new ResolverSelectableItem
                {
                    DisplayKey = "MusicPlaysRadio",
                    DefaultSelectedState = false,
                    Criterion = PlaysRadio
                },
                new ResolverSelectableItem
                {
                    DisplayKey = "MusicPlaysCassette",
                    DefaultSelectedState = false,
                    Criterion = PlaysAudioCassettes
                },
                new ResolverSelectableItem
                {
                    DisplayKey = "MusicPlaysMini",
                    DefaultSelectedState = false,
                    Criterion = PlaysMiniDisks
                },
                new ResolverSelectableItem()
                {
                    DisplayKey = "MusicPlaysDigital",
                    DefaultSelectedState = false,
                    Criterion = PlaysDigititalAudioTapes
                },
            };
        }

        private void InitializeCriteria()
        {
            m_HeadResolver = new StringResolver<DeviceType>();
            // Two rules resolve to DeviceType.AudioAmplifierTapePlayer: one for CDs with radio and
            // one for CDs with cassettes. All three CD pairings come before the plain Cd rule.
            // HoldsMoreThan10Cds appears only paired with PlaysCds, which matches that item being
            // usable only while CDs are ticked.
            m_HeadResolver
                .ResolveTo(DeviceType.AudioAmplifierTapePlayer)
                .WhenCriteriaMatch(PlaysCds, PlaysRadio)
                .Next()
                .ResolveTo(DeviceType.AudioAmplifierTapePlayer)
                .WhenCriteriaMatch(PlaysCds, PlaysAudioCassettes)
                .Next()
                .ResolveTo(DeviceType.ChangerCarouselJukebox)
                .WhenCriteriaMatch(PlaysCds, HoldsMoreThan10Cds)
                .Next()
                .ResolveTo(DeviceType.Cd)
                .WhenCriteriaMatch(PlaysCds)
                .Next()
                .ResolveTo(DeviceType.RadioPlayer)
                .WhenCriteriaMatch(PlaysRadio)
                .Next()
                .ResolveTo(DeviceType.CassetteTapePlayer)
                .WhenCriteriaMatch(PlaysAudioCassettes)
                .Next()
                .ResolveTo(DeviceType.MiniDiskPlayer)
                .WhenCriteriaMatch(PlaysMiniDisks)
                .Next()
                .ResolveTo(DeviceType.AudioDigitalAudioTape)
                .WhenCriteriaMatch(PlaysDigititalAudioTapes)
                .Next()
                .ResolveTo(DeviceType.AudioPlayer)
                .WhenCriteriaMatch();
        }

        // Override to disable HoldsMoreThan10Cds... only valid when CD is first selected.
        protected override void OnItemSelectedChanged()
        {
            // Base handling runs first; then the CD-dependent item is updated.
            base.OnItemSelectedChanged();
            // Any selected item whose criterion is PlaysCds enables the dependent item. With CDs
            // unticked, the count is 0 and the else branch runs.
            if (Items.LongCount(i => i.IsSelected && i.Criterion == PlaysCds) > 0)
            {
                m_HoldsMoreThan10CdsItem.IsEnabled = true;
            }
            else
            {
                m_HoldsMoreThan10CdsItem.IsEnabled = false;
                // Clearing the tick as well as disabling the item drops a more-than-ten-CDs choice
                // left from before CDs were unticked. The jukebox pairing then no longer has
                // HoldsMoreThan10Cds selected.
                m_HoldsMoreThan10CdsItem.IsSelected = false;
            }
        }
    }
}
