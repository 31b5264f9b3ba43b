using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

using C1.Silverlight;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls
{
    public partial class RavenswoodKeypadCustomizationUserControl : UserControl, IRavenswoodUserControl
    {
        private C1DragDropManager m_DragDropManager;

        /// <summary>
        /// Last droppable keypad button returned by EmulatorDragDrop.DragOver; null after hovering
        /// a keypad button that is not droppable.
        /// </summary>
        private KeypadButton keypadButton;

        /// <summary>
        /// List of commands that button mapping contains.
        /// </summary>
        public ObservableCollection<string> CutomizableKeypadCommandsList { get; set; }

        #region Construction/Initialization

        // The drag-drop manager is provided via constructor injection here so we can keep the usercontrol
        // completely decoupled from the views it may be used with.
        public RavenswoodKeypadCustomizationUserControl(C1DragDropManager dragDropManager)
        {
            InitializeComponent();

            this.DragDropManager = dragDropManager;
            // The parameterless constructor leaves DragDropManager null, so no handlers run and no
            // targets register until InitializeProgrammaticComponent supplies one.
            DragDropManager.TargetMarker.BorderThickness = new Thickness(1);

            // Initialize command list
            CutomizableKeypadCommandsList = new ObservableCollection<string>();
        }

        public RavenswoodKeypadCustomizationUserControl()
        {
            InitializeComponent();

            // Initialize command list
            CutomizableKeypadCommandsList = new ObservableCollection<string>();
        }

        /// <summary>
        /// Management of dynamically generated components/content happens here, when the xaml content is loaded.
        /// </summary>
        private void ContentControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The content control that was just loaded is telling us we need to register it to be a valid drop target, 
            // but only if it is "droppable" (its button can support a drop of a command).
            if ((this.DragDropManager != null) &&
                ((sender as FrameworkElement).DataContext is KeypadButton) &&
                (((sender as FrameworkElement).DataContext as KeypadButton).IsDroppable))
            {
                DragDropManager.RegisterDropTarget(sender as UIElement, true);
            }
        }

        #endregion // Construction/Initialization

        #region Public Properties

        /// <summary>
        /// Provide accessor for the current drag-drop manager
        /// </summary>
        public C1.Silverlight.C1DragDropManager DragDropManager
        {
            get { return m_DragDropManager; }
            // Assigning the same manager again is a no-op, so handlers are never attached twice.
            private set
            {
                if (m_DragDropManager != value)
                {
                    // Unsubscribe handlers if present
                    if (m_DragDropManager != null)
                    {
                        // The old manager is detached first so it stops raising events into this
                        // control; a new delegate instance removes the old one because delegates
                        // compare by target and method.
                        m_DragDropManager.DragDrop -= new DragDropEventHandler(DragDropManager_DragDrop);
                        m_DragDropManager.DragOver -= new DragDropEventHandler(DragDropManager_DragOver);
                        m_DragDropManager.DragStart -= new DragDropEventHandler(DragDropManager_DragStart);
                        m_DragDropManager.DragEnter -= new DragDropEventHandler(DragDropManager_DragEnter);
                        m_DragDropManager.DragLeave -= new DragDropEventHandler(DragDropManager_DragLeave);
                    }

                    m_DragDropManager = value;

                    // Subscribe handlers
                    m_DragDropManager.DragDrop += new DragDropEventHandler(DragDropManager_DragDrop);
                    m_DragDropManager.DragOver += new DragDropEventHandler(DragDropManager_DragOver);
                    m_DragDropManager.DragStart += new DragDropEventHandler(DragDropManager_DragStart);
                    m_DragDropManager.DragEnter += new DragDropEventHandler(DragDropManager_DragEnter);
                    m_DragDropManager.DragLeave += new DragDropEventHandler(DragDropManager_DragLeave);
                }
            }
        }

        /// <summary>
        /// Getter for  designated widget's keypad button, if any 
        /// </summary>
        public KeypadButton KeypadButton
        {
            get 
            {
                return keypadButton;
            }
        }

        #endregion // Public Properties

        #region Public Events

        /// <summary>
        /// Delegate template for custom event
        /// </summary>
        public event EventHandler<EventArgs<KeypadButton, LanguageCommand>> ButtonActionAssigned;
       
        #endregion // Public Events

        #region Public Methods

        /// <summary>
        /// Allows dynamically generated user controls to be initialized.
        /// </summary>
        public void InitializeProgrammaticComponent(C1.Silverlight.C1DragDropManager dragDropManager) 
        {
            this.DragDropManager = dragDropManager;
            // Registers the whole control as a drop target, in addition to the per-button
            // registrations made in ContentControl_Loaded.
            DragDropManager.RegisterDropTarget(this, true);
        }
        #endregion // Public Methods

        #region Event Handlers

        /// <summary>
        /// Only keypad-bound targets get the command, but every drop runs the target's Unhighlight
        /// storyboard.
        /// </summary>
        protected void DragDropManager_DragDrop(object source, DragDropEventArgs e)
        {
            // A command has been dropped on a drop target
            LanguageCommand cmd = (e.DragSource as FrameworkElement).DataContext as LanguageCommand;
            KeypadButton keypadButton = (e.DropTarget as FrameworkElement).DataContext as KeypadButton;

            if (keypadButton != null)
            {
                // Raised before the view model assigns the action, so handlers still see the
                // button's previous ButtonAction.
                if (ButtonActionAssigned != null)
                {
                    ButtonActionAssigned(this, new EventArgs<KeypadButton, LanguageCommand>(keypadButton, cmd));
                }

                // Dispatch to view-model with specific types of action, such as command, sequence, etc
                EmulatorDragDrop.DragDrop(cmd, keypadButton, (RavenswoodKeypadCustomizationUserControlModel)this.DataContext);
            }

            // Reverses the highlight started in DragEnter; targets without an Unhighlight
            // storyboard are left as they are.
            Storyboard unhighlight = (e.DropTarget as FrameworkElement).Resources["Unhighlight"] as Storyboard;

            if (unhighlight != null)
            {
                unhighlight.Begin();
            }
        }

        protected void DragDropManager_DragOver(object source, DragDropEventArgs e)
        {
            // Targets not bound to a KeypadButton leave the tracked button unchanged.
            KeypadButton keypadButton = (e.DropTarget as FrameworkElement).DataContext as KeypadButton;

            if (keypadButton != null)
            {
                var viewModel = this.DataContext as RavenswoodKeypadCustomizationUserControlModel;

                // A command is being dragged over a drop target
                this.keypadButton = EmulatorDragDrop.DragOver(this.keypadButton, keypadButton, viewModel);
            }
        }

        // This subset of additional customization to the standard image drag operation allows us to
        // implement a shrinking behavior, improving the UI use of vertical space, and improving
        // the drag visuals for the user.
        protected void DragDropManager_DragStart(object source, DragDropEventArgs e)
        {
            // The command becomes the content of the drag visual and is rendered through the
            // DragVisual template.
            LanguageCommand cmd = (e.DragSource as FrameworkElement).DataContext as LanguageCommand;
            Border targetMarker = DragDropManager.TargetMarker;

            // Note: target marker drag UI visual is provided via a data template

            // Create a Content Control with the additional properties we
            // want to set on it
            ContentControl newVisual = new ContentControl()
            {
                Content = cmd,
                ContentTemplate = this.Resources["DragVisual"] as DataTemplate,
                // Set property values
                Margin = new Thickness(30, 5, 0, 5),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
            };

            // Stretch on both the control and its content lets the template fill the marker, whose
            // width is capped at 200 below.
            newVisual.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;

            // Use this content control as new DragGhost
            targetMarker.Child = newVisual;

            // Configure our custom look for the target marker
            DragDropManager.TargetMarker.Background = new SolidColorBrush() { Color = new Color() { R = 0xcc, G = 0xcc, B = 0xcc, A = 0x66 } };
            // Background is light grey at alpha 0x66 (102/255, about 40% opacity); the border is
            // darker grey at 0xcc (204/255, about 80%).
            DragDropManager.TargetMarker.BorderBrush = new SolidColorBrush() { Color = new Color() { R = 0x66, G = 0x66, B = 0x66, A = 0xcc } };
            DragDropManager.TargetMarker.CornerRadius = new CornerRadius(1, 1, 1, 1);

            // Constrain the maximum width to be 200
            DragDropManager.TargetMarker.MaxWidth = 200;
        }
        /// <summary>
        /// Undoes DragEnter's highlight when the pointer leaves a target without dropping.
        /// </summary>
        void DragDropManager_DragLeave(object source, DragDropEventArgs e)
        {
            Storyboard unhighlight = (e.DropTarget as FrameworkElement).Resources["Unhighlight"] as Storyboard;

            if (unhighlight != null)
            {
                unhighlight.Begin();
            }
        }
        /// <summary>
        /// Targets without a Highlight storyboard show no highlight.
        /// </summary>
        void DragDropManager_DragEnter(object source, DragDropEventArgs e)
        {
            Storyboard highlight = (e.DropTarget as FrameworkElement).Resources["Highlight"] as Storyboard;

            if (highlight != null)
            {
                highlight.Begin();
            }
        }
        #endregion // Event Handlers



        #region IRavenswoodUserControl Implementation
        /// <summary>
        /// Explicit implementation forwards to the element's own DataContext, so the interface and
        /// the bindings always see the same object.
        /// </summary>
        object IRavenswoodUserControl.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        #endregion // IRavenswoodUserControl Implementation
    }

}
