/*
 * Code-behind for a dashboard panel where the user picks a device, activity or area of the remote
 * to customize its buttons, and where parts of a remote picture are outlined as the pointer moves
 * over them. The control's ViewModel is read through two typed properties. The constructor,
 * Activate and ChangeButtons_Click choose between them with
 * GlobalState.IsActiveRemoteHarmony800(), and most other handlers call only
 * ButtonsControlViewModel. Clicks either forward to the view model, or store the chosen device in
 * GlobalState and publish a WFMNavigationRequest that opens the mapping task. The Ravenswood
 * drop-down handlers share m_IsRavenswoodKeyboardVisible, so the keyboard's slide-out and slide-in
 * storyboards start only when its position changes.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Media.Animation;

  using Library;
  using Library.Common;
  using Library.Core.Controls;
  using Library.WFM.Core.State;
  using Library.WFM.Silverlight.UserControls;
  using Calbelia.Harmony.Web.Data.Web;
  using MartiniWeb.Common.Utils;
  using MartiniWeb.Common.State;
  using MartiniWeb.Tasks.Dashboard.Main.Resources;
  using MartiniWeb.Tasks.Dashboard.Main.Utils;

  using Messages;

  using Views.DashBoardControls.ViewModels;

  using Tasks.Dashboard.Main.Messages;
  using Tasks.Dashboard.Main.Contracts;
  using System.ComponentModel;

  public partial class ButtonsControl : StatefulUserControl,INotifyPropertyChanged,IDashBoardControl
  {
    /// <summary>
    /// True after slideOut has been started and until slideIn is started;
    /// highlightRavenswoodAnatomy and hideRavenswoodKeyboard test it so neither storyboard restarts
    /// while the keyboard already sits in that position.
    /// </summary>
    private bool m_IsRavenswoodKeyboardVisible = false;
    public ButtonsControl()
    {
      this.InitializeComponent();
      // The activities and devices list is loaded as soon as the control is built, through
      // whichever typed view model matches the active remote.
      if (GlobalState.IsActiveRemoteHarmony800())
      {
        this.RavenswoodButtonsControlViewModel.ReloadActivitiesAndDevicesList();
      }
      else
      {
        this.ButtonsControlViewModel.ReloadActivitiesAndDevicesList();
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// With no handler attached, PropertyChanged is null and nothing is raised.
    /// </summary>
    protected virtual void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Call back function from dash board UI.
    /// </summary>
    /// <param name="interactionState"></param>
    public void Activate(IState interactionState)
    {
      // A null state ends the call, so no device is reselected.
      if (interactionState == null)
      {
        return;
      }

      // ChangeButtonsHarmony300_Click stores the device under this key before navigating, so
      // activating the dashboard again reselects it in the view model; with no device stored, the
      // current selection is left unchanged.
      var device = GlobalState.GetValue<Web.Data.Web.Device>("ButtonCustomizationDevice");

      if (device != null)
      {
        if (GlobalState.IsActiveRemoteHarmony800())
        {
          this.RavenswoodButtonsControlViewModel.SelectDevice(device); 
        }
        else
        {
          this.ButtonsControlViewModel.SelectDevice(device);
        }
      }
    }

    /// <summary>
    /// Call back function from dash board UI.
    /// </summary>
    public void Deactivate()
    {
    }

    /// <summary>
    /// The "as" cast yields null when ViewModel is of another type, which is why several handlers
    /// check this property before using it.
    /// </summary>
    public ButtonsControlViewModel ButtonsControlViewModel
    {
      get
      {
        return ViewModel as ButtonsControlViewModel;
      }
    }


    /// <summary>
    /// Null unless ViewModel is a RavenswoodButtonsControlViewModel; the Ravenswood handlers check
    /// it before calling.
    /// </summary>
    public RavenswoodButtonsControlViewModel RavenswoodButtonsControlViewModel
    {
      get
      {
        return ViewModel as RavenswoodButtonsControlViewModel;
      }
    }
    
    private void ChangeButtonsHarmony300_Click(object sender, RoutedEventArgs e)
    {
      // The mode map prompt is cleared first, so it stays visible only if the check below sets it
      // again.
      this.ButtonsControlViewModel.IsAllDevicesWithMode = false;
      var SelectedItem = (ButtonCustomizationSelectionItem)ButtonsModeSelectorHarmony300.SelectedItem;

      // A selector entry with no object ends the click without navigating.
      if (SelectedItem.ItemObject == null)
      {
        return;
      }

      // Only Device items lead to navigation; an item holding any other object type does nothing
      // further here.
      if (SelectedItem.ItemObject is Web.Data.Web.Device)
      {
        // The button mapping task's views read the device to customize from this key.
        GlobalState.SetValue<Web.Data.Web.Device>("temp/buttoncustomizationselecteditem", SelectedItem.ItemObject as Web.Data.Web.Device);
        // An empty state goes with the navigation request; the device itself is passed through
        // GlobalState.
        StateBase interactionState = new StateBase();

        if(GlobalState.ProductSupportsNewButtonMapping)
        {
          // A device that IsDeviceInvolvedInModeMap rejects does not navigate: the view model
          // shows the ModeMapConfirmationTitle prompt, and ButtonCustomizationDevice keeps its
          // previous value.
          if (!GlobalState.IsDeviceInvolvedInModeMap(SelectedItem.ItemObject as Web.Data.Web.Device))
          {
            this.ButtonsControlViewModel.AllDevicesWithModeText = Tasks_Dashboard_Main_ButtonsControl.ModeMapConfirmationTitle;
            this.ButtonsControlViewModel.IsAllDevicesWithMode = true;
            return;
          }

          // Stored before publishing, so the "newMapButtons" target and a later Activate can both
          // read it.
          GlobalState.SetValue<Web.Data.Web.Device>("ButtonCustomizationDevice", SelectedItem.ItemObject as Web.Data.Web.Device);
          Messenger.Publish(new WFMNavigationRequest("newMapButtons", interactionState));
        }
        else
        {
          // Without new button mapping support there is no mode map check; the device is stored
          // and the request goes to "mapButtons".
          GlobalState.SetValue<Web.Data.Web.Device>("ButtonCustomizationDevice", SelectedItem.ItemObject as Web.Data.Web.Device);
          Messenger.Publish(new WFMNavigationRequest("mapButtons", interactionState));
        }
      }
    }

    /// <summary>
    /// The screen options picked in ScreenOptionsModeSelector: its soft buttons, or the activities' order.
    /// </summary>
    private void ChangeScreenOptions_Click(object sender, RoutedEventArgs e)
    {
      this.ButtonsControlViewModel.HandleSoftButtonCustomization();
    }

    /// <summary>
    /// The device or activity picked for the remote's buttons (Molson, Ravenswood): its hard buttons.
    /// </summary>
    private void ChangeButtons_Click(object sender, RoutedEventArgs e)
    {
      // Sends the click to the view model that matches the active remote, using the same check as
      // the constructor and Activate.
      if (GlobalState.IsActiveRemoteHarmony800())
      {
        this.RavenswoodButtonsControlViewModel.HandleHardButtonCustomizationClick();
      }
      else
      {
        this.ButtonsControlViewModel.HandleHardButtonCustomizationClick();
      }
    }

    /// <summary>
    /// At most one of the LCD and hard-button outlines is shown at a time; Context_MouseLeave hides
    /// both.
    /// </summary>
    private void LCD_Context_MouseMove(object sender, MouseEventArgs e)
    {
      HardButtonsOutline.Visibility = Visibility.Collapsed;
      LCD_Outline.Visibility = Visibility.Visible;
    }

    private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
    {
      // This request carries no state object, unlike the mapping requests.
      Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));
    }

    private void HardButtonsContext_MouseMove(object sender, MouseEventArgs e)
    {
      HardButtonsOutline.Visibility = Visibility.Visible;
      LCD_Outline.Visibility = Visibility.Collapsed;
    }

    private void HCButtonsContext_MouseMove(object sender, MouseEventArgs e)
    {
        // The home-control outline is shown, and hidden again in MouseLeave, only on remotes
        // reporting both D_PAD and CIP_V2_ENABLED; on other remotes these events change nothing.
        if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.D_PAD, false) &&
            GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CIP_V2_ENABLED, false))
        {
            HCButtons_Outline_HCCosmo.Visibility = Visibility.Visible;
        }
    }

    private void HCButtonsContext_MouseLeave(object sender, MouseEventArgs e)
    {
        if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.D_PAD, false) &&
            GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CIP_V2_ENABLED, false))
        {
            HCButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
        }
    }

    private void HCHopsButtonsContext_MouseMove(object sender, MouseEventArgs e)
    {
        // The Hops outline responds only when IsActiveRemoteHarmonyElitePlus() is true.
        if (GlobalState.IsActiveRemoteHarmonyElitePlus())
        {
            HCButtons_Outline_Hops.Visibility = Visibility.Visible;
        }
    }

    private void HCHopsButtonsContext_MouseLeave(object sender, MouseEventArgs e)
    {
        if (GlobalState.IsActiveRemoteHarmonyElitePlus())
        {
            HCButtons_Outline_Hops.Visibility = Visibility.Collapsed;
        }
    }

    private void ActivityButtonsContext_MouseMove(object sender, MouseEventArgs e)
    {
      // A Molson remote passes this test even without D_PAD, so it still gets ActivityRect
      // restyled and one of the activity outlines shown.
      if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.D_PAD) ||
          GlobalState.IsActiveRemoteMolson())
      {
        if (GlobalState.IsActiveRemoteMolson())
        {
          // Cyan stroke 2 wide, rectangle placed at left 33 and top 16 and sized 83 by 35; these
          // values are set on every move and MouseLeave does not reset them.
          this.ActivityRect.Stroke = new SolidColorBrush(Colors.Cyan);
          this.ActivityRect.StrokeThickness = 2.00;
          this.ActivityRect.Margin = new Thickness(33, 16, 0, 0);
          this.ActivityRect.Width = 83;
          this.ActivityRect.Height = 35;
        }
        // CIP_V2_ENABLED picks the HCCosmo pair of outlines over the plain pair, and within each
        // pair showing one outline hides the other.
        if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CIP_V2_ENABLED))
        {
            ActivityButtons_Outline_HCCosmo.Visibility = Visibility.Visible;
            NonActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
        }
        else
        {
            ActivityButtons_Outline.Visibility = Visibility.Visible;
            NonActivityButtons_Outline.Visibility = Visibility.Collapsed;
        }
      }
    }

    private void ActivityButtonsContext_MouseLeave(object sender, MouseEventArgs e)
    {
        // All four outlines are hidden regardless of capability, covering whichever pair the move
        // handler showed.
        ActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
        NonActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;

        ActivityButtons_Outline.Visibility = Visibility.Collapsed;
      NonActivityButtons_Outline.Visibility = Visibility.Collapsed;
    }

    private void NonActivityButtonsContext_MouseMove(object sender, MouseEventArgs e)
    {
        // Unlike ActivityButtonsContext_MouseMove, there is no Molson case, so the non-activity
        // outline responds only on D_PAD remotes.
        if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.D_PAD))
        {
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CIP_V2_ENABLED))
            {
                NonActivityButtons_Outline_HCCosmo.Visibility = Visibility.Visible;
                ActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
            }
            else
            {
                NonActivityButtons_Outline.Visibility = Visibility.Visible;
                ActivityButtons_Outline.Visibility = Visibility.Collapsed;
            } 
        }
    }

    private void Context_MouseLeave(object sender, MouseEventArgs e)
    {
        HardButtonsOutline.Visibility = Visibility.Collapsed;
        LCD_Outline.Visibility = Visibility.Collapsed;
    }

    private void HelpLink_Click(object sender, RoutedEventArgs e)
    {
      Web.MartiniWeb.Common.Utils.LinkLauncher.LaunchContactUsPage(true);
    }

    private void HandleActivitiesMapping(object sender, RoutedEventArgs e)
    {
      this.ButtonsControlViewModel.HandleActivitiesMapping();

      // On D_PAD remotes, every outline the hover handlers may have shown is hidden once the view
      // model has handled the mapping.
      if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.D_PAD))
      {
        NonActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
        ActivityButtons_Outline_HCCosmo.Visibility = Visibility.Collapsed;
        NonActivityButtons_Outline.Visibility = Visibility.Collapsed;
        ActivityButtons_Outline.Visibility = Visibility.Collapsed;
      }
    }
    private void HandleCustomizeYellowButtonMapping(object sender, RoutedEventArgs e)
    {
      this.ButtonsControlViewModel.HandleYellowButtonMapping();
    }

    private void DeviceAssignmentButton_Click(object sender, RoutedEventArgs e)
    {
      // The null check skips the click when ViewModel is the Ravenswood type.
      if (this.ButtonsControlViewModel != null)
      {
        this.ButtonsControlViewModel.HandleDeviceAssignmentClick();
      }
    } 
    
    private void VolumeButtonAssignmentButton_Click(object sender, RoutedEventArgs e)
    {
      if (this.ButtonsControlViewModel != null)
      {
        this.ButtonsControlViewModel.HandleVolumeButtonAssignmentClick();
      }
    }

    /// <summary>
    /// The home control buttons' mapping; a Harmony 800's view model (Ravenswood) has none, so its
    /// click does nothing, as the mode map buttons' below.
    /// </summary>
    private void HCButtonMapping_Click(object sender, RoutedEventArgs e)
    {
      if (this.ButtonsControlViewModel != null)
      {
        this.ButtonsControlViewModel.HandleHCButtonMapping();
      }
    }

    private void ModeMapCancelButton_Click(object sender, RoutedEventArgs e)
    {
      // Cancel on the mode map prompt that ChangeButtonsHarmony300_Click shows by setting
      // IsAllDevicesWithMode.
      this.ButtonsControlViewModel.HandleCancelClick();
    }

    private void NoPairingLink_Click(object sender, RoutedEventArgs e)
    {
      if (this.ButtonsControlViewModel != null)
      {
        this.ButtonsControlViewModel.OnNoPairingLinkClicked(sender, e);
      }
    }

    /// <summary>
    /// A home automation device picked for the remote's buttons raises its alert (not on a Harmony 800, whose
    /// selectors are the Ravenswood ones).
    /// </summary>
    private void ButtonsModeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.ButtonsControlViewModel != null)
      {
        this.ButtonsControlViewModel.SelectedButtonChangeItem_SelectionChanged(sender, e);
      }
    }

    private void HueAlertOkButton_Click(object sender, RoutedEventArgs e)
    {
      this.ButtonsControlViewModel.CloseHueAlertPopUp();
    }

    private void ButtonForOk_Click(object sender, RoutedEventArgs e)
    {
      this.ButtonsControlViewModel.CloseYellowButtonCustomizePopup();
    }

    private void SelectButtonsModePromptRavenswood_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.RavenswoodButtonsControlViewModel != null)
      {
        // Only the Ravenswood view model handles the mode change; otherwise the selection change
        // is ignored.
        this.RavenswoodButtonsControlViewModel.SelectButtonsMode_SelectionChanged(sender, e);
      }
    }

    private void ListBoxItem_MouseEnter(object sender, MouseEventArgs e)
    {
      // Hovering an entry previews its area on the remote picture, but only while
      // Ravenswood_ScreenOptionsModeSelector's drop-down is open, so hovering a closed list
      // changes nothing.
      FrameworkElement frameworkElement = sender as FrameworkElement;

      if (frameworkElement.DataContext != null && Ravenswood_ScreenOptionsModeSelector.IsDropDownOpen == true)
      {
        // The caption is matched against the resource texts in highlightRavenswoodAnatomy.
        highlightRavenswoodAnatomy((frameworkElement.DataContext as ButtonCustomizationSelectionItem).Caption);
      }
    }

    private void Ravenswood_ScreenOptionsModeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ComboBox comboBox = sender as ComboBox;
      // on a Harmony 800, the area picked (screen options, front buttons, slide-out keyboard) gives the buttons' list
      // its items
      if (this.RavenswoodButtonsControlViewModel != null)
      {
        this.RavenswoodButtonsControlViewModel.SelectScreenOptionsMode_SelectionChanged(sender, e);
      }

      // A cleared selection passes null, which reaches the final branch there and hides both
      // outlines and the keyboard.
      if (comboBox.SelectedItem != null)
      {
        highlightRavenswoodAnatomy((comboBox.SelectedItem as ButtonCustomizationSelectionItem).Caption);
      }
      else
      {
        highlightRavenswoodAnatomy(null);
      }
    }

    /// <summary>
    /// Maps a caption to what the picture shows: FrontButtonsText outlines the hard buttons,
    /// SlideOutKeyBoardText hides both outlines and slides the keyboard out, ScreenOptionsText
    /// outlines the LCD, and any other caption, null included, hides all of them. Every branch
    /// except the keyboard one slides the keyboard back in through hideRavenswoodKeyboard.
    /// </summary>
    private void highlightRavenswoodAnatomy(string caption)
    {
      if (caption == Tasks_Dashboard_Main_ButtonsControl.FrontButtonsText)
      {
        HardButtonsOutline.Visibility = Visibility.Visible;
        LCD_Outline.Visibility = Visibility.Collapsed;
        hideRavenswoodKeyboard();
      }
      else if (caption == Tasks_Dashboard_Main_ButtonsControl.SlideOutKeyBoardText)
      {
        HardButtonsOutline.Visibility = Visibility.Collapsed;
        LCD_Outline.Visibility = Visibility.Collapsed;

        // Hovering the keyboard entry again while it is already out does not restart slideOut.
        if (m_IsRavenswoodKeyboardVisible == false)
        {
          m_IsRavenswoodKeyboardVisible = true;

          // The slideOut and slideIn storyboards are looked up by key in the RavenswoodKeyboard
          // element's resources.
          Storyboard storyboard = this.RavenswoodKeyboard.Resources["slideOut"] as Storyboard;
          storyboard.Begin();
        }
      }
      else if (caption == Tasks_Dashboard_Main_ButtonsControl.ScreenOptionsText)
      {
        HardButtonsOutline.Visibility = Visibility.Collapsed;
        LCD_Outline.Visibility = Visibility.Visible;
        hideRavenswoodKeyboard();
      }
      else
      {
        HardButtonsOutline.Visibility = Visibility.Collapsed;
        LCD_Outline.Visibility = Visibility.Collapsed;
        hideRavenswoodKeyboard();
      }
    }

    /// <summary>
    /// Leaving an entry while the drop-down is open undoes only that entry's preview; for example,
    /// leaving the FrontButtonsText entry hides the hard-button outline and leaves the LCD outline
    /// as it was.
    /// </summary>
    private void ListBoxItem_MouseLeave(object sender, MouseEventArgs e)
    {
      FrameworkElement frameworkElement = sender as FrameworkElement;

      // Uses the same open drop-down condition as ListBoxItem_MouseEnter, so enter and leave act
      // on the same hovers.
      if (frameworkElement.DataContext == null ||
        Ravenswood_ScreenOptionsModeSelector.IsDropDownOpen == false)
      {
        return;
      }

      // Captions matching none of the three texts fall through with nothing changed.
      string caption = (frameworkElement.DataContext as ButtonCustomizationSelectionItem).Caption;

      if (caption == Tasks_Dashboard_Main_ButtonsControl.FrontButtonsText)
      {
        HardButtonsOutline.Visibility = Visibility.Collapsed;
      }
      else if (caption == Tasks_Dashboard_Main_ButtonsControl.SlideOutKeyBoardText)
      {
        hideRavenswoodKeyboard();
      }
      else if (caption == Tasks_Dashboard_Main_ButtonsControl.ScreenOptionsText)
      {
        LCD_Outline.Visibility = Visibility.Collapsed;
      }
    }

    private void hideRavenswoodKeyboard()
    {
      // Runs only after a slideOut; the flag is cleared before slideIn starts, so a second call
      // does nothing.
      if (m_IsRavenswoodKeyboardVisible == true)
      {
        m_IsRavenswoodKeyboardVisible = false;

        Storyboard storyboard = this.RavenswoodKeyboard.Resources["slideIn"] as Storyboard;
        storyboard.Begin();
      }
    }
  }
}
