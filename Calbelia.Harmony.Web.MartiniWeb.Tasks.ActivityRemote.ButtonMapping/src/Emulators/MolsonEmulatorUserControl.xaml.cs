namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using C1.Silverlight;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Models;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Collections.Generic;
    using System;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;

    public partial class MolsonEmulatorUserControl : UserControl, IEmulatorUserControl
    {

        #region Public Property Declartions
        /// <summary>
        /// Gets or sets the shape mappings.
        /// </summary>
        /// <value>The shape mappings.</value>
        public Dictionary<string, Shape> ShapeMappings { get; set; }

        /// <summary>
        /// Gets or sets the drag drop manager.
        /// </summary>
        /// <value>The drag drop manager.</value>
        public C1DragDropManager DragDropManager
        {
            get
            {
                return m_DragDropManager;
            }
            private set
            {
                if (m_DragDropManager != value)
                {
                    // Detaches the previous manager so it no longer raises events on this control.
                    if (m_DragDropManager != null)
                    {
                        m_DragDropManager.DragDrop -= DragDropManager_DragDrop;
                        m_DragDropManager.DragOver -= DragDropManager_DragOver;
                        m_DragDropManager.DragLeave -= DragDropManager_DragLeave;
                        m_DragDropManager.DragStart -= DragDropManager_DragStart;
                    }

                    m_DragDropManager = value;

                    // The value must not be null, since the handlers are attached to it without a
                    // check.
                    m_DragDropManager.DragDrop += DragDropManager_DragDrop;
                    m_DragDropManager.DragOver += DragDropManager_DragOver;
                    m_DragDropManager.DragLeave += DragDropManager_DragLeave;
                    m_DragDropManager.DragStart += DragDropManager_DragStart;
                }
            }
        }
        C1DragDropManager m_DragDropManager;
        /// <summary>
        /// Data context for the UI Button
        /// </summary>
        /// <value>The UI button.</value>
        public UIButton UIButton
        {
            get
            {
                return m_uiButton;
            }
        }
        /// <summary>
        /// for holding a reference to the shared ui button
        /// </summary>
        private UIButton m_uiButton;
        /// <summary>
        /// Event to fire when ButtonAction is assigned
        /// </summary>
        public event EventHandler<EventArgs<UIButton, object>> ButtonActionAssigned;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MolsonEmulatorUserControl"/> class.
        /// </summary>
        /// <param name="dragDropManager">The drag drop manager.</param>
        public MolsonEmulatorUserControl(C1DragDropManager dragDropManager)
        {
            this.InitializeComponent();
            // A manager passed here lets ContentControl_Loaded register buttons as they load. The
            // parameterless constructor leaves it null until InitializeProgrammaticComponent.
            this.DragDropManager = dragDropManager;
            this.ShapeMappings = new Dictionary<string, Shape>();

            // Must run after InitializeComponent, which sets MolsonOutlines, and after
            // ShapeMappings is created.
            this.GeneratePathDictionary();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MolsonEmulatorUserControl"/> class.
        /// </summary>
        public MolsonEmulatorUserControl()
        {
            this.InitializeComponent();
            this.ShapeMappings = new Dictionary<string, Shape>();

            this.GeneratePathDictionary();
        }
        #endregion



        #region RoutedEvents
        /// <summary>
        /// Registers a loaded droppable button as a drop target
        /// </summary>
        private void ContentControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only loaded elements whose DataContext is a droppable UIButton become drop targets.
            if (this.DragDropManager != null && ((((FrameworkElement)sender).DataContext) is UIButton) && ((((FrameworkElement)sender).DataContext) as UIButton).IsDroppable)
            {
                this.DragDropManager.RegisterDropTarget((UIElement)sender, true);
            }

        }
        #endregion

        /// <summary>
        /// Generates the path dictionary.
        /// </summary>
        private void GeneratePathDictionary()
        {
            Canvas root = this.MolsonOutlines;
            if (root != null)
            {
                this.GeneratePathDictionary(root, root.Children);
            }
        }



        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <param name="dragDropManager">The drag drop manager.</param>
        public void InitializeProgrammaticComponent(C1DragDropManager dragDropManager)
        {
            this.DragDropManager = dragDropManager;
            // Registers the whole control as a drop target as well as the individual buttons.
            this.DragDropManager.RegisterDropTarget(this, true);
        }

        /// <summary>
        /// Generates the path dictionary.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="elements">The elements.</param>
        public void GeneratePathDictionary(Canvas canvas, ICollection<UIElement> elements)
        {
            // Builds the name prefix of the current model's shapes, e.g. "HarmonyOne" gives "One"
            // and then "HOne_". This needs a current remote product when the control is built,
            // since both constructors call this.
            string currentModel = GlobalState.CurrentRemoteProduct.HarmonyModelName.Replace("Harmony", "");

            currentModel = currentModel.Replace("White", "");// white version of model will not have its own button order. Hence removed
            currentModel = currentModel.Replace(" ", ""); // a model named as the platform names it ("Harmony 300")

            // The trailing underscore keeps "HTouch_" from matching "HTouchPlus_"/"HTouchAndHub_"
            // and "HUltimate_" from matching "HUltimateHome_"/"HUltimateOne_".
            currentModel = "H" + currentModel + "_";

            // need to make all shapes visible immediately
            foreach (UIElement element in elements)
            {
                if (element is Shape)
                {
                    // Every H-named shape is collapsed first, so only the current model's outlines
                    // end up visible. Shapes whose names do not start with "H" keep their
                    // visibility.
                    if ((element as Shape).Name.StartsWith("H", StringComparison.OrdinalIgnoreCase))
                    {
                        element.Visibility = Visibility.Collapsed;

                    }

                    Shape pathElement = (element as Shape);

                    if (pathElement.Name.StartsWith(currentModel, StringComparison.OrdinalIgnoreCase))
                    {
                        element.Visibility = Visibility.Visible;
                        // The key is the button name after the prefix, e.g. "HOne_Menu" gives
                        // "Menu". Add throws on a key already present, so calling this again
                        // without a fresh ShapeMappings fails on the first repeated button name.
                        ShapeMappings.Add(pathElement.Name.Substring(
                            pathElement.Name.IndexOf(currentModel, StringComparison.OrdinalIgnoreCase) + currentModel.Length)
                            , pathElement);
                    }
                }


            }

            //remove any possiblity of two shapes -- we don't know if any of thse will be active so this could be error prone behaviour
            foreach (string buttonName in ShapeMappings.Keys)
            {
                // Only names of buttons the current model has are looked up. Shapes of other
                // models for buttons it lacks stay on the canvas, collapsed.
                elements.Remove(canvas.FindName("H700_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("H600_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("H650_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("H665_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("H800_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HOne_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HTouch_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HTouchPlus_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HUltimate_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HUltimateHome_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HSmartControl_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HHomeControl_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HTouchAndHub_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HUltimateOne_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HUltimateOneAndHub_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HElitePlus_" + buttonName) as FrameworkElement);
                elements.Remove(canvas.FindName("HElite_" + buttonName) as FrameworkElement);

            }


        }

        /// <summary>
        /// Processes the DragDrop event for a LanguageCommand
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="C1.Silverlight.DragDropEventArgs"/> instance containing the event data.</param>
        protected void DragDropManager_DragDrop(object source, DragDropEventArgs e)
        {
            // Drops on targets whose DataContext is not a UIButton, and drag sources that are
            // neither LanguageCommand nor Sequence, are ignored.
            UIButton button = (e.DropTarget.DataContext as UIButton);
            if (null != button)
            {


                AbstractButtonAction action = button.ButtonMap.ButtonAction;

                if (e.DragSource.DataContext is LanguageCommand)
                {
                    LanguageCommand command = (e.DragSource.DataContext as LanguageCommand);

                    // Listeners are told of the assignment before the view model is updated.
                    if (ButtonActionAssigned != null)
                    {
                        ButtonActionAssigned(this, new EventArgs<UIButton, object>(button, command));
                    }

                    EmulatorDragDrop.DragDrop(command, button, (MolsonEmulatorUserControlModel)this.DataContext);
                }
                else if (e.DragSource.DataContext is Sequence)
                {
                    Sequence sequence = (e.DragSource.DataContext as Sequence);


                    if (ButtonActionAssigned != null)
                    {
                        ButtonActionAssigned(this, new EventArgs<UIButton, object>(button, sequence));
                    }

                    EmulatorDragDrop.DragDrop(sequence, button, (MolsonEmulatorUserControlModel)this.DataContext);
                }
            }


        }

        /// <summary>
        /// Processes the DragLeave event for a Button
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="C1.Silverlight.DragDropEventArgs"/> instance containing the event data.</param>
        protected void DragDropManager_DragLeave(object source, DragDropEventArgs e)
        {
            // Uses the last button recorded by DragOver, not the event's own target.
            EmulatorDragDrop.DragLeave(m_uiButton, (MolsonEmulatorUserControlModel)this.DataContext);
        }

        /// <summary>
        /// Processes the DragOver event for a Button
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="C1.Silverlight.DragDropEventArgs"/> instance containing the event data.</param>
        protected void DragDropManager_DragOver(object source, DragDropEventArgs e)
        {

            UIButton button = (e.DropTarget.DataContext as UIButton);
            if (null != button)
            {
                // A DataContext of another type gives null here. The other handlers cast instead
                // and throw.
                MolsonEmulatorUserControlModel model = this.DataContext as MolsonEmulatorUserControlModel;
                // The returned button is kept so DragLeave can act on the button last hovered.
                m_uiButton = EmulatorDragDrop.DragOver(m_uiButton, button, model);
            }
        }

        /// <summary>
        /// Processes the dragdatamanager dragstart event
        /// </summary>
        protected void DragDropManager_DragStart(object source, DragDropEventArgs e)
        {
            string dragDropText = "";
            if (e.DragSource.DataContext is Sequence)
            {
                dragDropText = (e.DragSource.DataContext as Sequence).Name;
            }
            else
            {
                // Any source that is not a Sequence is taken to be a LanguageCommand.
                dragDropText = (e.DragSource.DataContext as LanguageCommand).DisplayName;
            }


            // The marker is rebuilt on every drag start to show the dragged item's name. MaxWidth
            // 200 caps its width for long names.
            DragDropManager.TargetMarker.Child = new TextBlock
            {
                Text = dragDropText,
                Margin = new Thickness(30, 5, 0, 5)
            };
            // Alpha 102 of 255 makes this grey fill about 40% opaque.
            DragDropManager.TargetMarker.Background = new SolidColorBrush()
            {
                Color = new Color
                {
                    R = 204,
                    G = 204,
                    B = 204,
                    A = 102
                }
            };
            // Alpha 204 of 255 makes the border about 80% opaque.
            DragDropManager.TargetMarker.BorderBrush = new SolidColorBrush()
            {
                Color = new Color
                {
                    R = 102,
                    G = 102,
                    B = 102,
                    A = 204
                }
            };
            DragDropManager.TargetMarker.CornerRadius = new CornerRadius(1, 1, 1, 1);
            DragDropManager.TargetMarker.MaxWidth = 200;
        }

        /// <summary>
        /// Gets or sets the data context of the emulator.
        /// </summary>
        object IEmulatorUserControl.DataContext
        {
            get
            {
                // Forwards the interface's DataContext to the control's own
                // FrameworkElement.DataContext.
                return base.DataContext;
            }
            set
            {
                base.DataContext = value;
            }
        }

    }
}
