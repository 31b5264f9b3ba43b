using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// Cycles the strings of ItemSource through PART_TextBlock, using an empty Storyboard purely as
    /// a timer.
    /// </summary>
    public class AdRotator : Control
    {
        /// <summary>
        /// Item source dependency property. This will of type collection of strings.
        /// </summary>
        public static readonly DependencyProperty ItemSourceProperty =
            DependencyProperty.Register("ItemSource", typeof(ObservableCollection<string>),
                                            typeof(AdRotator), new PropertyMetadata(null, OnItemSourceChanged));

        /// <summary>
        /// Text block style property.
        /// </summary>
        public static readonly DependencyProperty TextBlockStyleProperty =
            DependencyProperty.Register("TextBlockStyle", typeof(Style),
                                            typeof(AdRotator), new PropertyMetadata(null));

        /// <summary>
        /// Delay property. This value indicates 
        /// the animation delay between each advertisement.
        /// </summary>
        public static readonly DependencyProperty AnimationDelayProperty =
            DependencyProperty.Register("AnimationDelay", typeof(int), typeof(AdRotator),
                                            new PropertyMetadata(5, OnAnimationDelayChanged));

        /// <summary>
        /// Storyboard object. This is used as the timer to send out
        /// completed event and switch the text.
        /// </summary>
        private Storyboard storyboard = new Storyboard();

        /// <summary>
        /// Text block object.
        /// </summary>
        private TextBlock textBlock;

        /// <summary>
        /// Counter to keep record of the item being show.
        /// </summary>
        private int count;

        /// <summary>
        /// Constructor
        /// </summary>
        public AdRotator()
        {
            this.DefaultStyleKey = typeof(AdRotator);
            // A zero duration makes the first Completed fire at once, so the first switch happens
            // without waiting AnimationDelay.
            storyboard.Duration = TimeSpan.FromSeconds(0);
            // Every tick arrives through Completed; MainGameLoop restarts the storyboard to keep
            // the cycle going.
            storyboard.Completed += new EventHandler(MainGameLoop);
        }
        #region Overrides
        /// <summary>
        /// This method is used to initialize the text to the first item in the list.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template part may be missing, in which case textBlock stays null and no text is
            // ever switched.
            textBlock = GetTemplateChild("PART_TextBlock") as TextBlock;
            if (ItemSource != null && ItemSource.Count > 0)
            {
                textBlock.Text = ItemSource[0];
            }
        }

        #endregion // Overrides

        #region Properties

        /// <summary>
        /// Gets or sets the item source collection.
        /// </summary>
        public ObservableCollection<string> ItemSource
        {
            get { return (ObservableCollection<string>)GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text block style from user.
        /// </summary>
        public Style TextBlockStyle
        {
            get { return (Style)GetValue(TextBlockStyleProperty); }
            set { SetValue(TextBlockStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animation delay value (in seconds) between each advertisement.
        /// </summary>
        public int AnimationDelay
        {
            get { return (int)GetValue(AnimationDelayProperty); }
            set { SetValue(AnimationDelayProperty, value); }
        }

        #endregion // Properties

        #region ValueChangedCallbacks

        /// <summary>
        /// This method is used to update the storyboard duration with the new value.
        /// </summary>
        /// <param name="sender">Sender DependencyObject.</param>
        /// <param name="args">Event args.</param>
        public static void OnAnimationDelayChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as AdRotator).OnAnimationDelayChanged(args);
        }

        /// <summary>
        /// This method is used to update the storyboard duration with the new value.
        /// </summary>
        /// <param name="args">Event args.</param>
        public void OnAnimationDelayChanged(DependencyPropertyChangedEventArgs args)
        {
            // A new delay is also picked up at the next restart, because MainGameLoop sets
            // Duration from AnimationDelay each time.
            storyboard.Duration = TimeSpan.FromSeconds((int)args.NewValue);
        }

        /// <summary>
        /// This will be called when the items source changes. We will need to
        /// add/remove collection changed event handlers and update the text appropriately.
        /// </summary>
        /// <param name="sender">Sender dependency object.</param>
        /// <param name="args">Event args.</param>
        public static void OnItemSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as AdRotator).OnItemSourceChanged(args);
        }

        /// <summary>
        /// This will be called when the items source changes. We will need to
        /// add/remove collection changed event handlers and update the text appropriately.
        /// </summary>
        /// <param name="args">Event args.</param>
        public void OnItemSourceChanged(DependencyPropertyChangedEventArgs args)
        {
            // Unhooking the old collection stops its later changes from restarting this rotator.
            if (args.OldValue != null && args.OldValue is ObservableCollection<string>)
            {
                (args.OldValue as ObservableCollection<string>).CollectionChanged -= value_CollectionChanged;
            }

            if (args.NewValue != null && args.NewValue is ObservableCollection<string>)
            {
                (args.NewValue as ObservableCollection<string>).CollectionChanged += value_CollectionChanged;
            }

            //If the storyboard hasn't began, begin it. This is used to load the ad on initial launch.
            if (storyboard.GetCurrentState() == ClockState.Stopped && args.NewValue != null)
            {
                // An empty collection leaves the storyboard stopped; value_CollectionChanged
                // starts it once items arrive.
                if ((args.NewValue as ObservableCollection<string>).Count > 0)
                {
                    if (textBlock != null)
                    {
                        textBlock.Text = (args.NewValue as ObservableCollection<string>)[0];
                    }
                    // Restores the immediate first tick, since an earlier delay change may have
                    // lengthened Duration.
                    storyboard.Duration = TimeSpan.FromSeconds(0);
                    storyboard.Begin();
                }
            }
        }

        #endregion // ValueChangedCallbacks

        #region Private Methods

        /// <summary>
        /// This method will be called when the storyboard is completed.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event args.</param>
        private void MainGameLoop(object sender, EventArgs e)
        {
            // With one item or fewer the storyboard is not restarted, so rotation stops until the
            // source changes. ItemSource must be non-null here.
            if (textBlock != null && ItemSource.Count > 1)
            {
                // Shows the item at count before advancing, so index 0 is shown again on the first
                // tick after the initial text.
                if (count >= ItemSource.Count) count = 0; // Collection may have shrunk.
                textBlock.Text = ItemSource[count]; // Switch text.
                count++; // Increment counter.

                // Wraps the counter: with 3 items it runs 0, 1, 2, 0, and so on.
                if (count == ItemSource.Count) // Check if last item reached.
                {
                    count = 0;
                }

                // Restart storyboard again
                storyboard.Duration = TimeSpan.FromSeconds(AnimationDelay);
                storyboard.Begin();
            }
        }

        /// <summary>
        /// This event fires when there are any changes to the collection.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event args.</param>
        void value_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //If the storyboard hasn't began, begin it. This is used to load the ad on initial launch.
            if (storyboard.GetCurrentState() != ClockState.Active && ItemSource != null)
            {
                if (ItemSource.Count > 0)
                {
                    if (textBlock != null)
                    {
                        textBlock.Text = ItemSource[0];
                    }
                    // Duration is not reset here, so the first tick waits whatever Duration was
                    // last set.
                    storyboard.Begin();
                }
            }
        }
        #endregion // Private Methods
    }
}
