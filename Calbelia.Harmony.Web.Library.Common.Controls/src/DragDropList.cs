/*
 * DragDropList is a ListBox whose items can be reordered by dragging, driven by a
 * C1DragDropManager assigned through its DragDropManager property. Once each item container is
 * first sized, its first visual child is registered with the manager as a drag source and, when
 * drops are allowed, as a drop target; the template's ScrollViewer becomes a drop target as well.
 * During a drag, DragOver picks a host item and a direction, and an AnimatedSpacer opens a gap by
 * animating that host's margin. CurrentDropIndex reads the drop position back from that spacer. On
 * drop, PreviewItemDrop handlers may cancel or replace the data before TransferElement moves or
 * inserts the item. All spacers of one list share a list, so opening a gap collapses the others.
 */
using C1.Silverlight;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace Calbelia.Harmony.Web.Library.Common.Controls
{

	/// <summary>
	/// A ListBox that can drag and drop items
	/// </summary>
			public class DragDropList : ListBox
			{

					/// <summary>
					/// Backing property for DragIndicatorTemplate, null by default; DragStart uses
					/// it as the ContentTemplate of the marker that follows the pointer.
					/// </summary>
					public static readonly DependencyProperty DragIndicatorTemplateProperty =
						DependencyProperty.Register("DragIndicatorTemplate",
									typeof(DataTemplate), typeof(DragDropList), new PropertyMetadata(null, new PropertyChangedCallback(OnDragIndicatorTemplateChanged)));


					/// <summary>
					/// Raised in the drop handler before anything moves, and only when a dragged
					/// element was found; a handler can set CancelDrop to stop the move or replace
					/// Data so a different object is inserted.
					/// </summary>
					public event EventHandler<DragDropListBoxItemDroppedEventArgs> PreviewItemDrop;

					public DragDropList()
					{
							this.DefaultStyleKey = typeof(DragDropList);
							// AllowDrop starts true, so assigning DragDropManager wires the
							// drop-side handlers unless AllowDrop was turned off before that
							// assignment.
							this.AllowDrop = true;
							// Every AnimatedSpacer this list creates adds itself here, which is
							// how CollapseOthers finds the sibling gaps.
							m_Spacers = new List<AnimatedSpacer>();
					}

					/// <summary>
					/// Watches IsOpen of the Popup that holds the manager's source marker;
					/// pb_PropertyChanged uses it to notice the end of a drag.
					/// </summary>
					PropertyBinder<bool> pb;

					#region Components

					private FrameworkElement mm_CurrentDragSource;
					/// <summary>
					/// Set in DragStart and cleared in DragDone; DragOver and DragDrop prefer it
					/// over the event's DragSource.
					/// </summary>
					private FrameworkElement m_CurrentDragSource
					{
							get { return mm_CurrentDragSource; }
							set { mm_CurrentDragSource = value; }
					}
					/// <summary>
					/// Spacer holding the currently open gap, or null when none is open;
					/// CurrentDropIndex and every drag handler read it.
					/// </summary>
					private AnimatedSpacer m_CurrentSpacer;
					private ScrollViewer m_ScrollViewer;
					/// <summary>
					/// Keeps RegisterScrollViewer from registering the ScrollViewer and creating an
					/// auto-scroller more than once.
					/// </summary>
					private bool m_IsDragDropAttachedToScrollViewer;

					private C1DragDropManager m_DragDropManager;
					private List<AnimatedSpacer> m_Spacers;
					/// <summary>
					/// Set by the first DragOver and cleared when the drag popup closes; until it
					/// is set, popup changes are ignored.
					/// </summary>
					private bool m_DragStarted;
					private DragAutoScroller m_DragAutoScrollerHelper;
					#endregion


					/// <summary>
					/// Identifies the current user drop response
					/// </summary>
					private int CurrentDropIndex
					{
							get
							{
									// With no spacer, or one whose direction is None, the item
									// goes to the end: five items give index 5. GetElementIndex
									// returns -1 when the host's data is not in Items.
									int dropIndex = this.Items.Count;
									if (
											(m_CurrentSpacer != null) && (m_CurrentSpacer.Direction != ExpandDirection.None))
									{

											// An upward gap opens in front of the spacer's host, so
											// the host's index is where the dropped item lands. A
											// downward gap opens after the host, one slot later.
											dropIndex = GetElementIndex(m_CurrentSpacer.Host);
											if (m_CurrentSpacer.Direction == ExpandDirection.Down)
													dropIndex++;
									}
									return dropIndex;
							}
					}

					public C1DragDropManager DragDropManager
					{
							get
							{
									return m_DragDropManager;
							}
							set
							{
									m_DragDropManager = value;


									// Makes the manager's marker over the drag source invisible,
									// so only the target marker shows.
									m_DragDropManager.SourceMarker.Opacity = 0;

									// Drop-side handlers are attached only if AllowDrop is true at
									// assignment time; DragStart is attached regardless, so items
									// can still be dragged out of a list that refuses drops.
									if (AllowDrop)
									{
											m_DragDropManager.DragOver += new DragDropEventHandler(m_DragDropManager_DragOver);
											m_DragDropManager.DragDrop += new DragDropEventHandler(m_DragDropManager_DragDrop);
											m_DragDropManager.DragLeave += new DragDropEventHandler(m_DragDropManager_DragLeave);
									}
									m_DragDropManager.DragStart += new DragDropEventHandler(m_DragDropManager_DragStart);

									// The marker's grandparent is cast to Popup; the binder then
									// reports changes of that popup's IsOpen.
									pb = new PropertyBinder<bool>((m_DragDropManager.SourceMarker.Parent as FrameworkElement).Parent as Popup, "(Popup.IsOpen)");
									pb.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(pb_PropertyChanged);

									// Registration needs both the manager and the template's
									// ScrollViewer, so it is tried here and in OnApplyTemplate,
									// and whichever runs second does the work.
									RegisterScrollViewer();
							}
					}

					public bool AllowDrop { get; set; }

					#region IndicatorTemplate Property

					public DataTemplate DragIndicatorTemplate
					{
							get { return (DataTemplate)GetValue(DragIndicatorTemplateProperty); }
							set { SetValue(DragIndicatorTemplateProperty, value); }
					}

					private static void OnDragIndicatorTemplateChanged(Object d, DependencyPropertyChangedEventArgs args)
					{
							DragDropList list = (DragDropList)d;
							DataTemplate template = (DataTemplate)args.NewValue;
					}
					#endregion

					/// <summary>
					/// When the drag popup closes after a DragOver has run, the drag counts as
					/// finished: the flag is cleared, any gap collapses with animation and
					/// auto-scrolling stops. If DragDrop already ran DragDone, the second call
					/// finds nothing to reset but still stops the timer.
					/// </summary>
					void pb_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
					{
							if (!this.m_DragStarted)
									return;

							bool value = (sender as PropertyBinder<bool>).Value;
							if (!value)
							{
									m_DragStarted = false;
									DragDone(true);
									if (m_DragAutoScrollerHelper != null)
									{
											m_DragAutoScrollerHelper.StopTimer();
									}
							}
					}

					/// <summary>
					/// The gap closes only if the pointer is really outside the ScrollViewer: with
					/// a 200 by 300 viewer, a point at (50, 310) falls outside and collapses it,
					/// while (50, 290) keeps it.
					/// </summary>
					private void m_DragDropManager_DragLeave(object source, DragDropEventArgs e)
					{
							if (m_CurrentSpacer != null && m_ScrollViewer != null)
							{
									var height = m_ScrollViewer.ActualHeight;
									var width = m_ScrollViewer.ActualWidth;
									var bounds = new Rect(0, 0, width, height);
									var pos = e.GetPosition(m_ScrollViewer);

									if (!bounds.Contains(pos))
									{
											m_CurrentSpacer.Collapse();
											m_CurrentSpacer = null;
									}
							}
					}

					private void m_DragDropManager_DragStart(object source, DragDropEventArgs e)
					{

							// Recorded before the ownership check, so a drag that starts in
							// another list is remembered here too.
							m_CurrentDragSource = e.DragSource as FrameworkElement;

							// The target marker is styled only for drags that start inside this
							// list.
							if (GetParentItemsControl(m_CurrentDragSource) != this)
									return;


							m_DragDropManager.TargetMarker.BorderBrush = new SolidColorBrush(Colors.Black);
							m_DragDropManager.TargetMarker.BorderThickness = new Thickness(1);


							// Two extra pixels cover the one-pixel border on both sides, capped at
							// the list width: a 198-wide source in a 180-wide list gives 180.
							double width = Math.Min(((FrameworkElement)e.DragSource).ActualWidth + 2, this.ActualWidth);
							m_DragDropManager.TargetMarker.MaxWidth = width;
							m_DragDropManager.TargetMarker.Width = width;

							m_DragDropManager.TargetMarker.CornerRadius = new CornerRadius(0);
							// The marker shows the dragged item's data through
							// DragIndicatorTemplate, stretched to the marker's width.
							m_DragDropManager.TargetMarker.Child =
									new ContentControl
									{
											Content = ((FrameworkElement)e.DragSource).DataContext,
											ContentTemplate = DragIndicatorTemplate,
											HorizontalAlignment = HorizontalAlignment.Stretch,
											VerticalAlignment = VerticalAlignment.Stretch,
											HorizontalContentAlignment = HorizontalAlignment.Stretch
									};

							// Enables the control directly above the drag source in the visual
							// tree; DragDone does the same when the drag ends.
							Control ctr = VisualTreeHelper.GetParent(m_CurrentDragSource) as Control;
							if (ctr != null)
									ctr.IsEnabled = true;
					}

					void m_DragDropManager_DragDrop(object source, DragDropEventArgs e)
					{

							// Drops whose target lies outside this list, or on a DragDropList with
							// AllowDrop false, are left alone.
							if (GetParentItemsControl(e.DropTarget as FrameworkElement) != this || (
									(e.DropTarget is DragDropList) && !(e.DropTarget as DragDropList).AllowDrop))
									return;

							double currentVerticalOffset = m_ScrollViewer.VerticalOffset;

							FrameworkElement element = null;
							if (this.m_CurrentDragSource != null)
									element = m_CurrentDragSource;
							else
									element = e.DragSource as FrameworkElement;

							// The drop index is taken from the open spacer at this moment.
							DragDropListBoxItemDroppedEventArgs args = new DragDropListBoxItemDroppedEventArgs
									(e, element.DataContext, CurrentDropIndex);

							if (PreviewItemDrop != null && element != null)
									PreviewItemDrop(this, args);

							if (!args.CancelDrop)
							{

									// Marking the spacer as collapsing keeps CollapseOthers, run
									// when RemoveItem shows its own spacer, from animating this
									// one; DragDone then disposes it at once.
									if (m_CurrentSpacer != null)
											m_CurrentSpacer.IsCollapsing = true;
									TransferElement(element, CurrentDropIndex, args.Data);

									// Selects the inserted data; TransferElement also schedules a
									// SelectedIndex update through the Dispatcher.
									this.SelectedItem = args.Data;

							}

							// Runs whether or not the drop was cancelled, resetting the drag
							// source and removing any gap without animation.
							DragDone(false);
					}

					/// <summary>
					/// Controls the DragDropList Bus logic
					/// </summary>
					/// <param name="source"></param>
					/// <param name="e"></param>
					void m_DragDropManager_DragOver(object source, DragDropEventArgs e)
					{
							// Lets pb_PropertyChanged react once the popup closes.
							m_DragStarted = true;
							if (GetParentItemsControl(e.DropTarget as FrameworkElement) != this)
									return;

							// Check whether we have to make a new AnimatedSpacer or whether we can reuse our current Spacer

							FrameworkElement el = e.DropTarget as FrameworkElement;
							FrameworkElement originalElement = null;
							if (this.m_CurrentDragSource != null)
									originalElement = m_CurrentDragSource;
							else
									originalElement = e.DragSource as FrameworkElement;

							bool isLast;

							ExpandDirection direction;

							// The pointer is over the ScrollViewer itself rather than an item.
							// Work continues only when a spacer is open, the list has items and
							// the pointer is below the middle of the last item; then the last item
							// becomes the target.
							if (e.DropTarget is ScrollViewer)
							{
									bool abortMethod = true;
									if ((m_CurrentSpacer != null) && (this.Items.Count > 0))
									{
											// The container's first visual child is the element
											// registered for drag and drop, which is what spacers
											// host.
											FrameworkElement lastContainer = this.ItemContainerGenerator.ContainerFromIndex(this.Items.Count - 1) as FrameworkElement;
											if (lastContainer != null && VisualTreeHelper.GetChildrenCount(lastContainer) > 0)
											{
													lastContainer = VisualTreeHelper.GetChild(lastContainer, 0) as FrameworkElement;
													double lastElTop = this.ActualHeight;
													// If the transform throws, lastElTop keeps the
													// list's height, so the test below compares against
													// a point below the list.
													try
													{
															lastElTop = lastContainer.TransformToVisual(this).Transform(new Point(0, 0)).Y;
													}
													catch { }

													// A last item at top 120 and 40 high retargets once
													// the pointer passes y = 140.
													if (lastElTop + (lastContainer.ActualHeight / 2) < e.GetPosition(this).Y)
													{
															// Nothing changes when the spacer already sits on
															// the last item with direction None.
															if ((m_CurrentSpacer.Host != lastContainer) ||
																	(m_CurrentSpacer.Direction != ExpandDirection.None))
															{
																	el = lastContainer;
																	abortMethod = false;
															}
													}
											}
									}
									if (abortMethod)
											return;
							}


							double y = e.GetPosition(el).Y;

							isLast = (GetElementIndex(el) == this.Items.Count - 1) ? true : false;

							// The upper half of an item opens a gap above it; the lower half moves
							// the target to the next item, still upward, so only the last item
							// gets a downward gap. In a 40-high item, y = 25 exceeds 20 and picks
							// the next item.
							direction = ExpandDirection.Up;
							if (y > el.ActualHeight / 2)
							{
									if (isLast)
											direction = ExpandDirection.Down;
									else
											el = DragDropList.NextElement(el);
							}

							ModifierKeys m = Keyboard.Modifiers;


							// On the last item, crossing its middle flips the existing spacer's
							// direction and moves the gap to the other side in one animation
							// instead of creating a new spacer.
							if (isLast && m_CurrentSpacer != null && m_CurrentSpacer.Host == el
									&& m_CurrentSpacer.Direction != direction)
							{
									m_CurrentSpacer.Direction = direction;
									m_CurrentSpacer.ExpandToAndCollapse(el.ActualHeight);
							}
							else
							{
									if (m_CurrentSpacer != null && el != null)
									{

											// Any open gap with another host or direction
											// collapses before a new one is made.
											if (m_CurrentSpacer.Host != el ||
												  m_CurrentSpacer.Direction != direction
											  )
											{
													m_CurrentSpacer.Collapse();
													m_CurrentSpacer = null;
											}
									}


									if (m_CurrentSpacer == null || m_CurrentSpacer.Host != el ||
												m_CurrentSpacer.Direction != direction)
									{

											// create a new AnimatedSpacer

											m_CurrentSpacer = new AnimatedSpacer(el, direction, m_Spacers);

											// A gap directly before the source, or before the item
											// after it, marks a drop that changes nothing, so the
											// spacer is shown at zero size; TransferElement skips
											// the same two indexes.
											if (el != originalElement && el != DragDropList.NextElement(originalElement))
											{
													m_CurrentSpacer.ExpandTo(el.ActualHeight);
											}
											else
											{
													m_CurrentSpacer.Show(0);
											}
									}
							}
					}


					/// <summary>
					/// Registers an item container for drag and drop once it has been sized
					/// </summary>
					private void ItemContainers_SizeChanged(object sender, SizeChangedEventArgs e)
					{
							FrameworkElement el = sender as FrameworkElement;

							// The handler detaches itself, so each container is registered only on
							// its first size change, once it has a visual child.
							el.SizeChanged -= new SizeChangedEventHandler(ItemContainers_SizeChanged);

							if (m_DragDropManager != null)
							{
									// The container's first visual child is registered, matching
									// the elements DragOver, NextElement and spacers work with;
									// dragging moves without a modifier key.
									m_DragDropManager.RegisterDragSource
									(
											VisualTreeHelper.GetChild(el, 0) as UIElement,
											DragDropEffect.Move,
											ModifierKeys.None
									);

									if (AllowDrop)
									{
											m_DragDropManager.RegisterDropTarget
													(VisualTreeHelper.GetChild(el, 0) as UIElement, true);
									}
							}
					}

					void DragAutoScrollerHelper_Scrolling(object sender, EventArgs e)
					{
							// Once the auto-scroller moves the content, the open gap is closed so
							// the next DragOver builds one for the item now under the pointer.
							if (m_CurrentSpacer != null && m_CurrentSpacer.Direction != ExpandDirection.None)
							{
									m_CurrentSpacer.Collapse();
									m_CurrentSpacer = null;
							}
					}

					/// <summary>
					/// animated is true when the popup closes and false after a drop, where Dispose
					/// resets the host margin at once because the item has already moved.
					/// </summary>
					private void DragDone(bool animated)
					{

							if (m_CurrentDragSource != null)
							{
									Control ctr = VisualTreeHelper.GetParent(m_CurrentDragSource) as Control;
									if (ctr != null)
											ctr.IsEnabled = true;
									m_CurrentDragSource = null;
							}

							if (m_CurrentSpacer != null)
							{
									if (animated)
									{
											m_CurrentSpacer.Collapse();
									}
									else
									{
											m_CurrentSpacer.Dispose();
									}

									m_CurrentSpacer = null;
							}
					}

					/// <summary>
					/// Transfers an element to a different index in a DragDropList
					/// </summary>
					private void TransferElement(FrameworkElement element, int newIndex, object dataContext)
					{
							object data = dataContext;
							object elementDataContext = element.DataContext;

							// A null dragged data or null drop data leaves both lists unchanged.
							if (data == null || elementDataContext == null)
									return;

							// Only a move within this list removes the item first; from another
							// list the item is only inserted here.
							if (GetParentItemsControl(element) == this)
							{
									// we're dragging onto our self, shuffle the item around

									int oldIndex = this.Items.IndexOf(elementDataContext);
									// Old index 2 with new index 2 or 3 is a no-op, matching the
									// zero-size spacer case in DragOver.
									if (oldIndex == newIndex || oldIndex + 1 == newIndex) return;

									double lastHeight = element.ActualHeight;

									DragDropList.RemoveItem(this, elementDataContext, true);

									// Moving down shifts the target by one after the removal: old
									// 2 and new 5 insert at 4; old 5 and new 2 stay at 2.
									if (oldIndex < newIndex)
											newIndex = newIndex - 1; // due to the removal
							}

							this.InsertItem(this, data, newIndex);


							// The selection is deferred through the Dispatcher so it runs after
							// the current handler, following the SelectedItem set in DragDrop.
							this.Dispatcher.BeginInvoke((System.Action)(() =>
							{
									this.SelectedIndex = newIndex;
							})
							);


					}

					/// <summary>
					/// Returns the parent ItemsControl of a FrameworkElement (if available)
					/// </summary>
					internal static ItemsControl GetParentItemsControl(FrameworkElement el)
					{
							// Returns null when GetParentOfType yields something other than an
							// ItemsControl.
							return el.GetParentOfType(typeof(ItemsControl)) as ItemsControl;
					}


					private void InsertItem(ItemsControl targetList, object item, int index)
					{

							// A negative index is ignored; an index at or past Count appends, so
							// with three items both 3 and 7 add at the end.
							if (index < 0)
									return;

							if (targetList.ItemsSource == null)
							{
									if (index >= targetList.Items.Count)
											targetList.Items.Add(item);
									else
											targetList.Items.Insert(index, item);
							}
							else
							{
									// With an ItemsSource the change goes to that source, which
									// must be an IList; any other source throws ArgumentException.
									if (targetList.ItemsSource is IList)
									{
											if (index >= targetList.Items.Count)
													(targetList.ItemsSource as IList).Add(item);
											else
													(targetList.ItemsSource as IList).Insert(index, item);
									}
									else
											throw new ArgumentException
													(
															string.Format
																	(
																			"{0}.{1} requires ItemsSource to be an IList.",
																			GetType().Name,
																			"InsertItem"
																	)
													);
							}
					}

					internal static void RemoveItem(ItemsControl sourceList, object item, bool animated)
					{
							// The container, its height and the following element are read before
							// removal, while the container still exists.
							FrameworkElement el = sourceList.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

							double lastHeight = el.ActualHeight;
							FrameworkElement nextElement = DragDropList.NextElement(el);

							if (sourceList.ItemsSource == null)
							{
									sourceList.Items.Remove(item);
							}
							else
							{
									if (sourceList.ItemsSource is IList)
									{
											(sourceList.ItemsSource as IList).Remove(item);
									}
									else
											throw new ArgumentException
													(
															string.Format
																	(
																			"{0}.{1} requires ItemsSource to be an IList.",
																			typeof(DragDropList).GetType().Name,
																			"RemoveItem"
																	)
													);
							}

							// When animated, a spacer on the next item opens to the removed item's
							// height and collapses at once, so items below slide up. This casts
							// sourceList to DragDropList to reach its shared spacer list.
							if (animated && nextElement != null)
							{
									AnimatedSpacer spacer = new AnimatedSpacer(nextElement,
											ExpandDirection.Up, (sourceList as DragDropList).m_Spacers);
									spacer.Show(lastHeight);
									spacer.Collapse();
							}
					}

					private int GetElementIndex(FrameworkElement el)
					{
							ItemsControl parentList = GetParentItemsControl(el);

							// When the same object appears twice in Items, IndexOf gives its first
							// position.
							if (el.DataContext != null && parentList != null)
									return parentList.Items.IndexOf(el.DataContext);
							else
									return -1;
					}


					private FrameworkElement PreviousElement(FrameworkElement current)
					{
							if (current == null)
									return null;

							FrameworkElement previousElement = null;

							ItemsControl parentList = GetParentItemsControl(current);
							if (parentList != null)
							{

									// Returns null for the first item, for an element without a
									// parent ItemsControl, or when its data is not found.
									int currentIndex = parentList.Items.IndexOf(current.DataContext);
									if (currentIndex > 0)
									{
											previousElement = VisualTreeHelper.GetChild(parentList.ItemContainerGenerator.
													ContainerFromIndex(currentIndex - 1), 0) as FrameworkElement;
									}
							}

							return previousElement;
					}

					internal static FrameworkElement NextElement(FrameworkElement current)
					{
							if (current == null)
									return null;

							FrameworkElement nextElement = null;

							ItemsControl parentList = GetParentItemsControl(current);
							if (parentList != null)
							{
									int currentIndex = parentList.Items.IndexOf(current.DataContext);
									// Returns null for the last item, for data not in the list, or
									// when no container exists yet for the next index.
									if (currentIndex > -1 && currentIndex < parentList.Items.Count - 1)
									{
											DependencyObject child = parentList.ItemContainerGenerator.
													ContainerFromIndex(currentIndex + 1);

											if (child != null)
													nextElement = VisualTreeHelper.GetChild(child, 0)
															as FrameworkElement;
									}

							}

							return nextElement;
					}


					private void RegisterScrollViewer()
					{
							// All four conditions must hold, and the guard flag makes registration
							// happen only once.
							if (m_ScrollViewer != null && m_DragDropManager != null && !m_IsDragDropAttachedToScrollViewer
									&& this.AllowDrop)
							{
									m_DragDropManager.RegisterDropTarget(m_ScrollViewer, true);
									m_IsDragDropAttachedToScrollViewer = true;

									// The auto-scroller's Scrolling event closes the open gap
									// while content moves.
									m_DragAutoScrollerHelper = new DragAutoScroller(m_ScrollViewer, m_DragDropManager);
									m_DragAutoScrollerHelper.Scrolling += new EventHandler(DragAutoScrollerHelper_Scrolling);
							}
					}

					#region overrides

					protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
					{
							base.PrepareContainerForItemOverride(element, item);

							(element as FrameworkElement).SizeChanged +=
									new SizeChangedEventHandler(ItemContainers_SizeChanged);
					}

					public override void OnApplyTemplate()
					{
							base.OnApplyTemplate();

							// The template must contain a part named ScrollViewer of that type, or
							// this direct cast throws.
							m_ScrollViewer = (ScrollViewer)this.GetTemplateChild("ScrollViewer");
							RegisterScrollViewer();
					}
					#endregion


					internal static FrameworkElement RootVisual;
			}
			/// <summary>
			/// Animated spacers (make blank space between elements) used by DragDropList
			/// </summary>
			internal class AnimatedSpacer : IDisposable
			{
					/// <summary>
					/// A spacer adds itself to the shared list at once, so CollapseOthers in any
					/// sibling can reach it.
					/// </summary>
					public AnimatedSpacer(FrameworkElement host, ExpandDirection direction, List<AnimatedSpacer> parentList)
					{

							this.AnimationDuration = TimeSpan.FromMilliseconds(300);
							this.Host = host;
							this.Direction = direction;

							if (parentList != null)
							{
									m_ParentList = parentList;
									m_ParentList.Add(this);
							}
					}

					public FrameworkElement Host { get; set; }
					public Duration AnimationDuration { get; set; }
					public ExpandDirection Direction { get; set; }
					public bool IsCollapsing { get; set; }

					private List<AnimatedSpacer> m_ParentList;
					private Storyboard m_ExpandAnimation;
					private Storyboard m_CollapseAnimation;
					/// <summary>
					/// NaN means never expanded; the first Show or Expand sets it to 0, and
					/// Collapse and Dispose write it back to the direction's side of the margin.
					/// </summary>
					private double m_OriginalValue = double.NaN;

					public void Collapse()
					{

							// Set first so CollapseOthers in other spacers does not start this
							// collapse again.
							this.IsCollapsing = true;

							// Pausing a running expansion keeps the two storyboards from fighting
							// over the margin.
							if (m_ExpandAnimation != null && m_ExpandAnimation.GetCurrentState() == ClockState.Active)
							{
									m_ExpandAnimation.Pause();
							}

							// Target margin with only the direction's side restored: top 40 with
							// Up animates to top 0.
							Thickness t = SetThicknessMember(Host.Margin, m_OriginalValue, this.Direction);

							// start collapse animation


							if (m_CollapseAnimation == null)
							{
									m_CollapseAnimation = new Storyboard();
									m_CollapseAnimation.Completed += new EventHandler(m_CollapseAnimation_Completed);
							}
							else
							{
									m_CollapseAnimation.Stop();
									m_CollapseAnimation.Children.Clear();
							}

							m_CollapseAnimation.Children.Add(UserControls.DragDropInputsListBox.ThicknessAnimation.Create(this.Host, FrameworkElement.MarginProperty,
									AnimationDuration, Host.Margin, t));


							m_CollapseAnimation.Begin();
					}

					void m_CollapseAnimation_Completed(object sender, EventArgs e)
					{
							// When the collapse animation ends, the spacer resets its host and
							// leaves the shared list.
							Dispose();
					}

					public void ExpandTo(double distance)
					{

							if (double.IsNaN(m_OriginalValue))
							{
									m_OriginalValue = 0;
							}

							// Only the direction's side changes: distance 40 with Up animates Top
							// to 40 over 300 ms.
							Thickness expandedThickness = SetThicknessMember(Host.Margin, distance, this.Direction);


							if (m_CollapseAnimation != null && m_CollapseAnimation.GetCurrentState() == ClockState.Active)
							{
									m_CollapseAnimation.Pause();
							}



							if (m_ExpandAnimation == null)
							{
									m_ExpandAnimation = new Storyboard();
							}
							else
							{
									m_ExpandAnimation.Stop();
									m_ExpandAnimation.Children.Clear();
							}

							m_ExpandAnimation.Children.Add(
									UserControls.DragDropInputsListBox.ThicknessAnimation.Create
									(
											this.Host, FrameworkElement.MarginProperty, AnimationDuration, Host.Margin, expandedThickness
									)
							);

							m_ExpandAnimation.Begin();

							// Collapsing the other non-collapsing spacers leaves a single open
							// gap.
							this.CollapseOthers();
					}

					/// <summary>
					/// Used after Direction has been flipped, so the gap moves to the other side of
					/// the host in one animation.
					/// </summary>
					public void ExpandToAndCollapse(double distance)
					{
							if (double.IsNaN(m_OriginalValue))
							{
									m_OriginalValue = 0;
							}

							if (m_CollapseAnimation != null && m_CollapseAnimation.GetCurrentState() == ClockState.Active)
							{
									m_CollapseAnimation.Pause();
							}
							Thickness expandedThickness;

							if (m_ExpandAnimation == null)
							{
									m_ExpandAnimation = new Storyboard();
							}
							else
							{
									// Stopping a storyboard resets the animated margin, so the
									// current value is written back so the new animation starts
									// from where the gap is.
									Thickness origThickness = this.Host.Margin;

									m_ExpandAnimation.Stop();

									this.Host.Margin = origThickness;

									m_ExpandAnimation.Children.Clear();
							}
							// First change the direction to collapse animation

							expandedThickness = SetThicknessMember(Host.Margin, m_OriginalValue,
									OppositeDirection(this.Direction));


							// now change the direction to expand animation

							expandedThickness = SetThicknessMember(expandedThickness, distance, this.Direction);



							m_ExpandAnimation.Children.Add(
											UserControls.DragDropInputsListBox.ThicknessAnimation.Create(this.Host, FrameworkElement.MarginProperty, this.AnimationDuration,
													this.Host.Margin, expandedThickness)
									);

							m_ExpandAnimation.Begin();

							CollapseOthers();
					}

					/// <summary>
					/// Translates an ExpandDirection to it's inverse direction
					/// </summary>
					private static ExpandDirection OppositeDirection(ExpandDirection d)
					{
							// Down, and any other value, map to Up.
							switch (d)
							{
									case ExpandDirection.Left:
											return ExpandDirection.Right;

									case ExpandDirection.Up:
											return ExpandDirection.Down;

									case ExpandDirection.Right:
											return ExpandDirection.Left;

									default:
											return ExpandDirection.Up;
							}
					}

					/// <summary>
					/// Resets without animation: both storyboards are paused, the margin side gets
					/// its original value and the spacer leaves the shared list.
					/// </summary>
					public void Dispose()
					{
							this.IsCollapsing = true;

							if (m_ExpandAnimation != null && m_ExpandAnimation.GetCurrentState() == ClockState.Active)
							{
									m_ExpandAnimation.Pause();
							}

							if (m_CollapseAnimation != null && m_CollapseAnimation.GetCurrentState() == ClockState.Active)
							{
									m_CollapseAnimation.Pause();
							}



							this.Host.Margin = SetThicknessMember(Host.Margin, this.m_OriginalValue,
									Direction);



							if (m_ParentList != null && m_ParentList.Contains(this))
							{
									m_ParentList.Remove(this);
							}
							m_ParentList = null;
					}

					/// <summary>
					/// Sets the margin at once; a zero distance shows an empty gap without touching
					/// other spacers, while a positive one collapses them.
					/// </summary>
					public void Show(double distance)
					{

							if (m_ExpandAnimation != null && m_ExpandAnimation.GetCurrentState() == ClockState.Active)
							{
									m_ExpandAnimation.Pause();
							}

							if (m_CollapseAnimation != null && m_CollapseAnimation.GetCurrentState() == ClockState.Active)
							{
									m_CollapseAnimation.Pause();
							}
							if (double.IsNaN(m_OriginalValue))
							{
									m_OriginalValue = 0;
							}
							this.Host.Margin = SetThicknessMember(Host.Margin, distance,
									this.Direction);


							if (distance > 0)
							{
									CollapseOthers();
							}

					}

					private void CollapseOthers()
					{
							// Walking backwards keeps the remaining indexes valid if an entry is
							// removed during the loop; spacers already collapsing are skipped.
							for (int i = m_ParentList.Count - 1; i > -1; i--)
							{
									if (m_ParentList[i] != this && m_ParentList[i].IsCollapsing == false)
									{
											m_ParentList[i].Collapse();
									}
							}
					}

					/// <summary>
					/// Thickness is a struct, so a changed copy is returned; None leaves every side
					/// as it was.
					/// </summary>
					private static Thickness SetThicknessMember(Thickness t, double value, ExpandDirection direction)
					{
							Thickness thickness = t;
							switch (direction)
							{
									case ExpandDirection.Left:
											thickness.Left = value;
											break;
									case ExpandDirection.Up:
											thickness.Top = value;
											break;
									case ExpandDirection.Right:
											thickness.Right = value;
											break;
									case ExpandDirection.Down:
											thickness.Bottom = value;
											break;
							}

							return thickness;
					}

					private static double GetThicknessMember(Thickness t, ExpandDirection direction)
					{
							// None, and any other value, read as 0.
							switch (direction)
							{
									case ExpandDirection.Left:
											return t.Left;

									case ExpandDirection.Up:
											return t.Top;

									case ExpandDirection.Right:
											return t.Right;

									case ExpandDirection.Down:
											return t.Bottom;

									default:
											return 0;
							}
					}



					public override string ToString()
					{
							if (this.Host != null)
							{
									// Shows the host's data and the direction, such as "Item3,
									// Up".
									return string.Format("{0}, {1}", this.Host.DataContext, this.Direction);
							}
							else
							{
									return base.ToString();
							}
					}
			}



			public class DragDropListBoxItemDroppedEventArgs : EventArgs
			{
					/// <summary>
					/// CancelDrop starts false, so the drop goes ahead unless a handler sets it.
					/// </summary>
					public DragDropListBoxItemDroppedEventArgs(DragDropEventArgs e, object data, int index)
					{
							Data = data;
							this.C1DragDropEventArgs = e;
							NewIndex = index;
							CancelDrop = false;
					}

					public object Data { get; set; }
					public DragDropEventArgs C1DragDropEventArgs { get; private set; }
					public int NewIndex { get; set; }
					public bool CancelDrop { get; set; }

					/// <summary>
					/// Computed on each read from the manager's event data; null when the source
					/// has no ItemsControl ancestor.
					/// </summary>
					public ItemsControl DragSourceItemsControl
					{
							get
							{
									return DragDropList.GetParentItemsControl(C1DragDropEventArgs.DragSource as FrameworkElement);
							}
					}

					/// <summary>
					/// Computed the same way from the drop target.
					/// </summary>
					public ItemsControl DropTargetItemsControl
					{
							get
							{
									return DragDropList.GetParentItemsControl(C1DragDropEventArgs.DropTarget as FrameworkElement);
							}
					}
			}



}
