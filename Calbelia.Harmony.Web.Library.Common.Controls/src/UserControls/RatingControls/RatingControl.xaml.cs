/*
 * Code-behind for a five-star rating list and its comment box. It keeps each list item's visual
 * state in line with the list's selected index. Hovering a star highlights the stars below it. The
 * two buttons hide the comment box and hand saving to the RatingControlViewModel, which the
 * inherited ViewModel property is cast to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls
{
  public partial class RatingControl : StatefulUserControl
  {
    public RatingControl()
    {
      this.InitializeComponent();

      // LayoutUpdated runs after every layout pass, so the Rated and UnRated states are applied
      // again once item containers exist, not only when the selection changes.
      LayoutUpdated += new EventHandler(RatingControl_LayoutUpdated);
    }

    void RatingControl_LayoutUpdated(object sender, EventArgs e)
    {
      // Null event args are passed because the handler reads only the list's own state.
      RatingControlList_SelectionChanged(this, null);
    }


    private void RatingControlList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // With no selection SelectedIndex is -1, so the test below never holds and every item gets
      // UnRated.
      int selectedIndex = RatingControlList.SelectedIndex;

      for (int i = 0; i < RatingControlList.Items.Count; i++)
      {
        // ContainerFromIndex returns null for items whose container is not generated yet; those
        // are skipped here and handled on a later layout pass.
        ListBoxItem item = (ListBoxItem)RatingControlList.ItemContainerGenerator.ContainerFromIndex(i);
        if (item != null)
        {
          // Example: with selectedIndex 2, items 0, 1 and 2 become Rated and items 3 and 4 become
          // UnRated, without transition animation.
          if (i <= selectedIndex)
          {
            VisualStateManager.GoToState(item, "Rated", false);
          }
          else
          {
            VisualStateManager.GoToState(item, "UnRated", false);
          }
        }
      }
    }

    /// <summary>
    /// Cancel still saves the rating, only without the category and comment picked in the box,
    /// because the comment box appeared before any save for low ratings.
    /// </summary>
    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
      (ViewModel as RatingControlViewModel).CommentBoxVisibility = false;
      (ViewModel as RatingControlViewModel).SelectedCategory = null;
      (ViewModel as RatingControlViewModel).Comment = string.Empty;
      (ViewModel as RatingControlViewModel).SaveRatings();
    }

    /// <summary>
    /// Unlike Cancel, this keeps the chosen category and comment, so SaveRatings sends them with
    /// the rating.
    /// </summary>
    private void SendNow_Click(object sender, RoutedEventArgs e)
    {
      (ViewModel as RatingControlViewModel).CommentBoxVisibility = false;
      (ViewModel as RatingControlViewModel).SaveRatings();
    }


    /*Hover to show*/

    private void Star2_MouseEnter(object sender, MouseEventArgs e)
    {
      // Each enter handler sets only the stars below the hovered one, with animated transitions;
      // no Star1 handler appears here.
      VisualStateManager.GoToState(Star1, "MouseOver", true);
    }

    private void Star3_MouseEnter(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "MouseOver", true);
      VisualStateManager.GoToState(Star2, "MouseOver", true);
    }

    private void Star4_MouseEnter(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "MouseOver", true);
      VisualStateManager.GoToState(Star2, "MouseOver", true);
      VisualStateManager.GoToState(Star3, "MouseOver", true);
    }

    private void Star5_MouseEnter(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "MouseOver", true);
      VisualStateManager.GoToState(Star2, "MouseOver", true);
      VisualStateManager.GoToState(Star3, "MouseOver", true);
      VisualStateManager.GoToState(Star4, "MouseOver", true);
    }

    /// <summary>
    /// Each leave handler puts the same lower stars back to Normal, without animation.
    /// </summary>
    private void Star2_MouseLeave(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "Normal", false);
    }

    private void Star3_MouseLeave(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "Normal", false);
      VisualStateManager.GoToState(Star2, "Normal", false);
    }

    private void Star4_MouseLeave(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "Normal", false);
      VisualStateManager.GoToState(Star2, "Normal", false);
      VisualStateManager.GoToState(Star3, "Normal", false);
    }

    private void Star5_MouseLeave(object sender, MouseEventArgs e)
    {
      VisualStateManager.GoToState(Star1, "Normal", false);
      VisualStateManager.GoToState(Star2, "Normal", false);
      VisualStateManager.GoToState(Star3, "Normal", false);
      VisualStateManager.GoToState(Star4, "Normal", false);
    }
  }
}
