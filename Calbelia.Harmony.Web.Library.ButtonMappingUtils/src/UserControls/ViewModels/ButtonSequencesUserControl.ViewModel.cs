using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.ComponentModel;

using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using C1.Silverlight;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels
{
    /// <summary>
    /// Holds the sequences shown in the button sequences list.
    /// </summary>
    public class ButtonSequencesUserControlModel : ViewModel, INotifyPropertyChanged    
    { 
        #region Constructors
        
        /// <summary>
        /// Creates a new instance and subscribes to sequence updates.
        /// </summary>
        public ButtonSequencesUserControlModel()
        {
            // Sequences starts as an empty collection, not null, so bindings have a list before
            // the first message arrives.
            Messenger.Subscribe<SequencesUpdatedMessage>(HandleSequencesUpdatedMessage);
        }
        #endregion

        #region Events
        public event EventHandler<SequenceEventArgs> DoEditSequenceEvent;
        public event EventHandler<SequenceEventArgs> DoDeleteSequenceEvent;
        #endregion

        /// <summary>
        /// Holds the collection of Sequences for bulk binding.
        /// </summary>
        public ObservableCollection<Data.Web.Sequence> Sequences
        {
            get
            {
                return _sequences;
            }

            set
            {
                // Only a different instance raises the change. Edits made inside the same
                // collection rely on its own notifications.
                if (value != _sequences)
                {
                    _sequences = value;

                    RaisePropertyChanged("Sequences");
                }
            }
        }

        #region Overridden Events

        /// <summary>
        /// Called when WHS communications changes in some way
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        #endregion

        public void HandleSequencesUpdatedMessage(SequencesUpdatedMessage message)
        {
            // A null message is ignored, but a message with null Sequences is assigned as is.
            if (message != null)
            {
                Sequences = message.Sequences;
            }            
        }

        /// <summary>
        /// The sequence is passed through unchanged. With no handler attached, nothing happens.
        /// </summary>
        public void HandleEditSequenceClick(Data.Web.Sequence sequence)
        {
            // Raise an event so other modules can react and handle this event if needed

            if (DoEditSequenceEvent != null)
            {
                DoEditSequenceEvent(this, new SequenceEventArgs() 
                {
                    Sequence = sequence
                });
            }
        }

        /// <summary>
        /// The sequence is passed through unchanged. With no handler attached, nothing happens.
        /// </summary>
        public void HandleDeleteSequenceClick(Data.Web.Sequence sequence)
        {
            // Raise an event so other modules can react and handle this event if needed

            if (DoDeleteSequenceEvent != null)
            {
                DoDeleteSequenceEvent(this, new SequenceEventArgs()
                {
                    Sequence = sequence
                });
            }
        }

        #region ItemsControl Registration Methods

        /// <summary>
        /// Allows the viewmodel to register any controls for it to use.
        /// </summary>
        /// <param name="element">Control to register.</param>
        /// <param name="manager">DragDrop manager in use.</param>
        public virtual void RegisterItemsWithDragDropManager(System.Windows.UIElement element, C1DragDropManager manager)
        {
            // Items are registered as move-only drag sources that need no modifier key.
            manager.RegisterDragSource(element, DragDropEffect.Move, ModifierKeys.None);
        }

        #endregion

        #region Properties and Accessors

        #region Instance variables

        private ObservableCollection<Data.Web.Sequence> _sequences = new ObservableCollection<Data.Web.Sequence>();

        #endregion
        #endregion
    }
}
