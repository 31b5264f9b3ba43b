using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Button Action
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(ButtonChannelAction))]
    [KnownType(typeof(ButtonClientAction))]
    [KnownType(typeof(ButtonCommandAction))]
    [KnownType(typeof(ButtonDelayAction))]
    [KnownType(typeof(ButtonSequenceAction))]
    [KnownType(typeof(ButtonHomeControlAction))]    
    [KnownType(typeof(ButtonActivityAction))]
    [KnownType(typeof(ButtonLongPressAction))]
    [KnownType(typeof(ButtonSequenceLongPressAction))]
    [KnownType(typeof(ButtonProgramAction))]
    public class AbstractButtonAction : PropertyChangeNotifier
    {
        /// <summary>
        /// Order, Id and EventType raise their notices on every assignment; AbstractRemoteButton
        /// then passes these names on.
        /// </summary>
        private int _order;
        private long _id;
        private int _eventType;

        /// <summary>
        /// The order this command will be executed in an Action graph
        /// </summary>
        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
                OnPropertyChanged("Order");
            }
        }

        /// <summary>
        /// The Id of the action.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Type of event
        /// <para>Valid values are 
        /// <list type="bullet">
        /// <item><term>1</term><description>Custom</description></item> 
        /// <item><term>2</term><description>Point</description></item> 
        /// <item><term>3</term><description>Swipe</description></item>
        /// <item><term>4</term><description>Press</description></item> etc
        /// </list>
        /// </para>
        /// </summary>
        public int EventType
        {
            get { return _eventType; }
            set
            {
                _eventType = value;
                OnPropertyChanged("EventType");
            }
        }

        /// <summary>
        /// Used to display this action on the remote.
        /// </summary>
        /// <value>The command name.</value>
        [Calbelia.Harmony.Web.Data.Web.Attributes.NonWebConvertable]
        public virtual string Value
        {
            // The base returns an empty string; subclasses such as ButtonLongPressAction override
            // it to give a display text.
            get { return String.Empty; }
        }

        /// <summary>
        /// Clones the specified action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>
        /// New <see cref="AbstractButtonAction"/>
        /// </returns>
        public static AbstractButtonAction Clone(AbstractButtonAction action)
        {
            // This needs a public parameterless constructor on the runtime type, and throws when
            // action is null.
            AbstractButtonAction newAction = (AbstractButtonAction)Activator.CreateInstance(action.GetType());

            // These base fields are copied for every type, before the type-specific copy below.
            newAction.Id = action.Id;
            newAction.Order = action.Order;
            newAction.EventType = action.EventType;

            ButtonCommandAction commandAction = newAction as ButtonCommandAction;
            ButtonChannelAction channelAction;
            ButtonDelayAction delayAction;
            ButtonSequenceAction sequenceAction;
            ButtonClientAction clientAction;

            
            // The type checks test the new instance, and it has the same runtime type as the
            // source, so the casts of the source that follow always succeed.
            if (commandAction != null)
            {
                ButtonCommandAction newCommandAction = action as ButtonCommandAction;

                // DeviceId is copied by reference, so the clone shares the same DeviceId object
                // with the source.
                commandAction.DeviceId = newCommandAction.DeviceId;
                commandAction.CommandName = newCommandAction.CommandName;
                return commandAction;
            }

            channelAction = newAction as ButtonChannelAction;
            if (channelAction != null)
            {
                ButtonChannelAction newChannelAction = action as ButtonChannelAction;

                channelAction.DeviceId = newChannelAction.DeviceId;
                channelAction.ChannelNumber = newChannelAction.ChannelNumber;

                return channelAction;
            }

            delayAction = newAction as ButtonDelayAction;
            if (delayAction != null)
            {
                delayAction.Duration = ((ButtonDelayAction)action).Duration;
                return delayAction;
            }

            sequenceAction = newAction as ButtonSequenceAction;
            if (sequenceAction != null)
            {
                sequenceAction.SequenceId = ((ButtonSequenceAction)action).SequenceId;
                return sequenceAction;
            }

            clientAction = newAction as ButtonClientAction;
            if (clientAction != null)
            {
                clientAction.ActionName = ((ButtonClientAction)action).ActionName;
                return clientAction;
            }

            // Types without a branch above return the new instance with only the base fields
            // copied; this includes home control, long press, sequence long press, program,
            // activity and the base class itself.
            return newAction;
        }
    }
}
