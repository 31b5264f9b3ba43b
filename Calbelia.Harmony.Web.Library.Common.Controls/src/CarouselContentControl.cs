using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// Represents a control that provides a carousel like scrolling effect for the content.
    /// </summary>
    public class CarouselContentControl : Control
    {
        #region Constants

        /// <summary>
        /// Left scroll button control name.
        /// </summary>
        private const String PARTLEFTSCROLLBUTTON = "PART_LeftScrollButton";

        /// <summary>
        /// Right scroll button control name.
        /// </summary>
        private const String PARTRIGHTSCROLLBUTTON = "PART_RightScrollButton";

        /// <summary>
        /// Content presenter control name.
        /// </summary>
        private const String PARTCONTENTPRESENTER = "PART_Content";

        /// <summary>
        /// The root grid control name.
        /// </summary>
        private const String PARTLAYOUTROOT = "PART_LayoutRoot";
                
        /// <summary>
        /// Animation name for the content.
        /// </summary>
        private const string CONTENTANIMATION = "ContentAnimation";

        #endregion

        #region Fields

        /// <summary>
        /// Right scroll button control to move through the content in left to right direction.
        /// </summary>
        private Button rightScrollButton;

        /// <summary>
        /// Left scroll button control to move back and forth in right to left direction.
        /// </summary>
        private Button leftScrollButton;

        /// <summary>
        /// Content presenter control that displays the content.
        /// </summary>
        private ContentPresenter contentPresenter;

        /// <summary>
        /// Bank grid containing required controls for the library carousel.
        /// </summary>
        private Grid contentGrid;

        /// <summary>
        /// Flag to check whether the items control has any items.
        /// </summary>
        private bool isLoadContent;

        #endregion
        #region Dependency properties

        /// <summary>
        /// Dependency property for left scroll button visibility.
        /// </summary>
        public static readonly DependencyProperty LeftScrollButtonVisibilityProperty =
            DependencyProperty.Register("LeftScrollButtonVisibility", typeof(Visibility), typeof(CarouselContentControl),
                                                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Dependency property for carousel collection.
        /// </summary>
        public static readonly DependencyProperty CarouselItemsProperty =
            DependencyProperty.Register("CarouselItems", typeof(ObservableCollection<object>), typeof(CarouselContentControl),
                                                new PropertyMetadata(null, OnCarouselItemsChanged));

        /// <summary>
        /// Dependency property for right scroll button visibility.
        /// </summary>
        public static readonly DependencyProperty RightScrollButtonVisibilityProperty =
            DependencyProperty.Register("RightScrollButtonVisibility", typeof(Visibility), typeof(CarouselContentControl),
                                                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Dependency property for carousel item template.
        /// </summary>
        public static readonly DependencyProperty CarouselItemTemplateProperty =
            DependencyProperty.Register("CarouselItemTemplate", typeof(DataTemplate), typeof(CarouselContentControl),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for current carousel item.
        /// </summary>
        public static readonly DependencyProperty CurrentCarouselItemProperty =
            DependencyProperty.Register("CurrentCarouselItem", typeof(object), typeof(CarouselContentControl),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for current carousel item index.
        /// </summary>
        public static readonly DependencyProperty CurrentCarouselItemIndexProperty =
            DependencyProperty.Register("CurrentCarouselItemIndex", typeof(Int32), typeof(CarouselContentControl),
                                                new PropertyMetadata(-1));

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CarouselContentControl"/> class.
        /// </summary>
        public CarouselContentControl()
        {
            // The constructor gives every instance its own collection, since a reference-type
            // default in PropertyMetadata would be shared by all instances.
            this.DefaultStyleKey = typeof(CarouselContentControl);
            RightScrollButtonVisibility = Visibility.Visible;
            LeftScrollButtonVisibility = Visibility.Visible;
            // The property callback moves the handler to whichever collection is assigned.
            CarouselItems = new ObservableCollection<Object>();
        }        

        /// <summary>
        /// Moves the collection changed handler to the newly assigned collection.
        /// </summary>
        /// <param name="d">Control whose property changed.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnCarouselItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CarouselContentControl control = (CarouselContentControl)d;
            ObservableCollection<object> oldItems = e.OldValue as ObservableCollection<object>;
            ObservableCollection<object> newItems = e.NewValue as ObservableCollection<object>;
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= control.CarouselItems_CollectionChanged;
            }
            control.isLoadContent = false;
            control.CurrentCarouselItemIndex = -1;
            if (newItems != null)
            {
                newItems.CollectionChanged += control.CarouselItems_CollectionChanged;
                control.CarouselItems_CollectionChanged(newItems, null);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets left scroll button visibility.
        /// </summary>
        public Visibility LeftScrollButtonVisibility
        {
            get { return (Visibility)GetValue(LeftScrollButtonVisibilityProperty); }
            set { SetValue(LeftScrollButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets right scroll button visibility.
        /// </summary>
        public Visibility RightScrollButtonVisibility
        {
            get { return (Visibility)GetValue(RightScrollButtonVisibilityProperty); }
            set { SetValue(RightScrollButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets carousel items collection.
        /// </summary>
        public ObservableCollection<object> CarouselItems
        {
            get { return (ObservableCollection<Object>)GetValue(CarouselItemsProperty); }
            set { SetValue(CarouselItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets carousel item template.
        /// </summary>
        public DataTemplate CarouselItemTemplate
        {
            get { return (DataTemplate)GetValue(CarouselItemTemplateProperty); }
            set { SetValue(CarouselItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets current carousel item.
        /// </summary>
        public Object CurrentCarouselItem
        {
            get { return (Object)GetValue(CurrentCarouselItemProperty); }
            set { SetValue(CurrentCarouselItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets current carousel item index.
        /// </summary>
        public int CurrentCarouselItemIndex
        {
            get { return (int)GetValue(CurrentCarouselItemIndexProperty); }
            set { SetValue(CurrentCarouselItemIndexProperty, value); }
        }
        #endregion

        #region Control overrides
        /// <summary>
        /// When overridden in a derived class, is invoked after the application of the template.
        /// For CCC specific, this method was overriden to handle button click events.
        /// And to load content on start up.
        /// </summary>
        public override void OnApplyTemplate()
        {
            //Get controls based on its template part names.
            leftScrollButton = GetTemplateChild(PARTLEFTSCROLLBUTTON) as Button;

            rightScrollButton = GetTemplateChild(PARTRIGHTSCROLLBUTTON) as Button;

            contentPresenter = GetTemplateChild(PARTCONTENTPRESENTER) as ContentPresenter;

            contentGrid = GetTemplateChild(PARTLAYOUTROOT) as Grid;

            //If left button control is present, add its click event to the button.
            if (leftScrollButton != null)
            {
                leftScrollButton.Click += leftScrollButton_Click;
            }

            //If right button control is present, add its click event to the button.
            if (rightScrollButton != null)
            {
                rightScrollButton.Click += rightScrollButton_Click;
            }

            // The base call comes after the handlers are attached; the initial item is set only
            // once the parts are known.
            base.OnApplyTemplate();

            //Once its template is applied and content is loaded on this control,
            //We will set the initial values to the control.
            //Set current carousel index and item to the content presenter.
            if (isLoadContent)
            {
                // Starting at 0 and then calling HandleMouseClick(0) shows the first item, starts
                // the animation and sets the buttons.
                CurrentCarouselItemIndex = 0;
                CurrentCarouselItem = CarouselItems[CurrentCarouselItemIndex]; 

                //Mouse button event to add animation
                HandleMouseClick(0);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// To check whether the carousel item doesnt have any items.
        /// </summary>
        /// <param name="sender">Control that invoked the event.</param>
        /// <param name="e">Event arguments.</param>
        void CarouselItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //Set the flag as true if the collection has any items and false otherwise.
            if (CarouselItems.Count > 0)
            {
                // Lets OnApplyTemplate know whether there is a first item to show.
                isLoadContent = true;
            }
            else
            {
                isLoadContent = false;
            }
        }

        /// <summary>
        /// To move to the right(next content on the list) control click
        /// </summary>
        /// <param name="sender">Control that invoked the event.</param>
        /// <param name="e">Event arguments.</param>
        void rightScrollButton_Click(object sender, RoutedEventArgs e)
        {
            HandleMouseClick(1);
        }

        /// <summary>
        /// To move to the left(previous content on the list) control click
        /// </summary>
        /// <param name="sender">Control that invoked the event.</param>
        /// <param name="e">Event arguments.</param>
        void leftScrollButton_Click(object sender, RoutedEventArgs e)
        {
            HandleMouseClick(-1);
        }
        #endregion

       #region Methods
        /// <summary>
        /// To loads the previous or the next content on the collection,
        /// Do the animation for the selected content and
        /// Show/Hides the right or left scroll button.
        /// </summary>
        /// <param name="incrementValue">1 for next and -1 for previous content</param>
        public void HandleMouseClick(int incrementValue)
        {
            // A null part, missing storyboard resource or out-of-range index ends up in the empty
            // catch below, so the control simply does nothing.
            try
            {
                //Gets current carousel index
                int requiredIndex = CurrentCarouselItemIndex + incrementValue;

                //Increment/Decrement the index value
                if (requiredIndex >= 0 && requiredIndex < CarouselItems.Count)
                {
                    // An index outside 0..Count-1 is ignored, so the carousel does not wrap; for
                    // example, right on the last of 5 items stays at 4.
                    CurrentCarouselItemIndex = requiredIndex;

                    //Load items present in the carousel list based on the index value
                    CurrentCarouselItem = this.CarouselItems[CurrentCarouselItemIndex];

                    ((FrameworkElement)this.contentPresenter).Opacity = 0;

                    //Starts animiation for the content presenter.
                    (this.contentGrid.Resources[CONTENTANIMATION] as Storyboard).Begin();
                }

                //Items with single content
                if (CarouselItems.Count == 1)
                {
                    //Hide both scroll buttons
                    LeftScrollButtonVisibility = Visibility.Collapsed;
                    // A single item gets no buttons. An empty list falls through to the checks
                    // below using the old index.
                    RightScrollButtonVisibility = Visibility.Collapsed;
                }
                    //Check if the current index is first index
                else if (CurrentCarouselItemIndex == 0)
                {
                    //Hide the left scroll button
                    LeftScrollButtonVisibility = Visibility.Collapsed;
                    RightScrollButtonVisibility = Visibility.Visible;
                }
                    //Check if the current index is last index
                else if (CurrentCarouselItemIndex == CarouselItems.Count - 1)
                {
                    //Hide right scroll button
                    RightScrollButtonVisibility = Visibility.Collapsed;
                    LeftScrollButtonVisibility = Visibility.Visible;
                }
                    //Show both left and right scroll buttons
                else
                {
                    LeftScrollButtonVisibility = Visibility.Visible;
                    RightScrollButtonVisibility = Visibility.Visible;
                }
            }
            catch
            {
                //No action          
            }
        }
       
        /// <summary>
        /// Cleans up all the actions associated with this control
        /// </summary>       
        public void CleanUpActions()
        {
            CurrentCarouselItem = null;            
        }

        #endregion
    }
}
