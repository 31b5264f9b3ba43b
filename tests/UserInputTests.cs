/*
 * Drives the running host through the Screen helper to check that input typed or pressed by a user
 * reaches the program. Signing in with empty fields must keep the gallery away and show a failure
 * text, while typed credentials must reach the gallery with no recorded errors. F6 over the log
 * popup control must not open the address dialog, but Ctrl+F6 must. Both tests share the "Start"
 * collection, so xUnit does not run them in parallel with the other tests in it.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>What a user does on the screen reaches the program as the plug-in hands it on.</summary>
    [Collection("Start")]
    public class UserInputTests
    {
        [Fact]
        public void TypedSignInReachesTheViewModelAndTheGalleryAnEmptyOneIsRefused()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Click("SignInButton");
                // The empty sign-in is checked before any field is typed: the gallery must not
                // show within the short limit, and the failure text must not be empty.
                Assert.False(screen.Until(() => screen.Shows("RemoteGalleryView"), 3));
                Assert.NotEqual("", screen.Text("LoginFailTextBlock"));
                screen.Type("EmailTextBox", "Pat.Rivers@mail.example");
                screen.Type("PasswordTextBox", "secret");
                screen.Click("SignInButton");
                screen.View("RemoteGalleryView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void CtrlF6OverThePageOpensTheAddressDialogF6AloneNot()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                var popup = screen.Named<Control>("LogViewPopupControl");
                screen.Press(popup, Key.F6);
                // The negative check uses a one-unit limit so that it stays quick. The dialog is
                // then opened with Control held.
                Assert.False(screen.Until(() => screen.Shows("ChangeAddress"), 1));
                screen.Press(popup, Key.F6, ModifierKeys.Control);
                var dialog = screen.View("ChangeAddress");
                // The surrounding spaces are typed on purpose: the assertion below expects them
                // trimmed before the text becomes the page address.
                screen.Type("addressBarText", " http://127.0.0.1:9/ ", dialog);
                screen.Click("btnDone", dialog);
                Assert.Equal("http://127.0.0.1:9/", Host.Page.Address);
            }
        }
    }
}
