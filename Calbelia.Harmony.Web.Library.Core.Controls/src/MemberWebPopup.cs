/*
 * A popup that stays collapsed until IsConfirmationDialogOpen becomes true. It then calls
 * PopupWindowManager.HideWindows, shows itself, applies its template and plays the Opening visual
 * state. Closing runs the other way: the close button or a false IsConfirmationDialogOpen calls
 * CloseDialog, which plays the Closing state. When that storyboard completes, the popup collapses,
 * calls PopupWindowManager.ShowWindows and raises Closed. OnApplyTemplate caches the close button
 * and the Closing storyboard, so CloseDialog does nothing until the template has been applied. Key
 * presses go to KeyDownHelper.LaunchHostAppAddressBar before normal handling.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using Calbelia.Harmony.Web.MartiniWeb.Engine.PopupWindowManager;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    [TemplateVisualState(Name = "Opening", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Closing", GroupName = "CommonStates")]
    [TemplatePart(Name = "PART_Header", Type = typeof(FrameworkElement))]
    public class MemberWebPopup : ContentControl
    {
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(MemberWebPopup), null);
        /// <summary>
        /// This event is raised only from the Closing storyboard's Completed handler, so it fires
        /// after the closing animation ends. It passes on that handler's sender and arguments
        /// rather than this control.
        /// </summary>
        public event EventHandler Closed;
        public MemberWebPopup()
        {
            DefaultStyleKey = typeof(MemberWebPopup);
            // The popup starts hidden. Only OpenDialog makes it visible, and only completion of
            // the Closing storyboard hides it again.
            Visibility = System.Windows.Visibility.Collapsed;
        }

        private FrameworkElement LayoutRoot { get; set; }

        public string HeaderText
        {
            get
            {
                return (string)GetValue(HeaderTextProperty);
            }
            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }

        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground",
            typeof(System.Windows.Media.Brush), typeof(MemberWebPopup), null);

        public Brush HeaderBackground
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(HeaderBackgroundProperty);
            }
            set
            {
                SetValue(HeaderBackgroundProperty, value);
            }
        }

        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(MemberWebPopup), null);

        /// <summary>
        /// Gets or sets the header template.
        /// </summary>
        /// <value>The header template.</value>
        public DataTemplate HeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(HeaderTemplateProperty);
            }
            set
            {
                SetValue(HeaderTemplateProperty, value);
            }
        }

        private Storyboard m_ClosingStoryBoard;

        private Button m_CloseButton = null;

        /// <summary>
        /// This property is write-only. Each set looks up PART_CloseButton again and shows or
        /// collapses it. If the template isn't applied yet or has no such button, the value is
        /// dropped, not stored.
        /// </summary>
        public bool AllowClose
        {
            set 
            {
                m_CloseButton = GetTemplateChild("PART_CloseButton") as Button;
                if (m_CloseButton != null)
                {
                    m_CloseButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
      
        public bool IsConfirmationDialogOpen
        {
            get { return (bool)GetValue(IsOpenConfirmationDialogProperty); }
            set { SetValue(IsOpenConfirmationDialogProperty, value); }
        }


        /// <summary>
        /// The callback runs only when the value actually changes. Setting true while it is already
        /// true does not reopen the popup, and setting false on a new popup, where the default is
        /// false, does not close it.
        /// </summary>
        public static readonly DependencyProperty IsOpenConfirmationDialogProperty =
            DependencyProperty.Register("IsConfirmationDialogOpen", typeof(bool), typeof(MemberWebPopup), new PropertyMetadata((OnIsOpenConfirmationDialogPropertyChanged)));

        private static void OnIsOpenConfirmationDialogPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue)
                {
                    ((MemberWebPopup)element).OpenDialog();
                }
                else
                {
                    ((MemberWebPopup)element).CloseDialog();
                }
            }
        }

        private void CancelConfirmedStoryboard_Completed(object sender, EventArgs e)
        {
            // Unsubscribing first keeps this handler to one run per CloseDialog, because
            // CloseDialog adds it again on every call.
            m_ClosingStoryBoard.Completed -= CancelConfirmedStoryboard_Completed;
            this.Visibility = System.Windows.Visibility.Collapsed;
            PopupWindowManager.ShowWindows();
            if (Closed != null)
            {
                Closed(sender, e);
            }
        }

        public void CloseDialog()
        {
            // If the template has no Closing storyboard, nothing happens here. The popup stays
            // visible, ShowWindows isn't called and Closed isn't raised.
            if (m_ClosingStoryBoard != null)
            {
                m_ClosingStoryBoard.Completed += CancelConfirmedStoryboard_Completed;
                VisualStateManager.GoToState(this, "Closing", true);
            }
        }

        public void OpenDialog() 
        {
            PopupWindowManager.HideWindows();
            Visibility = System.Windows.Visibility.Visible;
            // The control starts Collapsed, so its template may not have been applied yet. Forcing
            // it here makes the close button and the Closing storyboard available before the state
            // change and the button calls below.
            ApplyTemplate();
            VisualStateManager.GoToState(this, "Opening", true);

            // The argument is written straight to the close button's IsEnabled. So true re-enables
            // the button that Close_Click disabled, and a template without PART_CloseButton makes
            // this call fail.
            SupressButtonClicks(true);
            AllowClose = true;
        }
        
        public override void OnApplyTemplate()
        {
            m_CloseButton = GetTemplateChild("PART_CloseButton") as Button;
            if (m_CloseButton != null)
            {
                m_CloseButton.Click += Close_Click;
            }
            
            base.OnApplyTemplate();
            
            // LayoutRoot is looked up by name and is not declared as a template part. The Closing
            // storyboard found on it is the one that CloseDialog waits on.
            LayoutRoot = GetTemplateChild("LayoutRoot") as FrameworkElement;
            
            // Find the VSG for the Control's LayoutRoot
            m_ClosingStoryBoard = GetStoryboardForState(LayoutRoot, "Closing");
        }
        
        /// <summary>
        /// Helper method to get Storyboard by State Name
        /// </summary>
        public Storyboard GetStoryboardForState(FrameworkElement control, string stateName)
        {
            // Groups are searched in order, and the first state whose name matches exactly,
            // case-sensitively, wins. The result is null when no state matches or the element has
            // no groups.
            Storyboard sb = null;
            foreach (VisualStateGroup vsg in VisualStateManager.GetVisualStateGroups(control))
            {
                foreach (VisualState vs in vsg.States)
                {
                    if (stateName.Equals(vs.Name))
                    {
                        sb = vs.Storyboard;
                        break;
                    }
                }

                // The inner break leaves only the state loop, so this check also stops the group
                // loop once a match is found.
                if (sb != null)
                {
                    break;
                }
            }

            return sb;
        }
        
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Passing false disables the button before closing starts, so further clicks can't
            // start CloseDialog again while the animation plays.
            SupressButtonClicks(false);
            // If the popup was opened through the property, clearing the property lets its change
            // callback call CloseDialog and keeps the property in step. Otherwise CloseDialog is
            // called directly, so either path closes the popup once.
            if (IsConfirmationDialogOpen)
            {
                IsConfirmationDialogOpen = false;
            }
            else
            {
                CloseDialog();
            }
        }
        
        private void SupressButtonClicks(bool enabled)
        {
            m_CloseButton.IsEnabled = enabled;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);
            base.OnKeyDown(e);
        } 
        
    }
}
