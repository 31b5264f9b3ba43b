using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The sign-in task's popups (024) opened and closed on the screen from the start.</summary>
    [Collection("Start")]
    public class SignInPopupScreenTests
    {
        [Fact]
        public void AHubPluggedInOnTheForgottenPasswordWithNoAccountsEmailTellsSoAndOkLeadsBackToTheSignIn()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Click("ForgotPasswordLink");
                var forgot = screen.View("ForgotPasswordView");
                var popup = screen.Named<FrameworkElement>("ConnectRemotePopupControl", forgot);
                Assert.Equal(Visibility.Collapsed, popup.Visibility);

                // a hub not yet set up (no account's e-mail on it) plugged in through the mock desktop service's own panel
                Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get<Data.MockDesktopServices.Service.MockDesktopServiceClient>()
                    .SetRemoteSkin(Data.MockDesktopServices.Service.MockHub.Skin);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Visible), "no popup; errors: " + string.Join("\n", screen.Errors));
                Assert.Equal("EmailConfigurationNotFound", screen.Text("PopupMessageTextBlock", forgot));

                screen.Click("InfoPopupOkButton", forgot);
                Assert.True(screen.Until(() => screen.Shows("LoginView") && !screen.Shows("ForgotPasswordView")), "not back on the sign-in");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
