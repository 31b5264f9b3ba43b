/*
 * A ListBox that scrolls its list with a storyboard from its template and can bring the selected
 * item into view. The pointer's position near the top or bottom edge of the viewport starts a slow
 * or fast scroll toward that end. The template's top and bottom buttons do the same, fast while
 * pressed and slow after release. When the pointer leaves, a delay timer fires and animates the
 * selection into view or to the middle, using an easing function. Edge scrolls and centering share
 * one storyboard and one DoubleAnimation, and the flags animationRunning,
 * centeringAnimationRunning and animationDirection decide when a new move pauses the current one
 * and restarts it. OnApplyTemplate must run before any of this, since it finds the ScrollViewer,
 * storyboard, animation and buttons.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls
{
	using System;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Windows.Threading;

	public class WaterFallListBox : ListBox
	{
		/// <summary>
		/// True from a Begin until the storyboard completes or saveCurrentPosition pauses it; while
		/// true, a new move first pauses the storyboard so the list stays where it got to.
		/// </summary>
		private bool animationRunning;
		/// <summary>
		/// Set while a selection move runs; it blocks mouse-edge scrolling and slow scrolls until
		/// the move completes or a fast scroll clears it.
		/// </summary>
		private bool centeringAnimationRunning;
		/// <summary>
		/// The edge scroll now under way; a call for the same direction does nothing, so repeated
		/// mouse moves in one band don't restart the storyboard.
		/// </summary>
		private ScrollingDirection animationDirection;
		private DispatcherTimer centeringDelayTimer;
		/// <summary>
		/// Scroll bar value recorded while IsDragInProgress is set, and restored on the next layout
		/// pass.
		/// </summary>
		private double tempScrollValue;

		/// <summary>
		/// Scroll distance, in pixels, covered in one "duration" of time; see setAnimationValues.
		/// </summary>
		private const double SCROLL_DURATION_RATIO = 450.0;
		private const double FADE_OUT_HEIGHT = 30.0;

		private Grid LayoutRoot;
		private Storyboard moveContainer;
		private Button topScroll;
		private Button bottomScroll;
		private DoubleAnimation moveContainerAnimation;
		private ScrollBar vScrollBar;
		private FrameworkElement itemsPresenter;
		private FrameworkElement selectionPreventer;

		/// <summary>
		/// Assigned in OnApplyTemplate; HandleScroll, IsSmallSet and the scroll helpers read it
		/// directly, so they need the template to have been applied.
		/// </summary>
		internal ScrollViewer ScrollViewer;

		public event NotifyCollectionChangedEventHandler OnItemChanged;
		public event EventHandler<WaterFallSelectionMovedEventArgs> SelectionMoved;

		public WaterFallListBox()
		{
			IsSelectedPropertyPath = "IsSelected";
			IsDataContextSelectable = false;

			DefaultStyleKey = typeof(WaterFallListBox);
			// Each layout pass refreshes the scroll buttons and finishes a pending drag by
			// restoring its scroll offset.
			LayoutUpdated += WaterFallListBox_LayoutUpdated;
		}
	
		/// <summary>
		/// Base time in milliseconds for a centering move, scaled by distance in
		/// setAnimationValues.
		/// </summary>
		public static readonly DependencyProperty CenteringDurationProperty =
			DependencyProperty.Register("CenteringDuration", typeof(double), typeof(WaterFallListBox), new PropertyMetadata(3000.0));

		public double CenteringDuration
		{
			get { return (double)GetValue(CenteringDurationProperty); }
			set { SetValue(CenteringDurationProperty, value); }
		}

		/// <summary>
		/// Milliseconds between the pointer leaving and the selection being centered; default 400.
		/// </summary>
		public static readonly DependencyProperty CenteringDelayProperty =
			DependencyProperty.Register("CenteringDelay", typeof(int), typeof(WaterFallListBox), new PropertyMetadata(400, CenteringDelayPropertyChanged));

		public int CenteringDelay
		{
			get { return (int)GetValue(CenteringDelayProperty); }
			set { SetValue(CenteringDelayProperty, value); }
		}

		/// <summary>
		/// Rejects negative values. An existing timer gets the new interval at once; otherwise
		/// startCenteringDelayTimer reads the property when it creates the timer.
		/// </summary>
		private static void CenteringDelayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if ((int)e.NewValue < 0)
			{
				throw new ArgumentOutOfRangeException("WaterFallListBox.CenteringDelay cannot be negative.");
			}

			WaterFallListBox listbox = d as WaterFallListBox;
			if (listbox != null && listbox.centeringDelayTimer != null)
			{
				listbox.centeringDelayTimer.Interval = TimeSpan.FromMilliseconds((int)e.NewValue);
			}
		}

		/// <summary>
		/// Default null; OnApplyTemplate replaces null with a PowerEase before the first centering.
		/// </summary>
		public static readonly DependencyProperty CenteringEaseProperty =
			DependencyProperty.Register("CenteringEase", typeof(EasingFunctionBase), typeof(WaterFallListBox), new PropertyMetadata(null));

		public EasingFunctionBase CenteringEase
		{
			get { return (EasingFunctionBase)GetValue(CenteringEaseProperty); }
			set { SetValue(CenteringEaseProperty, value); }
		}

		/// <summary>
		/// Height in pixels of the band at each edge that starts a fast scroll; a value of zero or
		/// less turns the fast band off.
		/// </summary>
		public static readonly DependencyProperty FastBorderHeightProperty =
			DependencyProperty.Register("FastBorderHeight", typeof(int), typeof(WaterFallListBox), new PropertyMetadata(2));

		public int FastBorderHeight
		{
			get { return (int)GetValue(FastBorderHeightProperty); }
			set { SetValue(FastBorderHeightProperty, value); }
		}

		public static readonly DependencyProperty FastDurationProperty =
			DependencyProperty.Register("FastDuration", typeof(int), typeof(WaterFallListBox), new PropertyMetadata(3000));

		public int FastDuration
		{
			get { return (int)GetValue(FastDurationProperty); }
			set { SetValue(FastDurationProperty, value); }
		}

		/// <summary>
		/// Height of the band just inside the fast band that starts a slow scroll.
		/// </summary>
		public static readonly DependencyProperty SlowBorderHeightProperty =
			DependencyProperty.Register("SlowBorderHeight", typeof(int), typeof(WaterFallListBox), new PropertyMetadata(1));

		public int SlowBorderHeight
		{
			get { return (int)GetValue(SlowBorderHeightProperty); }
			set { SetValue(SlowBorderHeightProperty, value); }
		}

		public static readonly DependencyProperty SlowDurationProperty =
			DependencyProperty.Register("SlowDuration", typeof(int), typeof(WaterFallListBox), new PropertyMetadata(7000));

		public int SlowDuration
		{
			get { return (int)GetValue(SlowDurationProperty); }
			set { SetValue(SlowDurationProperty, value); }
		}

		/// <summary>
		/// When true, centering puts the selection in the middle of the viewport; when false, it
		/// scrolls only as far as needed to show it.
		/// </summary>
		public static readonly DependencyProperty CenterVisibleSelectionProperty =
			DependencyProperty.Register("CenterVisibleSelection", typeof(bool), typeof(WaterFallListBox), new PropertyMetadata(false));

		public bool CenterVisibleSelection
		{
			get { return (bool)GetValue(CenterVisibleSelectionProperty); }
			set { SetValue(CenterVisibleSelectionProperty, value); }
		}

		/// <summary>
		/// Null until the template is applied.
		/// </summary>
		public ScrollViewer InternalScrollViewer
			{
			get
			{
				return this.ScrollViewer;
			}
		}

		public double PreviousScrollValue
		{
			get { return tempScrollValue; }
			internal set { tempScrollValue = value; }
		}

		/// <summary>
		/// Set by outside code. While true, scroll bar changes are recorded instead of reported,
		/// and the next LayoutUpdated puts the offset back.
		/// </summary>
		private bool isDragInProgress;
        public bool IsDragInProgress
		{
			get { return isDragInProgress; }
			set { isDragInProgress = value; }
		}

        private bool _isReadOnly;
		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			// Shows the selection-blocking overlay while read-only; before the template is applied
			// there is no overlay yet, and OnApplyTemplate reapplies the value.
			set
			{
				_isReadOnly = value;
				if (selectionPreventer != null)
					selectionPreventer.Visibility = (_isReadOnly) ? Visibility.Visible: Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Path on each item that is bound two-way to its container's IsSelected when
		/// IsDataContextSelectable is true.
		/// </summary>
		public string IsSelectedPropertyPath { get; set; }
		public bool IsDataContextSelectable { get; set; }

		public static readonly DependencyProperty ScrollButtonStyleProperty =
			DependencyProperty.Register("ScrollButtonStyle", typeof(Style), typeof(WaterFallListBox), new PropertyMetadata(null, OnScrollButtonStyleChanged));

		public Style ScrollButtonStyle
		{
			get { return (Style)GetValue(ScrollButtonStyleProperty); }
			set { SetValue(ScrollButtonStyleProperty, value); }
		}

		private static void OnScrollButtonStyleChanged(object d, DependencyPropertyChangedEventArgs args)
		{
			WaterFallListBox ctrl = (WaterFallListBox)d;
			Style value = (Style)args.NewValue;

		}

		/// <summary>
		/// Default true: a selection change centers at once. When false, a selection change only
		/// pauses a running scroll.
		/// </summary>
		public static readonly DependencyProperty CenterImmediatelyUponSelectionProperty =
			DependencyProperty.Register("CenterImmediatelyUponSelection", typeof(bool), typeof(WaterFallListBox), new PropertyMetadata(true));

		public bool CenterImmediatelyUponSelection
		{
			get { return (bool)GetValue(CenterImmediatelyUponSelectionProperty); }
			set { SetValue(CenterImmediatelyUponSelectionProperty, value); }
		}

		public static readonly DependencyProperty IsCenteringEnabledProperty =
			DependencyProperty.Register("IsCenteringEnabled", typeof(bool), typeof(WaterFallListBox), new PropertyMetadata(false));

		public bool IsCenteringEnabled
		{
			get { return (bool)GetValue(IsCenteringEnabledProperty); }
			set { SetValue(IsCenteringEnabledProperty, value); }
		}

		/// <summary>
		/// Read on this control by the mouse enter and leave handlers, which pause or resume the
		/// storyboard instead of centering.
		/// </summary>
		public static readonly DependencyProperty IsItemDragInProgressProperty =
			DependencyProperty.RegisterAttached("IsItemDragInProgress", typeof(bool), typeof(WaterFallListBox), new PropertyMetadata(false));

		public static bool GetIsItemDragInProgress(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsItemDragInProgressProperty);
		}

		public static void SetIsItemDragInProgress(DependencyObject obj, bool value)
		{
			obj.SetValue(IsItemDragInProgressProperty, value);
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (CenterImmediatelyUponSelection)
			{
				if (SelectedItem != null)
					centerSelectedItem();
			}
			else
			{
				if (animationRunning)
					saveCurrentPosition();
			}

			// When items hold their own selection through the binding set in
			// PrepareContainerForItemOverride, the containers are left to that binding.
			if (IsDataContextSelectable)
				return;

			foreach (object o in e.RemovedItems)
				setContainerToIsSelected(o, false);
			foreach (object o in e.AddedItems)
				setContainerToIsSelected(o, true);
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);
			if (OnItemChanged != null)
				OnItemChanged(this, e);
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);

			// The binding's source is the item, so the item's property and the container's
			// IsSelected follow each other; ClearContainerForItemOverride removes it again when
			// the container is released.
			if (IsDataContextSelectable)
			{
				Binding b = new Binding(IsSelectedPropertyPath) { Source = item, Mode = BindingMode.TwoWay };
				BindingOperations.SetBinding(element, ListBoxItem.IsSelectedProperty, b);
			}

		}

		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			base.ClearContainerForItemOverride(element, item);
			if (IsDataContextSelectable)
				element.ClearValue(ListBoxItem.IsSelectedProperty);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Position is taken relative to the ScrollViewer, so the edge bands are measured
			// against the viewport.
			HandleScroll(e.GetPosition(ScrollViewer));
		}

		/// <summary>
		/// Picks a band from the pointer's Y. Example with ActualHeight 300, FastBorderHeight 2,
		/// SlowBorderHeight 1: Y above 298 scrolls fast down, Y above 297 scrolls slow down, Y
		/// below 2 scrolls fast up, Y below 3 scrolls slow up, and anything else stops.
		/// </summary>
		public void HandleScroll(Point currentPosition)
		{
			if (IsSmallSet)
				return;

			// Any pointer movement cancels a pending centering.
			stopCenteringDelayTimer();

			// A centering move keeps the storyboard; edge scrolling waits until it completes.
			if (centeringAnimationRunning)
				return;

			if (currentPosition.Y > ScrollViewer.ActualHeight - FastBorderHeight && FastBorderHeight > 0)
				scrollFastBottom();
			else if (currentPosition.Y > (ScrollViewer.ActualHeight - (FastBorderHeight + SlowBorderHeight)))
				scrollBottom();
			else if (currentPosition.Y < FastBorderHeight && FastBorderHeight > 0)
				scrollFastTop();
			else if (currentPosition.Y < (FastBorderHeight + SlowBorderHeight))
				scrollTop();
			else
			{
				// Middle zone: hold the list where it is and reset the direction so the next edge
				// entry starts a new scroll.
				if (animationRunning)
					saveCurrentPosition();
				animationDirection = ScrollingDirection.None;
			}
		}

		private void WaterFallListBox_LayoutUpdated(object sender, EventArgs e)
		{
			setScrollerVisibility();

            // Ends a drag by restoring the offset recorded in vScrollBar_ValueChanged. The second
            // refresh is needed because the first one ran while the flag was still set and used
            // the recorded value.
            if (IsDragInProgress)
            {
                IsDragInProgress = false;
                ScrollOffset = PreviousScrollValue;
                PreviousScrollValue = 0.0;

                //Update the scroller visibility since we now know the offsets
                setScrollerVisibility();
            }

		}

		private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			setScrollerVisibility();
		}

		private void itemsPresenter_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			setScrollerVisibility();
		}

		/// <summary>
		/// Click first fires on press (ClickMode.Press) and starts a fast scroll, then switches the
		/// mode, so the same button's release fires Click again and drops to a slow scroll. Holding
		/// the button scrolls fast; letting go scrolls slowly.
		/// </summary>
		private void topScroll_Click(object sender, RoutedEventArgs e)
		{
			Button b = sender as Button;
			if (b.ClickMode == ClickMode.Press)
			{
				b.ClickMode = ClickMode.Release;
				scrollFastTop();
			}
			else if (b.ClickMode == ClickMode.Release)
			{
				b.ClickMode = ClickMode.Press;
				scrollTop();
			}
		}

		/// <summary>
		/// Same press and release toggle as topScroll_Click, toward the bottom.
		/// </summary>
		private void bottomScroll_Click(object sender, RoutedEventArgs e)
		{
			Button b = sender as Button;
			if (b.ClickMode == ClickMode.Press)
			{
				b.ClickMode = ClickMode.Release;
				scrollFastBottom();
			}
			else if (b.ClickMode == ClickMode.Release)
			{
				b.ClickMode = ClickMode.Press;
				scrollBottom();
			}
		}

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			// During an item drag, leaving pauses the storyboard instead of scheduling a
			// centering; OnMouseEnter resumes it.
			bool dragInProgress = GetIsItemDragInProgress(this);
			if (!centeringAnimationRunning && !dragInProgress)
				startCenteringDelayTimer();

			if (dragInProgress)
				moveContainer.Pause();
		}

		protected override void OnMouseEnter(MouseEventArgs e)
		{
			base.OnMouseEnter(e);

			if (GetIsItemDragInProgress(this))
				moveContainer.Resume();
		}

		private void centeringDelayTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire once per start.
			stopCenteringDelayTimer();
			if (animationRunning)
				saveCurrentPosition();

			if (SelectedItem != null)
				centerSelectedItem();
		}

		/// <summary>
		/// Two-way bound to the vertical scroll bar's Value in OnApplyTemplate; its change handler
		/// scrolls the ScrollViewer to the new value.
		/// </summary>
		public static readonly DependencyProperty ScrollOffsetProperty =
			DependencyProperty.Register("ScrollOffset", typeof(double), typeof(WaterFallListBox), new PropertyMetadata(0.0, OnScrollOffsetChanged));

		public double ScrollOffset
		{
			get { return (double)GetValue(ScrollOffsetProperty); }
			set { SetValue(ScrollOffsetProperty, value); }
		}

		private static void OnScrollOffsetChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			WaterFallListBox listbox = obj as WaterFallListBox;
			if (listbox != null && listbox.ScrollViewer != null)
			{
				listbox.ScrollViewer.ScrollToVerticalOffset(listbox.ScrollOffset);
			}
		}

		/// <summary>
		/// animationDirection is left as it was, so after a completed scroll another request for
		/// the same direction does nothing until the direction changes.
		/// </summary>
		private void moveContainer_Completed(object sender, EventArgs e)
		{
			animationRunning = false;
			centeringAnimationRunning = false;
		}

		private void vScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// During a drag, each change overwrites the recorded value with the value before that
			// change, and nothing is reported.
			if (IsDragInProgress)
			{
                PreviousScrollValue = e.OldValue;
				return;
			}

			setScrollerVisibility();

			if (SelectionMoved != null)
			{
				// Position is the selection's top relative to the viewport top (selection at 500,
				// offset 420, gives 80), with the viewport height as Maximum; -5000 is sent when
				// nothing is selected.
				SelectionMoved(this, new WaterFallSelectionMovedEventArgs(SelectedIndex < 0 ? -5000.0 : SelectionPosition - ScrollViewer.VerticalOffset, stripHeight));
			}
		}

		/// <summary>
		/// A button left in Release mode (pressed, not yet released) goes back to Press mode
		/// whenever it is enabled or disabled, so its next click starts a fast scroll again.
		/// </summary>
		private void scrollButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			Button b = sender as Button;
			if (b != null && b.ClickMode == ClickMode.Release)
				b.ClickMode = ClickMode.Press;
		}

		private void hideTopScroller()
		{
			if (topScroll == null)
				return;

			topScroll.IsEnabled = false;
		}

		private void hideBottomScroller()
		{
			if (bottomScroll == null)
				return;

			bottomScroll.IsEnabled = false;
		}

		/// <summary>
		/// Less than one pixel to scroll; every scroll and centering path returns early then, which
		/// also keeps setAnimationValues from dividing by zero.
		/// </summary>
		private bool IsSmallSet
		{
			get
			{
				return (ScrollViewer.ScrollableHeight < 1.0);
			}
		}

		/// <summary>
		/// Top button is enabled past 1 pixel of offset, and the bottom button while more than 1
		/// pixel is left below. Example: extent 1000, viewport 300, offset 650 gives 950 &lt; 999,
		/// so the bottom button is enabled; at offset 699 it is disabled.
		/// </summary>
		private void setScrollerVisibility()
		{
			if (ScrollViewer != null)
			{
			    double offset = (IsDragInProgress) ? PreviousScrollValue : ScrollViewer.VerticalOffset;

				if (offset > 1.0)
			        showTopScroller();
			    else
			        hideTopScroller();

                if ((offset + ScrollViewer.ViewportHeight) < (ScrollViewer.ExtentHeight - 1.0))
					showBottomScroller();
				else
					hideBottomScroller();
			}
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			setScrollerVisibility();

			return base.ArrangeOverride(finalSize);
		}
		
		private void showTopScroller()
		{
			if (topScroll == null)
				return;

			topScroll.IsEnabled = true;
		}

		private void showBottomScroller()
		{
			if (bottomScroll == null)
				return;

			bottomScroll.IsEnabled = true;
		}

		private double stripHeight
		{
			get {
				return this.ScrollViewer.ViewportHeight;
			}
		}

		/// <summary>
		/// Clears the centering flag first, so a fast scroll takes over from a centering move; the
		/// target is the largest offset, extent minus viewport.
		/// </summary>
		private void scrollFastBottom()
		{
			centeringAnimationRunning = false;
			if (IsSmallSet)
				return;
			if (animationDirection != ScrollingDirection.FarBottom)
			{
				if (animationRunning)
					saveCurrentPosition();

				animationDirection = ScrollingDirection.FarBottom;
				setAnimationValues(FastDuration, this.ScrollViewer.VerticalOffset, listHeight - stripHeight);
				animationRunning = true;
				moveContainer.Begin();
			}
		}

		/// <summary>
		/// Unlike the fast scroll, this waits while centering runs.
		/// </summary>
		private void scrollBottom()
		{
			if (IsSmallSet)
				return;
			if (!centeringAnimationRunning && animationDirection != ScrollingDirection.Bottom)
			{
				if (animationRunning)
					saveCurrentPosition();

				animationDirection = ScrollingDirection.Bottom;
				setAnimationValues(SlowDuration, this.ScrollViewer.VerticalOffset, listHeight - stripHeight);
				animationRunning = true;
				moveContainer.Begin();
			}
		}

		private void scrollFastTop()
		{
			if (IsSmallSet)
				return;
			
			centeringAnimationRunning = false;
			if (animationDirection != ScrollingDirection.FarTop)
			{
				if (animationRunning)
					saveCurrentPosition();
				animationDirection = ScrollingDirection.FarTop;
				setAnimationValues(FastDuration, this.ScrollViewer.VerticalOffset, 0);
				animationRunning = true;
				moveContainer.Begin();
			}
		}

		private void scrollTop()
		{
			if (IsSmallSet)
				return;

			if (!centeringAnimationRunning && animationDirection != ScrollingDirection.Top)
			{
				if (animationRunning)
					saveCurrentPosition();
				animationDirection = ScrollingDirection.Top;
				setAnimationValues(SlowDuration, this.ScrollViewer.VerticalOffset, 0);
				animationRunning = true;
				moveContainer.Begin();
			}
		}

		private double listHeight
		{
			get {
				return this.ScrollViewer.ExtentHeight;
			}
		}

		/// <summary>
		/// Duration works out to duration × distance / 450, because the length cancels. Example:
		/// extent 1000, viewport 300, 0 to 700 with FastDuration 3000 gives 3000 × 700 / 450 ≈ 4667
		/// ms. The easing is cleared so edge scrolls run linearly; centerSelectedItem sets its ease
		/// after this call.
		/// </summary>
		private void setAnimationValues(double duration, double from, double to)
		{
			double newDuration = 0;
			double length = listHeight - stripHeight;
			double durationRatio = length / SCROLL_DURATION_RATIO;
			if (from > to)
				newDuration = duration * durationRatio * ((from - to) / length);
			else
				newDuration = duration * durationRatio * ((to - from) / length);

			moveContainerAnimation.Duration = TimeSpan.FromMilliseconds(newDuration);
			moveContainerAnimation.From = from;
			moveContainerAnimation.To = to;
			moveContainerAnimation.EasingFunction = null;
		}

		/// <summary>
		/// Height that the canvas's first child asked for in its last measure, or 0 for an empty
		/// canvas.
		/// </summary>
		private double getDesiredHeight(Canvas theCanvas)
		{
			if (theCanvas.Children.Count < 1)
				return 0.0;
			else
				return theCanvas.Children[0].DesiredSize.Height;
		}

		/// <summary>
		/// The timer is created once with the current CenteringDelay. A running timer isn't
		/// restarted, so the delay counts from the first start.
		/// </summary>
		internal void startCenteringDelayTimer()
		{
			if (IsSmallSet)
				return;

			if (centeringDelayTimer == null)
			{
				centeringDelayTimer = new DispatcherTimer();
				centeringDelayTimer.Interval = TimeSpan.FromMilliseconds(CenteringDelay);
				centeringDelayTimer.Tick += new EventHandler(centeringDelayTimer_Tick);
			}
			if (!centeringDelayTimer.IsEnabled)
			{
				centeringDelayTimer.Start();
			}
		}

		internal void stopCenteringDelayTimer()
		{
			if (centeringDelayTimer != null && centeringDelayTimer.IsEnabled)
				centeringDelayTimer.Stop();
		}

		/// <summary>
		/// Pause, not Stop, keeps the animated value where it is. Clearing the flags lets the next
		/// Begin start from the current offset.
		/// </summary>
		private void saveCurrentPosition()
		{
			moveContainer.Pause();
			animationRunning = false;
			animationDirection = ScrollingDirection.None;
			centeringAnimationRunning = false;
		}

		private void centerSelectedItem()
		{
			if (IsSmallSet)
				return;

			// Only single selection is centered; the move runs in a later dispatcher pass, so
			// positions are read then and not during the selection change.
			if (SelectionMode == SelectionMode.Single)
			{
				if (SelectedItem != null)
				{
					if (animationRunning)
						saveCurrentPosition();

					FrameworkElement container = ItemContainerGenerator.ContainerFromItem(SelectedItem) as FrameworkElement;
					if (container != null)
					{
						ScrollViewer.Dispatcher.BeginInvoke(() =>
						{

							double selectionPosition = SelectionPosition;
							double currentPos = this.ScrollViewer.VerticalOffset;
							double finalPos = 0;

							// Example with viewport 300, extent 1000: selection at 100 goes to 0,
							// at 900 goes to 700 (the end), at 500 goes to 350.
							if (CenterVisibleSelection)
							{
								if ((stripHeight / 2) > selectionPosition)
									finalPos = 0;
								else if ((stripHeight / 2) > (listHeight - selectionPosition))
									finalPos = listHeight - stripHeight;
								else
									finalPos = selectionPosition - (stripHeight / 2);

							}
							else
							{
								//make selection can be visible in screen area.
								if (!IsSelectionVisible)
								{
									// Above the viewport: align the item's top with the viewport
									// top. Below it: align the item's bottom with the viewport
									// bottom, e.g. item at 800 with height 40, viewport 300, goes
									// to offset 540.
									if (currentPos > selectionPosition)
									{
										finalPos = selectionPosition;
									}
									else if ((selectionPosition - currentPos) < stripHeight)
									{
										finalPos = currentPos;
									}
									else
									{
										finalPos = selectionPosition - stripHeight + container.RenderSize.Height;
									}
								}
								else
								{
									finalPos = currentPos;
								}
							}


							// The ease is set after setAnimationValues, because that call clears
							// it.
							centeringAnimationRunning = true;
							setAnimationValues(CenteringDuration, currentPos, finalPos);
							moveContainerAnimation.EasingFunction = CenteringEase;
							moveContainer.Begin();
							animationRunning = true;
						});
					}
				}
			}
		}

		/// <summary>
		/// Adds up the rendered heights of the containers before the selected index, e.g. heights
		/// 40, 40, 60 put index 3 at 140. Returns -1 when the selected item has no container, and
		/// indexes without containers add nothing.
		/// </summary>
		private double SelectionPosition
		{
			get
			{
				FrameworkElement con = ItemContainerGenerator.ContainerFromItem(SelectedItem) as FrameworkElement;
				if (con != null)
				{
					double selectionPosition = 0;

					for (int i = 0; i < this.SelectedIndex; i++)
					{
						con = ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
						if (con != null)
							selectionPosition += con.RenderSize.Height;
					}

					return selectionPosition;
				}
				else
				{
					return -1;
				}
			}
		}

		/// <summary>
		/// Only the item's top edge is tested: it is visible when offset ≤ position &lt; offset +
		/// viewport height.
		/// </summary>
		private bool IsSelectionVisible
		{
			get
			{
				FrameworkElement container = ItemContainerGenerator.ContainerFromItem(SelectedItem) as FrameworkElement;
				if (container != null)
				{
					double selectionPosition = SelectionPosition;
					double selectionHeight = container.RenderSize.Height;
					double currentPos = this.ScrollViewer.VerticalOffset;

					if (currentPos > selectionPosition)
						return false;

					if ((selectionPosition - currentPos) < stripHeight)
						return true;

					return false;
				}
				else
				{
					//no selection
					return false;
				}
			}
		}

		protected void setContainerToIsSelected(object item, bool value)
		{
			if (item == null)
				return;

			ListBoxItem c = ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;
			
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			LayoutRoot = GetTemplateChild("LayoutRoot") as Grid;

			itemsPresenter = GetTemplateChild("ItemsPresenter") as FrameworkElement;
			if (itemsPresenter != null)
				itemsPresenter.SizeChanged += itemsPresenter_SizeChanged;

			// The storyboard comes from LayoutRoot's resources, and its first child must be the
			// DoubleAnimation; its target is set to this control.
			moveContainer = LayoutRoot.Resources["moveContainer"] as Storyboard;
			if (moveContainer != null)
			{
				moveContainer.Completed += moveContainer_Completed;
				moveContainerAnimation = moveContainer.Children[0] as DoubleAnimation;
				Storyboard.SetTarget(moveContainerAnimation, this);
			}
			
			SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);

			ScrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer;

			ScrollViewer.SizeChanged += new SizeChangedEventHandler(ScrollViewer_SizeChanged);
			// Applying the ScrollViewer's template here creates its first visual child, where the
			// scroll bar named "VerticalScrollBar" is found.
			ScrollViewer.ApplyTemplate();
			
			vScrollBar = ((FrameworkElement)VisualTreeHelper.GetChild(ScrollViewer, 0)).FindName("VerticalScrollBar") as ScrollBar;
			if (vScrollBar != null)
			{
				vScrollBar.ValueChanged += vScrollBar_ValueChanged;
				// This binding links the scroll bar's Value with ScrollOffset, so setting
				// ScrollOffset moves the scroll bar and the ScrollViewer.
				Binding bind = new Binding("ScrollOffset");
				bind.Source = this;
				bind.Mode = BindingMode.TwoWay;
				vScrollBar.SetBinding(ScrollBar.ValueProperty, bind);
			}
			
			if (CenteringEase == null)
			{
				PowerEase defEase = new PowerEase();
				defEase.EasingMode = EasingMode.EaseOut;
				defEase.Power = 4.0;
				CenteringEase = defEase;
			}

			topScroll = GetTemplateChild("topScroll") as Button;
			if (topScroll != null)
			{
				topScroll.Click += topScroll_Click;
				topScroll.IsEnabledChanged += scrollButton_IsEnabledChanged;
			}

			bottomScroll = GetTemplateChild("bottomScroll") as Button;
			if (bottomScroll != null)
			{
				bottomScroll.Click += bottomScroll_Click;
				bottomScroll.IsEnabledChanged += scrollButton_IsEnabledChanged;
			}

			selectionPreventer = GetTemplateChild("selectionPreventer") as FrameworkElement;
			// Assigning the value to itself applies the stored read-only state to the overlay that
			// was just found.
			this.IsReadOnly = this.IsReadOnly;
		}

		/// <summary>
		/// Position is the selection's top measured from the viewport top, and Maximum is the
		/// viewport height.
		/// </summary>
		public class WaterFallSelectionMovedEventArgs : EventArgs
		{
			public double Position { get; private set; }
			public double Maximum { get; private set; }

			public WaterFallSelectionMovedEventArgs(double position, double maximum)
			{
				Position = position;
				Maximum = maximum;
			}
		}

		/// <summary>
		/// The Far values are the fast scrolls, and None means no edge scroll is under way.
		/// </summary>
		private enum ScrollingDirection
		{
			None = 0,
			Bottom = 1,
			FarBottom = 2,
			Top = 3,
			FarTop = 4,
		}
	}
}
