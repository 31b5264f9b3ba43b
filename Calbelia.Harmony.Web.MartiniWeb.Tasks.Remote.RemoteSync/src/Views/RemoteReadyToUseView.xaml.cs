/*
 * Fills a three-item image carousel whose pictures and captions depend on which remote type the
 * global state reports as active. The constructor loads the XAML first, then reads the device
 * flags once from GlobalState and uses them to pick each item's image file and its title and
 * description from the view's resource strings. Smart Control, Keyboard and Ultimate Hub remotes
 * share one image set, and every other remote uses the other set. Items are added in the order
 * first, second, third.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteReadyToUseView : View
    {
        /// <summary>
        /// Component path into this assembly's Assets/Images folder; each ImageKey is this prefix
        /// plus a file name, for example the prefix followed by "Illustration1.jpg".
        /// </summary>
        private string ImagePathPrefix =
            "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/";

        public RemoteReadyToUseView()
        {
            // Must run before RoomSetUp is used, since that element is created from the XAML.
            InitializeComponent();

            // The flags are read once here, so later changes to GlobalState do not alter a
            // carousel that is already built.
            bool isActiveRemoteHarmonySmartControl =
                GlobalState.IsActiveRemoteHarmonySmartControl();

            bool isActiveRemoteHarmonyKeyboard = GlobalState.IsActiveRemoteHarmonyKeyboard();

            bool isActiveRemoteHarmonyUltimateHub =
                GlobalState.IsActiveRemoteHarmonyUltimateHub();

            var isActiveRemoteHarmonyTouchPlus = GlobalState.IsActiveRemoteHarmonyTouchPlus();
            // Unlike the other flags this one is a property rather than a method call, and it only
            // affects the first item's description.
            var isJuniperUpgradeFlow = GlobalState.IsTouchOrUltimateOneUpgradeFlow;
            var isActiveRemoteHarmonyUltimateOneAndHub =
                GlobalState.IsActiveRemoteHarmonyUltimateOneAndHub();
            var isActiveRemoteHarmonyTouchAndHub = GlobalState.IsActiveRemoteHarmonyTouchAndHub();
            var isActiveRemoteHarmonyUltimateOne = GlobalState.IsActiveRemoteHarmonyUltimateOne();

            // First item: the description tests the upgrade flow and the Touch and Ultimate One
            // flags before the device flags. A Smart Control that is also in the upgrade flow
            // therefore gets the upgrade text but still the sprite image. The title, and the
            // fallback description for remotes matching none of the flags, are both formatted with
            // the product display name.
            RoomSetUp.CarouselItems.Add(
                new ImageInformation
                {
                    ImageKey =
                        (isActiveRemoteHarmonySmartControl || isActiveRemoteHarmonyKeyboard ||
                         isActiveRemoteHarmonyUltimateHub)
                            ? ImagePathPrefix + "Spriteillustration01.jpg"
                            : ImagePathPrefix + "Illustration1.jpg",
                    DescTitle = string.Format(
                        Tasks_Remote_RemoteSync_RemoteReadyToUseView.ImageTitle1,
                        GlobalState.Product.DisplayName),
                    Description = (isJuniperUpgradeFlow || isActiveRemoteHarmonyTouchAndHub ||
                                   isActiveRemoteHarmonyUltimateOne || isActiveRemoteHarmonyUltimateOneAndHub)
                        ? Tasks_Remote_RemoteSync_RemoteReadyToUseView.JuniperUpgradeDescriptionText
                        : isActiveRemoteHarmonySmartControl
                            ? Tasks_Remote_RemoteSync_RemoteReadyToUseView.DescriptionSprite1
                            : isActiveRemoteHarmonyKeyboard
                                ? Tasks_Remote_RemoteSync_RemoteReadyToUseView.DescriptionKeyboard1
                                : isActiveRemoteHarmonyUltimateHub
                                    ? Tasks_Remote_RemoteSync_RemoteReadyToUseView
                                        .DescriptionUltimateHub1
                                    : string.Format(
                                        Tasks_Remote_RemoteSync_RemoteReadyToUseView.Description1,
                                        GlobalState.Product.DisplayName)
                }
            );
            // Second item: Smart Control, Keyboard and Ultimate Hub all end up with
            // DescriptionSprite2, and only other remotes get Description2.
            RoomSetUp.CarouselItems.Add(
                new ImageInformation
                {
                    ImageKey =
                        (isActiveRemoteHarmonySmartControl || isActiveRemoteHarmonyKeyboard ||
                         isActiveRemoteHarmonyUltimateHub)
                            ? ImagePathPrefix + "Spriteillustration02.jpg"
                            : ImagePathPrefix + "Illustration2.jpg",
                    DescTitle = Tasks_Remote_RemoteSync_RemoteReadyToUseView.ImageTitle2,
                    Description = (isActiveRemoteHarmonySmartControl || isActiveRemoteHarmonyKeyboard)
                        ? Tasks_Remote_RemoteSync_RemoteReadyToUseView.DescriptionSprite2
                        : isActiveRemoteHarmonyUltimateHub
                            ? Tasks_Remote_RemoteSync_RemoteReadyToUseView
                                .DescriptionSprite2
                            : Tasks_Remote_RemoteSync_RemoteReadyToUseView.Description2
                }
            );
            // Third item: unlike the second, Ultimate Hub gets its own DescriptionUltimateHub3,
            // while Smart Control and Keyboard share DescriptionSprite3.
            RoomSetUp.CarouselItems.Add(
                new ImageInformation
                {
                    ImageKey =
                        (isActiveRemoteHarmonySmartControl || isActiveRemoteHarmonyKeyboard ||
                         isActiveRemoteHarmonyUltimateHub)
                            ? ImagePathPrefix + "Spriteillustration03.jpg"
                            : ImagePathPrefix + "Illustration3.jpg",
                    DescTitle = Tasks_Remote_RemoteSync_RemoteReadyToUseView.ImageTitle3,
                    Description = (isActiveRemoteHarmonySmartControl || isActiveRemoteHarmonyKeyboard)
                        ? Tasks_Remote_RemoteSync_RemoteReadyToUseView.DescriptionSprite3
                        : isActiveRemoteHarmonyUltimateHub
                            ? Tasks_Remote_RemoteSync_RemoteReadyToUseView
                                .DescriptionUltimateHub3
                            : Tasks_Remote_RemoteSync_RemoteReadyToUseView.Description3
                }
            );
        }
    }
}
