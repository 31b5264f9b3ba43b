/*
 * Fills the page's drop-list control with ten sample inputs once the page loads. It wraps them in
 * a view model that turns on deletion, drag and drop, and activation, and assigns that view model
 * to dragDropBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox
{
    public partial class MainPage : UserControl   
    {
        /// <summary>
        /// Holds the same collection object that becomes the view model's Inputs. It stays null
        /// until UserControl_Loaded runs.
        /// </summary>
        private ObservableCollection<DragInputBase> inputs;


        public MainPage()
        {
            // Creates the XAML-named elements, dragDropBox among them, which the Loaded handler
            // needs to reach.
            InitializeComponent();
        }

        /// <summary>
        /// Each time this runs it builds a new collection and a new view model. Any earlier ones
        /// are dropped, along with changes made to them.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // These are test inputs. Input5, Input9 and Input10 leave IsActive at its default.
            this.inputs = new ObservableCollection<DragInputBase>()
                {
                    new DragInputBase() {Name = "Input1", IsActive = true},
                    new DragInputBase() {Name = "Input2", IsActive = true},
                    new DragInputBase() {Name = "Input3", IsActive = true},
                    new DragInputBase() {Name = "Input4", IsActive = true},
                    new DragInputBase() {Name = "Input5"},
                    new DragInputBase() {Name = "Input6", IsActive = true},
                    new DragInputBase() {Name = "Input7", IsActive = true},
                    new DragInputBase() {Name = "Input8", IsActive = true},
                    new DragInputBase() {Name = "Input9"},
                    new DragInputBase() {Name = "Input10"},
                };
            // The object initializer finishes before the ViewModel setter runs, so DataContext and
            // bindHelper receive a fully configured view model.
            this.dragDropBox.ViewModel = new DragDropViewModel()
            {
                AllowDeleteInput = true,
                Inputs = this.inputs,
                AllowDragDrop = true,
                EnableInputsActivation = true
            };
        }
    }
}
