/*
 * Checks ActivityComparer.Compare, which returns true when two activities differ. Watch builds an
 * activity from a display role, holding a device and a selected input, and a volume role. The
 * tests vary the name's case, the input, the display device and a missing input, and expect only
 * the role changes to count.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class ActivitySetupTests
    {
        /// <summary>
        /// The display role uses device tv with an input named input, or has no selected input when
        /// input is null. The volume role is always on device 2, so only the display role and the
        /// name differ between two calls.
        /// </summary>
        static Activity Watch(string name, long tv, string input)
        {
            var display = new DisplayActivityRole { DeviceId = new DeviceId { Value = tv }, SelectedInput = input == null ? null : new ActivityInputState { Name = input } };
            return new Activity { Name = name, Roles = new ObservableCollection<AbstractActivityRole> { display, new VolumeActivityRole { DeviceId = new DeviceId { Value = 2L } } } };
        }

        [Fact]
        public void AnActivityWithTheSameRolesDevicesAndInputsIsUnchangedWhateverTheCaseOfItsName()
        {
            Assert.False(ActivityComparer.Compare(Watch("Watch TV", 1L, "HDMI 1"), Watch("watch tv", 1L, "HDMI 1")));
        }

        [Fact]
        public void AnotherInputOrDeviceForARoleIsAChange()
        {
            Assert.True(ActivityComparer.Compare(Watch("Watch TV", 1L, "HDMI 1"), Watch("Watch TV", 1L, "HDMI 2")));
            Assert.True(ActivityComparer.Compare(Watch("Watch TV", 1L, "HDMI 1"), Watch("Watch TV", 3L, "HDMI 1")));
            // A null input leaves SelectedInput null, and that still counts as a change against an
            // activity that has an input.
            Assert.True(ActivityComparer.Compare(Watch("Watch TV", 1L, "HDMI 1"), Watch("Watch TV", 1L, null)));
        }
    }
}
