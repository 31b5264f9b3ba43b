namespace Calbelia.Harmony.Web.Library.Common.Controls
{
   using System;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using System.Windows.Data;
   using System.Windows.Input;
   using System.Windows.Media;
   using System.Windows.Media.Animation;
   using System.Windows.Threading;

   public class FilmstripListBox : ListBox
   {
      private bool animationRunning;
      private bool centeringAnimationRunning;
      private ScrollingDirection animationDirection;
      private DispatcherTimer centeringDelayTimer;
      private const double SCROLL_DURATION_RATIO = 350.0;
      private const double FADE_OUT_WIDTH = 30.0;
      private Grid LayoutRoot;
      private ScrollViewer ScrollViewer;
      private Storyboard moveContainer;
      private Button leftScroll;
      private Button rightScroll;
      private LinearGradientBrush RightFadeOut;
      private LinearGradientBrush LeftFadeOut;
      private Border filmstripContainer;
      private FrameworkElement selectionPreventer;
      private DoubleAnimation moveContainerAnimation;
      private ScrollBar hScrollBar;
      private FrameworkElement itemsPresenter;

      public FilmstripListBox()
      {
         IsSelectedPropertyPath = "IsSelected";
         IsDataContextSelectable = false;
         DefaultStyleKey = typeof(FilmstripListBox);
      }

      /// <summary>
      /// Raises when the scroll bar moves
      /// </summary>
      public event EventHandler<FilmStripSelectionMovedEventArgs> SelectionMoved;

      #region CenteringDuration

      public static readonly DependencyProperty CenteringDurationProperty =
          DependencyProperty.Register("CenteringDuration", typeof(double), typeof(FilmstripListBox), new PropertyMetadata(3000.0));

      public double CenteringDuration
      {
         get { return (double)GetValue(CenteringDurationProperty); }
         set { SetValue(CenteringDurationProperty, value); }
      }
      #endregion CenteringDuration
      #region CenteringDelay

      public static readonly DependencyProperty CenteringDelayProperty =
          DependencyProperty.Register("CenteringDelay", typeof(int), typeof(FilmstripListBox), new PropertyMetadata(400, CenteringDelayPropertyChanged));

      public int CenteringDelay
      {
         get { return (int)GetValue(CenteringDelayProperty); }
         set { SetValue(CenteringDelayProperty, value); }
      }

      private static void CenteringDelayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // Negative delays are rejected. The timer picks up a new value only if it has already
         // been created; otherwise it reads CenteringDelay when it is first created.
         if ((int)e.NewValue < 0)
         {
            throw new ArgumentOutOfRangeException("FilmstripListBox.CenteringDelay cannot be negative.");
         }
         var list = d as FilmstripListBox;
         if (list != null && list.centeringDelayTimer != null)
         {
            list.centeringDelayTimer.Interval = TimeSpan.FromMilliseconds((int)e.NewValue);
         }
      }
      #endregion CenteringDelay
      #region CenteringEase

      public static readonly DependencyProperty CenteringEaseProperty =
          DependencyProperty.Register("CenteringEase", typeof(EasingFunctionBase), typeof(FilmstripListBox), new PropertyMetadata((PropertyChangedCallback)null));

      public EasingFunctionBase CenteringEase
      {
         get { return (EasingFunctionBase)GetValue(CenteringEaseProperty); }
         set { SetValue(CenteringEaseProperty, value); }
      }
      #endregion CenteringEase
      #region FastBorderWidth

      public static readonly DependencyProperty FastBorderWidthProperty =
          DependencyProperty.Register("FastBorderWidth", typeof(int), typeof(FilmstripListBox), new PropertyMetadata(50));

      public int FastBorderWidth
      {
         get { return (int)GetValue(FastBorderWidthProperty); }
         set { SetValue(FastBorderWidthProperty, value); }
      }
      #endregion FastBorderWidth
      #region FastDuration

      public static readonly DependencyProperty FastDurationProperty =
          DependencyProperty.Register("FastDuration", typeof(int), typeof(FilmstripListBox), new PropertyMetadata(1000));

      public int FastDuration
      {
         get { return (int)GetValue(FastDurationProperty); }
         set { SetValue(FastDurationProperty, value); }
      }
      #endregion FastDuration
      #region SlowBorderWidth

      public static readonly DependencyProperty SlowBorderWidthProperty =
          DependencyProperty.Register("SlowBorderWidth", typeof(int), typeof(FilmstripListBox), new PropertyMetadata(50));

      public int SlowBorderWidth
      {
         get { return (int)GetValue(SlowBorderWidthProperty); }
         set { SetValue(SlowBorderWidthProperty, value); }
      }
      #endregion SlowBorderWidth
      #region SlowDuration

      public static readonly DependencyProperty SlowDurationProperty =
          DependencyProperty.Register("SlowDuration", typeof(int), typeof(FilmstripListBox), new PropertyMetadata(5000));

      public int SlowDuration
      {
         get { return (int)GetValue(SlowDurationProperty); }
         set { SetValue(SlowDurationProperty, value); }
      }
      #endregion SlowDuration
      #region CenterVisibleSelection

      public static readonly DependencyProperty CenterVisibleSelectionProperty =
         DependencyProperty.Register("CenterVisibleSelection", typeof(bool), typeof(FilmstripListBox), new PropertyMetadata(true));

      public bool CenterVisibleSelection
      {
         get { return (bool)GetValue(CenterVisibleSelectionProperty); }
         set { SetValue(CenterVisibleSelectionProperty, value); }
      }
      #endregion CenterVisibleSelection
      #region IsReadOnly

      private bool _isReadOnly;

      public bool IsReadOnly
      {
         get { return _isReadOnly; }
         set
         {
            _isReadOnly = value;
            if (selectionPreventer != null)
            {
               selectionPreventer.Visibility = _isReadOnly ? Visibility.Visible : Visibility.Collapsed;
            }
         }
      }
      #endregion IsReadOnly
      #region IsSelectedPropertyPath

      public string IsSelectedPropertyPath { get; set; }
      #endregion IsSelectedPropertyPath

      #region IsDataContextSelectable

      /// <summary>
      /// Gets or sets a value indicating whether the data context has a bindable IsSelected property,
      /// and it should be evaulated when determining the selection state of a list item.
      /// </summary>
      public bool IsDataContextSelectable { get; set; }
      #endregion IsDataContextSelectable
      #region ScrollButtonStyle

      public static readonly DependencyProperty ScrollButtonStyleProperty =
         DependencyProperty.Register("ScrollButtonStyle", typeof(Style), typeof(FilmstripListBox), new PropertyMetadata(null, OnScrollButtonStyleChanged));

      public Style ScrollButtonStyle
      {
         get { return (Style)GetValue(ScrollButtonStyleProperty); }
         set { SetValue(ScrollButtonStyleProperty, value); }
      }

      private static void OnScrollButtonStyleChanged(object d, DependencyPropertyChangedEventArgs args)
      {
         FilmstripListBox list = (FilmstripListBox)d;
         Style newStyle = (Style)args.NewValue;
      }
      #endregion ScrollButtonStyle
      #region CenterImmediatelyUponSelection
      /// <summary>
      /// Register Dependency Property for CenterImmediatelyUponSelection
      /// </summary>
      public static readonly DependencyProperty CenterImmediatelyUponSelectionProperty =
          DependencyProperty.Register("CenterImmediatelyUponSelection", typeof(bool), typeof(FilmstripListBox), new PropertyMetadata(true));

      /// <summary>
      /// Gets or sets if the list will center the selection immediately upon selecting the item from the list.
      /// </summary>
      public bool CenterImmediatelyUponSelection
      {
         get { return (bool)GetValue(CenterImmediatelyUponSelectionProperty); }
         set { SetValue(CenterImmediatelyUponSelectionProperty, value); }
      }
      #endregion CenterImmediatelyUponSelection
      #region IsCenteringEnabled
      /// <summary>
      /// Register Dependency Property for IsCenteringEnabled
      /// </summary>
      public static readonly DependencyProperty IsCenteringEnabledProperty =
          DependencyProperty.Register("IsCenteringEnabled", typeof(bool), typeof(FilmstripListBox), new PropertyMetadata(true));

      public bool IsCenteringEnabled
      {
         get { return (bool)GetValue(IsCenteringEnabledProperty); }
         set { SetValue(IsCenteringEnabledProperty, value); }
      }
      #endregion IsCenteringEnabled

      #region OnSelectionChanged
      /// <summary>
      /// Handler for the SelectionChanged event.
      /// </summary>
      /// <param name="sender">Not used.</param>
      /// <param name="e">The added and removed items.</param>
      private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // When selecting does not centre right away, any edge scroll is just paused and the
         // selection is centred later by the delay timer.
         if (CenterImmediatelyUponSelection)
         {
            if (SelectedItem != null)
            {
               centerSelectedItem();
            }
         }
         else
         {
            if (animationRunning)
            {
               saveCurrentPosition();
            }
         }

         // Without the data context binding, IsSelectable children in the containers are toggled
         // by hand to mirror the selection.
         if (!this.IsDataContextSelectable)
         {
            foreach (object removed in e.RemovedItems)
            {
               this.setContainerToIsSelected(removed, false);
            }

            foreach (object added in e.AddedItems)
            {
               this.setContainerToIsSelected(added, true);
            }
         }
      }

      protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
      {
         base.PrepareContainerForItemOverride(element, item);
         // This binds the container's IsSelected two-way to the item's IsSelectedPropertyPath, so
         // the selection follows the data and the data follows the selection.
         if (this.IsDataContextSelectable)
         {
            Binding bind = new Binding(IsSelectedPropertyPath)
            {
               Source = item,
               Mode = BindingMode.TwoWay
            };
            BindingOperations.SetBinding(element, ListBoxItem.IsSelectedProperty, bind);
         }
      }

      protected override void ClearContainerForItemOverride(DependencyObject element, object item)
      {
         base.ClearContainerForItemOverride(element, item);
         if (this.IsDataContextSelectable)
         {
            // The binding is removed when a container is cleared, so it does not keep a link to
            // the old item.
            element.ClearValue(ListBoxItem.IsSelectedProperty);
         }
      }
      #endregion OnSelectionChanged

      #region OnMouseMove
      /// <summary>
      /// Stops the centering delay timer if the mouse moves, then evaluates which scroll animation to 
      /// run based on the mouse position
      /// </summary>
      /// <param name="e">Event args.</param>
      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);

         //if items fit on filmstrip don't allow scrolling
         if (IsSmallSet)
         {
            return;
         }

         // Any pointer movement cancels a pending re-centre. OnMouseLeave schedules it again.
         stopCenteringDelayTimer();

         // A running centering animation is not interrupted by entering an edge zone.
         if (!centeringAnimationRunning)
         {
            Point position = e.GetPosition(ScrollViewer);

            // The fast zone is the outer FastBorderWidth pixels, and the slow zone is the next
            // SlowBorderWidth pixels inward. For example, with a width of 600 and both values at
            // 50, x greater than 550 scrolls fast right and x from 501 to 550 scrolls slow right.
            // If FastBorderWidth is 0, the fast branches are skipped and the slow zone starts at
            // the edge.
            if (position.X > ScrollViewer.ActualWidth - FastBorderWidth && FastBorderWidth > 0)
            {
               scrollFastRight();
            }
            else if (position.X > ScrollViewer.ActualWidth - (FastBorderWidth + SlowBorderWidth))
            {
               scrollRight();
            }
            else if (position.X < FastBorderWidth && FastBorderWidth > 0)
            {
               scrollFastLeft();
            }
            else if (position.X < FastBorderWidth + SlowBorderWidth)
            {
               scrollLeft();
            }
            else
            {
               // In the middle band, an edge scroll is paused where it is rather than stopped or
               // reversed.
               if (animationRunning)
               {
                  saveCurrentPosition();
               }
               // Resetting the direction lets the next entry into an edge zone start a new run,
               // even in the same direction.
               animationDirection = ScrollingDirection.None;
            }
         }
      }
      #endregion OnMouseMove

      #region event handlers
      /// <summary>
      /// Moves the right fade-out to the new edge of the scroll viewer.
      /// </summary>
      private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
      {
         this.RightFadeOut.StartPoint = new Point(e.NewSize.Width - FADE_OUT_WIDTH, 1);
         this.RightFadeOut.EndPoint = new Point(e.NewSize.Width, 1);
         setScrollerVisibility();
      }

      private void itemsPresenter_SizeChanged(object sender, SizeChangedEventArgs e)
      {
         setScrollerVisibility();
      }

      /// <summary>
      /// Toggles the left scroll button between a slow scroll on press and a fast scroll on release.
      /// </summary>
      private void leftScroll_Click(object sender, RoutedEventArgs e)
      {
         Button button = sender as Button;
         // Each click flips ClickMode, so pressing starts a fast scroll and the release that
         // follows then starts a slow one.
         if (button.ClickMode == ClickMode.Press)
         {
            button.ClickMode = ClickMode.Release;
            scrollFastLeft();
         }
         else if (button.ClickMode == ClickMode.Release)
         {
            button.ClickMode = ClickMode.Press;
            scrollLeft();
         }
      }

      /// <summary>
      /// Toggles the right scroll button between a slow scroll on press and a fast scroll on release.
      /// </summary>
      private void rightScroll_Click(object sender, RoutedEventArgs e)
      {
         Button button = sender as Button;
         if (button.ClickMode == ClickMode.Press)
         {
            button.ClickMode = ClickMode.Release;
            scrollFastRight();
         }
         else if (button.ClickMode == ClickMode.Release)
         {
            button.ClickMode = ClickMode.Press;
            scrollRight();
         }
      }

      /// <summary>
      /// Starts the centering delay timer when the mouse leaves the list.
      /// </summary>
      protected override void OnMouseLeave(MouseEventArgs e)
      {
         base.OnMouseLeave(e);
         if (!centeringAnimationRunning)
         {
            // Centering happens CenteringDelay ms after the pointer leaves, unless a centering run
            // is already in progress.
            startCenteringDelayTimer();
         }
      }

      private void centeringDelayTimer_Tick(object sender, EventArgs e)
      {
         // This is a one-shot timer, so it is stopped before it centres.
         stopCenteringDelayTimer();
         if (animationRunning)
         {
            saveCurrentPosition();
         }

         if (SelectedItem != null)
         {
            centerSelectedItem();
         }
      }

      private void moveContainer_Completed(object sender, EventArgs e)
      {
         animationRunning = false;
         centeringAnimationRunning = false;
      }

      private void hScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
      {
         setScrollerVisibility();
         if (SelectionMoved != null)
         {
            // With no selection, Position is reported as the fixed value -5000. Otherwise it is
            // the selection centre relative to the left edge of the viewport, with the viewport
            // width as Maximum.
            SelectionMoved(this, new FilmStripSelectionMovedEventArgs(SelectedIndex < 0 ? -5000.0 : selectionPosition - ScrollViewer.HorizontalOffset, stripWidth));
         }
      }

      /// <summary>
      /// Resets a scroll button to scroll on press.
      /// </summary>
      private void scrollButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         Button button = sender as Button;
         // When a button is disabled at an end while it is in Release mode, it is put back to
         // Press so that the next use starts with a fast scroll again.
         if (button != null && button.ClickMode == ClickMode.Release)
         {
            button.ClickMode = ClickMode.Press;
         }
      }
      #endregion event handlers

      #region hideLeftScroller
      /// <summary>
      /// Hides the left scroll button.
      /// </summary>
      private void hideLeftScroller()
      {
         if (this.leftScroll == null)
         {
            return;
         }

         this.leftScroll.IsEnabled = false;
         // This collapses the left fade to 1 px.
         this.LeftFadeOut.EndPoint = new Point(1, 1);
      }
      #endregion hideLeftScroller

      #region hideRightScroller
      /// <summary>
      /// Hides the right scroll button.
      /// </summary>
      private void hideRightScroller()
      {
         if (this.rightScroll == null)
         {
            return;
         }

         this.rightScroll.IsEnabled = false;
         // This shrinks the fade to 1 px, so the right edge is effectively not faded.
         this.RightFadeOut.StartPoint = new Point(this.RightFadeOut.EndPoint.X - 1, 1);
      }
      #endregion hideRightScroller

      private bool IsSmallSet
      {
         // A scrollable width of less than 1 px counts as everything fitting, and scrolling and
         // centering are disabled.
         get { return (ScrollViewer.ScrollableWidth < 1); }
      }

      #region setScrollerVisibility
      /// <summary>
      /// Show or hide the scroll buttons appropriately, based on the position of the horizontal scroll bar.
      /// </summary>
      private void setScrollerVisibility()
      {
         // A 1 px tolerance on each side keeps fractional offsets from showing a button at an end.
         if (ScrollViewer.HorizontalOffset > 1) showLeftScroller();
         else hideLeftScroller();

         if (ScrollViewer.HorizontalOffset + ScrollViewer.ViewportWidth < ScrollViewer.ExtentWidth - 1) showRightScroller();
         else hideRightScroller();
      }

      /// <summary>
      /// Sets the scroll buttons in/out of view on arrange.
      /// </summary>
      /// <param name="finalSize">The final area available for the list.</param>
      /// <returns>The size actually used.</returns>
      protected override Size ArrangeOverride(Size finalSize)
      {
         // Runs on every arrange. It relies on the template parts already being set, because
         // ScrollViewer is dereferenced without a null check.
         setScrollerVisibility();
         return base.ArrangeOverride(finalSize);
      }

      /// <summary>
      /// Shows the left scroll button.
      /// </summary>
      private void showLeftScroller()
      {
         if (this.leftScroll == null)
         {
            return;
         }

         this.leftScroll.IsEnabled = true;
         this.LeftFadeOut.EndPoint = new Point(FADE_OUT_WIDTH, 1);
      }

      /// <summary>
      /// Shows the right scroll button.
      /// </summary>
      private void showRightScroller()
      {
         if (this.rightScroll == null)
         {
            return;
         }

         this.rightScroll.IsEnabled = true;
         this.RightFadeOut.StartPoint = new Point(this.RightFadeOut.EndPoint.X - FADE_OUT_WIDTH, 1);
      }
      #endregion setScrollerVisibility

      #region ScrollOffset
      public static readonly DependencyProperty ScrollOffsetProperty =
         DependencyProperty.Register("ScrollOffset", typeof(double), typeof(FilmstripListBox), new PropertyMetadata(0.0, OnScrollOffsetChanged));

      public double ScrollOffset
      {
         get { return (double)GetValue(ScrollOffsetProperty); }
         set { SetValue(ScrollOffsetProperty, value); }
      }

      private static void OnScrollOffsetChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         FilmstripListBox list = obj as FilmstripListBox;
         if (list != null)
         {
            // ScrollOffset is the target of the storyboard animation (see OnApplyTemplate). Each
            // animated value is pushed into the scroll viewer here.
            list.ScrollViewer.ScrollToHorizontalOffset(list.ScrollOffset);
         }
      }
      #endregion ScrollOffset

      #region scroll animation
      private enum ScrollingDirection { None, Right, FarRight, Left, FarLeft }

      private double stripWidth
      {
         get { return ScrollViewer.ViewportWidth; }
      }

      #region scrollFastRight
      /// <summary>
      /// Scroll the list to the right, at a fast speed.
      /// </summary>
      private void scrollFastRight()
      {
         // The fast scroll cancels any centering run, unlike the slow scrolls, which defer to it.
         centeringAnimationRunning = false;

         if (IsSmallSet)
         {
            return;
         }

         // if it's not already running this animation
         if (animationDirection != ScrollingDirection.FarRight)
         {
            // if some other animation is running
            if (animationRunning)
            {
               saveCurrentPosition();
            }

            // run this animation
            animationDirection = ScrollingDirection.FarRight;
            setAnimationValues(FastDuration, ScrollViewer.HorizontalOffset, listWidth - stripWidth);
            animationRunning = true;
            moveContainer.Begin();
         }
      }

      #endregion scrollFastRight

      #region scrollRight
      /// <summary>
      /// Scroll the list to the right, at a slow speed
      /// </summary>
      private void scrollRight()
      {
         if (IsSmallSet)
         {
            return;
         }

         // if it's not already running this animation
         if (!centeringAnimationRunning && animationDirection != ScrollingDirection.Right)
         {
            // if some other animation is running
            if (animationRunning)
            {
               saveCurrentPosition();
            }

            // run this animation
            animationDirection = ScrollingDirection.Right;
            setAnimationValues(SlowDuration, ScrollViewer.HorizontalOffset, listWidth - stripWidth);
            animationRunning = true;
            moveContainer.Begin();
         }
      }
      #endregion scrollRight

      #region scrollFastLeft
      /// <summary>
      /// Scroll the list far to the left, at a fast speed.
      /// </summary>
      private void scrollFastLeft()
      {
         if (IsSmallSet)
         {
            return;
         }

         centeringAnimationRunning = false;

         // if it's not already running this animation
         if (animationDirection != ScrollingDirection.FarLeft)
         {
            // if some other animation is running
            if (animationRunning)
            {
               saveCurrentPosition();
            }

            // run this animation
            animationDirection = ScrollingDirection.FarLeft;
            setAnimationValues(FastDuration, ScrollViewer.HorizontalOffset, 0);
            animationRunning = true;
            moveContainer.Begin();
         }
      }
      #endregion scrollFastLeft

      #region scrollLeft
      /// <summary>
      /// Scroll the list far to the left, at a slow speed.
      /// </summary>
      private void scrollLeft()
      {
         if (IsSmallSet)
         {
            return;
         }

         // if it's not already running this animation
         if (!centeringAnimationRunning && animationDirection != ScrollingDirection.Left)
         {
            // if some other animation is running
            if (animationRunning)
            {
               saveCurrentPosition();
            }

            // run this animation
            animationDirection = ScrollingDirection.Left;
            setAnimationValues(SlowDuration, ScrollViewer.HorizontalOffset, 0);
            animationRunning = true;
            moveContainer.Begin();
         }
      }
      #endregion scrollLeft

      private double listWidth
      {
         get { return ScrollViewer.ExtentWidth; }
      }

   #region setAnimationValues
      /// <summary>
      /// Sets the Storyboard animation values.
      /// </summary>
      /// <param name="duration">The duration.</param>
      /// <param name="from">From value.</param>
      /// <param name="to">To value.</param>
      private void setAnimationValues(double duration, double from, double to)
      {
         // take the duration that a null-width strip should take, and multiply it by the ratio that we are moving
         // to ensure that the speed is proportional 
         double adjustedDuration;
         // This is zero or less when everything fits. Callers return early on IsSmallSet before
         // reaching this point, so the division that follows never meets a zero width through
         // those paths.
         double traversableSpace = listWidth - stripWidth;
         double durationRatio = traversableSpace / SCROLL_DURATION_RATIO;
         if (from > to)
         {
            // The duration scales with the distance to travel, so the speed stays the same
            // whatever the gap. Because traversableSpace cancels out, this reduces to duration *
            // distance / 350. For example, FastDuration 1000 over 700 px gives 2000 ms, and over
            // 175 px gives 500 ms.
            adjustedDuration = duration * durationRatio * (from - to) / traversableSpace;
         }
         else
         {
            adjustedDuration = duration * durationRatio * (to - from) / traversableSpace;
         }

         this.moveContainerAnimation.Duration = TimeSpan.FromMilliseconds(adjustedDuration);
         this.moveContainerAnimation.From = from;
         this.moveContainerAnimation.To = to;
         // The easing is cleared on every plain scroll, so the centering ease applies only to the
         // centering run, which sets it again after this call.
         this.moveContainerAnimation.EasingFunction = null; // Change it to 'null' as the easing function will affect the use of the ScrollBar the next time around.
      }
   #endregion setAnimationValues

      /// <summary>
      /// A helper function to get the desired width of a 
      /// canvas.  If there is a single child in the canvas, then the width will be the child's width
      /// </summary>
      /// <param name="theCanvas">The canvas to get the width of.</param>
      /// <returns>The width of the canvas.</returns>
      private double getDesiredWidth(Canvas theCanvas)
      {
         if (theCanvas.Children.Count < 1)
         {
            return 0;
         }
         else
         {
            return theCanvas.Children[0].DesiredSize.Width;
         }
      }

      #region centeringDelayTimer
      /// <summary>
      /// Starts the centering delay timer.
      /// </summary>
      private void startCenteringDelayTimer()
      {
         //if items fit on filmstrip don't allow scrolling
         if (IsSmallSet)
         {
            return;
         }

         if (this.centeringDelayTimer == null)
         {
            this.centeringDelayTimer = new DispatcherTimer();
            this.centeringDelayTimer.Interval = TimeSpan.FromMilliseconds(this.CenteringDelay);
            this.centeringDelayTimer.Tick += new EventHandler(this.centeringDelayTimer_Tick);
         }

         if (!this.centeringDelayTimer.IsEnabled)
         {
            this.centeringDelayTimer.Start();
         }
      }

      /// <summary>
      /// Stops the centering delay timer.
      /// </summary>
      private void stopCenteringDelayTimer()
      {
         if (this.centeringDelayTimer != null && this.centeringDelayTimer.IsEnabled)
         {
            this.centeringDelayTimer.Stop();
         }
      }
      #endregion centeringDelayTimer

      #region saveCurrentPosition
      /// <summary>
      /// Saves the current position (pauses the running animation)
      /// </summary>
      private void saveCurrentPosition()
      {
         // Pausing leaves ScrollOffset at its current animated value, so the next run begins from
         // HorizontalOffset without a jump.
         moveContainer.Pause();

         animationRunning = false;
         animationDirection = ScrollingDirection.None;
         centeringAnimationRunning = false;
      }
      #endregion saveCurrentPosition

      #region centerSelectedItem
      /// <summary>
      /// Animate the list to center the selected item in the list.
      /// </summary>
      private void centerSelectedItem()
      {
         //if items fit on filmstrip don't center
         if (IsSmallSet)
         {
            return;
         }

         // currently only supports SelectionMode.Single
         if (this.SelectionMode != SelectionMode.Single)
         {
            return;
         }

         // don't try to center the selected item if none is selected
         if (this.SelectedItem == null)
         {
            return;
         }

         // don't center the item if we don't want to
         if (!this.IsCenteringEnabled)
         {
            return;
         }

         // if some other animation is running
         if (animationRunning)
         {
            saveCurrentPosition();
         }

         // If somehow SelectedItem is not in the list of Items anymore,
         // we can't get the container.
         if (this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) is FrameworkElement)
         {
            // The work is deferred through the dispatcher so that containers and RenderSize
            // reflect the new selection before positions are measured.
            this.ScrollViewer.Dispatcher.BeginInvoke(() =>
            {
               double selPos = this.selectionPosition;
               double currScroll = this.ScrollViewer.HorizontalOffset;
               double newScrollPos = 0;
               double from;
               double to;

               // if we're using a mouse-over or keyboard nav
               if (this.CenterVisibleSelection)
               {
                  // if the item is before the center
                  if ((stripWidth / 2.0) > selPos)
                  {
                     newScrollPos = 0;
                  }
                  // if the item is after the center
                  else if ((stripWidth / 2.0) > (listWidth - selPos))
                  {
                     newScrollPos = listWidth - stripWidth;
                  }
                  // if the item is in the center
                  else
                  {
                     newScrollPos = selPos - (stripWidth / 2.0);
                  }
               }

               // if the item is offscreen, center it
               else if (!this.isSelectionVisible)
               {
                  // if the item is before the center
                  if ((stripWidth / 2.0) > selPos)
                  {
                     newScrollPos = 0;
                  }

                  // if the item is after the center
                  else if ((stripWidth / 2.0) > (listWidth - selPos))
                  {
                     // This branch yields listWidth - stripWidth, as the CenterVisibleSelection
                     // branch above does for the same case.
                     newScrollPos = listWidth - stripWidth;
                  }

                  // if the item is in the center
                  else
                  {
                     // This is the same centred offset computed in the branch above.
                     newScrollPos = selPos - (stripWidth / 2.0);
                  }
               }
               else
               {
                  // When the item is already visible, from and to are equal, so the run has zero
                  // length and the offset is left unchanged.
                  newScrollPos = currScroll;
               }

               from = currScroll;
               to = newScrollPos;

               // While this flag is set, the slow edge scrolls and the mouse-move handling leave
               // the centering run alone. The fast scrolls clear the flag and take over.
               centeringAnimationRunning = true;
               setAnimationValues(CenteringDuration, from, to);
               // This has to come after setAnimationValues, because that call resets
               // EasingFunction to null.
               moveContainerAnimation.EasingFunction = CenteringEase;
               moveContainer.Begin();
               // This is set after Begin, whereas the edge scrolls set it before Begin.
               animationRunning = true;
            });
         }
      }

      /// <summary>
      /// Returns the position of the currently selected item in the list, or -1 if it has no container.
      /// </summary>
      private double selectionPosition
      {
         get
         {
            FrameworkElement selectedObj = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as FrameworkElement;
            if (selectedObj != null)
            {
               // The result is the centre of the selected container measured from the start of the
               // strip. For example, with preceding widths of 100 and 120 and a selected width of
               // 80, the centre is 40 + 220 = 260.
               double itemAdditionPos = selectedObj.RenderSize.Width / 2.0;       // start with one-half the width of the selected item

               for (int i = 0; i < this.SelectedIndex; i++)
               {
                  selectedObj = this.ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
                  // Preceding items that have no container add no width, which leaves the position
                  // short by their widths.
                  if (selectedObj != null)
                  {
                     itemAdditionPos += selectedObj.RenderSize.Width;       // add the width of each of the preceding items
                  }
               }

               return itemAdditionPos;
            }

            // The value -1 means the selection has no container. Callers check for a container
            // before relying on this value.
            return -1;
         }
      }

      /// <summary>
      /// Determines if the currently selected item in the strip is on screen.
      /// </summary>
      private bool isSelectionVisible
      {
         get
         {
            var selectedItem = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as FrameworkElement;
            if (selectedItem != null)
            {
               var selPos = this.selectionPosition;
               var selWidth = selectedItem.RenderSize.Width;
               var stripPos = this.ScrollViewer.HorizontalOffset;
               // The test passes only when the whole item lies inside the viewport. Both edges are
               // checked against the current offset, and the right edge is exclusive.
               return (selPos - (selWidth / 2.0) >= stripPos) && (selPos + (selWidth / 2.0) < this.stripWidth + stripPos);
            }
            else
            {
               return false;
            }
         }
      }
      #endregion centerSelectedItem

      protected void setContainerToIsSelected(object item, bool value)
      {
         if (item == null) return;
         FrameworkElement container = this.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
         if (container == null) return;
         foreach (FrameworkElement child in container.GetLogicalChildrenOfType(typeof(IsSelectable)))
         {
            ((IsSelectable)child).IsSelected = value;
         }
      }
      #endregion scroll animation
      #region OnApplyTemplate

      /// <summary>
      /// Find named controls in the template and implement event handlers
      /// </summary>
      public override void OnApplyTemplate()
      {
         base.OnApplyTemplate();

         this.LayoutRoot = GetTemplateChild("LayoutRoot") as Grid;

         this.itemsPresenter = GetTemplateChild("ItemsPresenter") as FrameworkElement;
         if (this.itemsPresenter != null)
         {
            this.itemsPresenter.SizeChanged += new SizeChangedEventHandler(this.itemsPresenter_SizeChanged);
         }

         // Set the value of the private member variables using the objects in the XAML
         this.moveContainer = (this.LayoutRoot.Resources["moveContainer"] as Storyboard);
         if (this.moveContainer != null)
         {
            this.moveContainer.Completed += new EventHandler(this.moveContainer_Completed);
            this.moveContainerAnimation = (this.moveContainer.Children[0] as DoubleAnimation);
            // The animation drives this control, presumably through ScrollOffset, which moves the
            // scroll viewer.
            Storyboard.SetTarget(this.moveContainerAnimation, this);
         }

         // This handler is attached each time a template is applied.
         this.SelectionChanged += new SelectionChangedEventHandler(this.OnSelectionChanged);

         this.ScrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer;
         this.ScrollViewer.SizeChanged += new SizeChangedEventHandler(this.ScrollViewer_SizeChanged);
         // The scroll viewer template is applied here so that its root child and
         // HorizontalScrollBar exist before the lookup below.
         this.ScrollViewer.ApplyTemplate();

         this.hScrollBar = ((FrameworkElement)VisualTreeHelper.GetChild(ScrollViewer, 0)).FindName("HorizontalScrollBar") as ScrollBar;
         if (this.hScrollBar != null)
         {
            this.hScrollBar.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.hScrollBar_ValueChanged);
         }

         // set up centering ease
         if (this.CenteringEase == null)
         {
            this.CenteringEase = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 4.0 };
         }

         this.leftScroll = GetTemplateChild("leftScroll") as Button;
         if (this.leftScroll != null)
         {
            this.leftScroll.Click += new RoutedEventHandler(this.leftScroll_Click);
            this.leftScroll.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.scrollButton_IsEnabledChanged);
         }

         this.rightScroll = GetTemplateChild("rightScroll") as Button;
         if (this.rightScroll != null)
         {
            this.rightScroll.Click += new RoutedEventHandler(this.rightScroll_Click);
            this.rightScroll.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.scrollButton_IsEnabledChanged);
         }

         this.filmstripContainer = GetTemplateChild("filmstripContainer") as Border;
         // The opacity masks of the two borders act as the right and left edge fades. Both borders
         // are assumed to exist in the template.
         this.RightFadeOut = this.filmstripContainer.OpacityMask as LinearGradientBrush;
         var filmstripContainerOuterBorder = GetTemplateChild("filmstripContainerOuterBorder") as Border;
         this.LeftFadeOut = filmstripContainerOuterBorder.OpacityMask as LinearGradientBrush;

         this.selectionPreventer = GetTemplateChild("selectionPreventer") as FrameworkElement;
         // Reassigning the property applies the stored read-only state to the overlay that has
         // just been found.
         this.IsReadOnly = this.IsReadOnly;
      }
      #endregion OnApplyTemplate

      public void scrollAllTheWayRight()
      {
         // This is set before the size check, so it stays true even when the method returns early.
         centeringAnimationRunning = true;

         if (IsSmallSet)
         {
            return;
         }

         // if some other animation is running
         if (animationRunning)
         {
            saveCurrentPosition();
         }

         // run this animation
         animationDirection = ScrollingDirection.FarRight;
         // The target is listWidth rather than listWidth - stripWidth, so the run aims past the
         // last scrollable offset.
         setAnimationValues(300, ScrollViewer.HorizontalOffset, listWidth);
         animationRunning = true;
         moveContainer.Begin();
      }

      #region FilmStripSelectionMovedEventArgs
      /// <summary>
      /// Event data for the SelectionMoved event.
      /// </summary>
      public class FilmStripSelectionMovedEventArgs : EventArgs
      {
         /// <summary>
         /// Gets the position of the selection relative to the visible part of the strip.
         /// </summary>
         public double Position { get; private set; }
         public double Maximum { get; private set; }
         
         public FilmStripSelectionMovedEventArgs(double position, double maximum)
         {
            this.Position = position;
            this.Maximum = maximum;
         }
      }

      #endregion FilmStripSelectionMovedEventArgs
   }
}
