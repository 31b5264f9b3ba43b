/*
 * Sets up a setup-step view whose look depends on values read from GlobalState once, when it is
 * built, and whose Next and Back clicks go to its SwitchToMobileSetupViewModel. The store image
 * cursors and the two button styles are fixed in the constructor, so later changes to those state
 * values do not reach an existing instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    /// <summary>
    /// This class represents a view which populates actions to install mobile setup.
    /// </summary>
    public partial class SwitchToMobileSetupView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Views.View
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SwitchToMobileSetupView()
        {
            // Required to init variables
            InitializeComponent();

            // Set the cursors for the store links
            if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/harmonyappituneslink")))
            {
                applestoreimage.Cursor = Cursors.Hand;
            }
            else
            {
                applestoreimage.Cursor = Cursors.Arrow; 
            }

            // A hand cursor is set only when the link value is neither null nor empty; otherwise
            // the image gets an arrow, the same rule as the iTunes link above.
            if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/harmonyappandroidlink")))
            {
                googleplayimage.Cursor = System.Windows.Input.Cursors.Hand;
            }
            else
            {
                googleplayimage.Cursor = System.Windows.Input.Cursors.Arrow;
            }


            // Both buttons read the same isGuided flag and take opposite styles. When it is true,
            // Back gets Martini_Button_Style and Next gets the advancing style; when it is false,
            // the two are swapped.
            BackButton.Style = GlobalState.GetValue<bool>("/martiniWeb/isGuided") ?
                    (Style)Application.Current.Resources["Martini_Button_Style"] :
                    (Style)Application.Current.Resources["Martini_Advancing_Button_Style"];

            NextButton.Style = GlobalState.GetValue<bool>("/martiniWeb/isGuided") ?
                  (Style)Application.Current.Resources["Martini_Advancing_Button_Style"] :
                  (Style)Application.Current.Resources["Martini_Button_Style"];
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.SwitchToMobileSetupViewModel)ViewModel).HandleNextButtonClicked();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.SwitchToMobileSetupViewModel)ViewModel).HandleBackButtonClicked();
        }
    }
}
