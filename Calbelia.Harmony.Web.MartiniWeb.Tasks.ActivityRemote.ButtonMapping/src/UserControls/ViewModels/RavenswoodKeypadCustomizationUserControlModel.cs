/*
 * Holds the keypad buttons and the currently selected one for the keypad customization control.
 * The button list is not built here: it arrives through a messenger subscription made in the
 * constructor and replaces the current collection. Both properties raise a change notification
 * only when the new value differs from the stored one.
 */
using System;
using System.Collections.ObjectModel;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls.ViewModels
{
    public class RavenswoodKeypadCustomizationUserControlModel : BaseModel
    {
        private ObservableCollection<KeypadButton> keypadButtons;

        private KeypadButton selectedKeypadButton;

        public RavenswoodKeypadCustomizationUserControlModel()
        {
            // Subscribe to keypad buttons message.
            Messenger.Subscribe<KeypadButtonsPopulatedMessage>(KeypadButtonsPopulated);
        }

        #region Public Properties

        public ObservableCollection<KeypadButton> KeypadButtons
        {
            get { return this.keypadButtons; }
            // Only this class and subclasses assign the collection, which here happens through
            // KeypadButtonsPopulated.
            protected set
            {
                if (this.keypadButtons != value)
                {
                    this.keypadButtons = value;
                    this.RaisePropertyChanged("KeypadButtons");
                }
            }
        }

        public KeypadButton SelectedKeypadButton
        {
            get { return this.selectedKeypadButton; }
            set
            {
                // Reference comparison, so re-assigning the same button raises nothing. This is
                // why EmulatorDragDrop sets null first.
                if (this.selectedKeypadButton != value)
                {
                    this.selectedKeypadButton = value;
                    this.RaisePropertyChanged("SelectedKeypadButton");
                }
            }
        }

        #endregion // Public Properties

        // Messenger subscriber - setup the view model to the known keypad buttons after a default is sent.
        public void KeypadButtonsPopulated(KeypadButtonsPopulatedMessage message)
        {
            // A message with a null list is ignored and the previous collection stays. A non-null
            // list replaces the old one wholesale rather than merging into it.
            if (message.KeypadButtons != null)
            {
                KeypadButtons = message.KeypadButtons;
            }
        }
    }
}
