using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a remote button.
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(HardRemoteButton))]
    [KnownType(typeof(SoftRemoteButton))]
    [KnownType(typeof(SlideOutKeypadButton))]
    [KnownType(typeof(WebKeypadButton))]
    public class AbstractRemoteButton : PropertyChangeNotifier
    {
        /// <summary>
        /// Each action slot is subscribed to its own action's PropertyChanged, so changes inside an
        /// action are passed on as changes of this button.
        /// </summary>
        private AbstractButtonAction m_ButtonAction;
        private AbstractButtonAction m_ButtonLongPressAction;
        private AbstractButtonAction m_ButtonDoublePressAction;
        private ButtonState m_ButtonState;
        private UserButtonMappingManager.FunctionGroupType functionGroupType;
        private long buttonId;

        /// <summary>
        /// Gets or sets the Press action.
        /// </summary>
        /// <value>The button action.</value>
        [DataMember]
        public AbstractButtonAction ButtonAction
        {
            get { return m_ButtonAction; }
            set
            {
                // Comparing references first stops a repeat assignment from subscribing the same
                // handler twice.
                if (m_ButtonAction != value)
                {
                    // The old action is unsubscribed before it is replaced; without this, the old
                    // action would keep raising notices on this button and would stay referenced
                    // by it.
                    if (m_ButtonAction != null)
                    {
                        m_ButtonAction.PropertyChanged -= OnChildItemsPropertyChanges;
                    }
                    m_ButtonAction = value;
                    if (m_ButtonAction != null)
                    {
                        m_ButtonAction.PropertyChanged += OnChildItemsPropertyChanges;
                    }
                    OnPropertyChanged("ButtonAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Long press action.
        /// </summary>
        /// <value>The button long press action.</value>
        [DataMember]
        public AbstractButtonAction ButtonLongPressAction
        {
            get { return m_ButtonLongPressAction; }
            set
            {
                // Same pattern as ButtonAction: unsubscribe the old action, store the new one,
                // then subscribe it.
                if (m_ButtonLongPressAction != value)
                {
                    if (m_ButtonLongPressAction != null)
                    {
                        m_ButtonLongPressAction.PropertyChanged -= OnChildItemsPropertyChanges;
                    }
                    m_ButtonLongPressAction = value;
                    if (m_ButtonLongPressAction != null)
                    {
                        m_ButtonLongPressAction.PropertyChanged += OnChildItemsPropertyChanges;
                    }

                    OnPropertyChanged("ButtonLongPressAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Double press action.
        /// </summary>
        /// <value>The button double press action.</value>
        [DataMember]
        public AbstractButtonAction ButtonDoublePressAction
        {
            get { return m_ButtonDoublePressAction; }
            set
            {
                // Same pattern as ButtonAction: unsubscribe the old action, store the new one,
                // then subscribe it.
                if (m_ButtonDoublePressAction != value)
                {
                    if (m_ButtonDoublePressAction != null)
                    {
                        m_ButtonDoublePressAction.PropertyChanged -= OnChildItemsPropertyChanges;
                    }
                    m_ButtonDoublePressAction = value;
                    if (m_ButtonDoublePressAction != null)
                    {
                        m_ButtonDoublePressAction.PropertyChanged += OnChildItemsPropertyChanges;
                    }
                    OnPropertyChanged("ButtonDoublePressAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the button.
        /// </summary>
        /// <value>The state of the button.</value>
        [DataMember]
        public ButtonState ButtonState
        {
            get { return m_ButtonState; }
            set
            {
                if (!m_ButtonState.Equals(value))
                {
                    m_ButtonState = value;
                    OnPropertyChanged("ButtonState");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the function group ie: Hard/Soft
        /// </summary>
        /// <value>The type of the function group.</value>
        [DataMember]
        public UserButtonMappingManager.FunctionGroupType FunctionGroupType
        {
            get { return functionGroupType; }
            set
            {
                if (!functionGroupType.Equals(value))
                {
                    functionGroupType = value;
                    OnPropertyChanged("FunctionGroupType");
                }
            }
        }

        /// <summary>
        /// Gets or sets function Button Id.
        /// </summary>
        /// <value>The button identifier.</value>
        [DataMember]
        public long ButtonId
        {
            get { return buttonId; }
            set
            {
                if (!buttonId.Equals(value))
                {
                    buttonId = value;
                    OnPropertyChanged("ButtonId");
                }
            }
        }

        /// <summary>
        /// On ChildItems the property changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected void OnChildItemsPropertyChanges(object sender, PropertyChangedEventArgs e)
        {
            // The child's property name is passed on unchanged, so a change to an action's Order
            // is seen here as this button's "Order", not as "ButtonAction".
            OnPropertyChanged(e.PropertyName);
        }

    }
}
