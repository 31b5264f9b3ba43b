/*
 * Hosts one step of a guided flow inside a templated content control that has Next, Previous and
 * Cancel buttons. When the template is applied, OnApplyTemplate takes the presented content's view
 * model if the content is an IGuidableView, forwards that view model's OperationComplete through
 * this control, reads the view model of the nearest View ancestor, and wires each template
 * button's Click to the matching Next, Previous or Cancel method. Those methods call into the
 * content's view model whenever one is set. Each public button-state property has a change
 * callback that writes a private enabled flag and a private visibility, and the template binds to
 * those private values. Key presses go to a helper before the base class handles them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
  /// <summary>
  /// The template is expected to supply a ContentPresenter for PART_Content and Buttons for the
  /// other three parts. Each part may be left out of the template, and its wiring is then skipped.
  /// </summary>
  [TemplatePart(Name = "PART_Content", Type = typeof (FrameworkElement))]
  [TemplatePart(Name = "PART_Cancel", Type = typeof (FrameworkElement))]
  [TemplatePart(Name = "PART_Next", Type = typeof (FrameworkElement))]
  [TemplatePart(Name = "PART_Previous", Type = typeof (FrameworkElement))]
  public class GuidedContentControl : ContentControl, IGuidableOperation
  {
    #region IGuidableOperation Members

    /// <summary>
    /// Only GuidedContentControl_OperationComplete raises this. Nothing is raised unless
    /// SetContentChild found a content view model that itself implements IGuidableOperation.
    /// </summary>
    public event EventHandler<EventArgs<string>> OperationComplete;

    #endregion

    //-----------------------------------------------------------------------
    private IGuidableViewModel m_ContentViewModel;

    /// <summary>
    /// SetContentChild sets this while the template is applied, and Next, Previous and Cancel read
    /// it, doing nothing while it is null. Because it is public, a caller can also assign it
    /// directly, which sends the buttons to a different view model.
    /// </summary>
    public IGuidableViewModel ContentViewModel
    {
      get { return m_ContentViewModel; }
      // Detaching from the old view model before swapping it keeps the old instance from calling
      // back into this control after it has been replaced.
      set
      {
        if (m_ContentViewModel != null)
        {
          m_ContentViewModel.PropertyChanged -= ContentViewModel_PropertyChanged;
        }
        // Assigning the same instance again unsubscribes and then resubscribes, so it still ends
        // up with exactly one PropertyChanged handler from this control. Assigning null leaves no
        // handler attached.
        m_ContentViewModel = value;
        if (m_ContentViewModel != null)
        {
          m_ContentViewModel.PropertyChanged += ContentViewModel_PropertyChanged;
        }
      }
    }

    //-----------------------------------------------------------------------
    private ViewModel m_ParentViewModel;

    /// <summary>
    /// Only SetParentViewModel assigns this. It stays null until the template has been applied, and
    /// it is read once from the View ancestor at that moment, so a later move under another View is
    /// picked up only when the template is applied again.
    /// </summary>
    public ViewModel ParentViewModel
    {
      get { return m_ParentViewModel; }
      private set { m_ParentViewModel = value; }
    }

    //-----------------------------------------------------------------------
    public object NextButtonText
    {
      get { return GetValue(NextButtonTextProperty); }
      set { SetValue(NextButtonTextProperty, value); }
    }

    /// <summary>
    /// The caption is typed as object so it can hold a string or any other content. The null
    /// metadata leaves its default at null, and the Cancel and Previous captions below work the
    /// same way.
    /// </summary>
    public static readonly DependencyProperty NextButtonTextProperty =
      DependencyProperty.Register("NextButtonText", typeof (object), typeof (GuidedContentControl), null);

    //-----------------------------------------------------------------------
    public object CancelButtonText
    {
      get { return GetValue(CancelButtonTextProperty); }
      set { SetValue(CancelButtonTextProperty, value); }
    }

    public static readonly DependencyProperty CancelButtonTextProperty =
      DependencyProperty.Register("CancelButtonText", typeof (object), typeof (GuidedContentControl), null);

    //-----------------------------------------------------------------------
    public object PreviousButtonText
    {
      get { return GetValue(PreviousButtonTextProperty); }
      set { SetValue(PreviousButtonTextProperty, value); }
    }

    public static readonly DependencyProperty PreviousButtonTextProperty =
      DependencyProperty.Register("PreviousButtonText", typeof (object), typeof (GuidedContentControl), null);

    //-----------------------------------------------------------------------
    public string HeaderText
    {
      get { return (string) GetValue(HeaderTextProperty); }
      set { SetValue(HeaderTextProperty, value); }
    }

    public static readonly DependencyProperty HeaderTextProperty =
      DependencyProperty.Register("HeaderText", typeof (string), typeof (GuidedContentControl), null);

    //-----------------------------------------------------------------------
    public Brush HeaderBackground
    {
      get { return (Brush) GetValue(HeaderBackgroundProperty); }
      set { SetValue(HeaderBackgroundProperty, value); }
    }

    public static readonly DependencyProperty HeaderBackgroundProperty =
      DependencyProperty.Register("HeaderBackground", typeof (Brush), typeof (GuidedContentControl), null);

    //-----------------------------------------------------------------------
    public GuidedFlowCommandState PreviousButtonState
    {
      get { return (GuidedFlowCommandState) GetValue(PreviousButtonStateProperty); }
      set { SetValue(PreviousButtonStateProperty, value); }
    }

    /// <summary>
    /// The default is Enabled. A control whose state is never set keeps Previous enabled and
    /// visible, because the callback runs only when the value actually changes.
    /// </summary>
    public static readonly DependencyProperty PreviousButtonStateProperty =
      DependencyProperty.Register("PreviousButtonState", typeof (GuidedFlowCommandState),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(GuidedFlowCommandState.Enabled, OnPreviousButtonStateChanged));

    /// <summary>
    /// Enabled leaves Previous enabled, and every other state disables it. Only Unavailable also
    /// collapses it, so a disabled button otherwise stays visible.
    /// </summary>
    private static void OnPreviousButtonStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Registration is for this type only, so the cast holds for any instance whose state
      // changes.
      GuidedContentControl c = d as GuidedContentControl;

      // Starting from disabled and visible means any state other than Enabled or Unavailable gives
      // a visible but disabled button. For example, Enabled gives true and Visible, while
      // Unavailable gives false and Collapsed.
      bool isEnabled = false;
      Visibility toVisibility = Visibility.Visible;

      // The two checks are independent. Only Enabled changes the flag, only Unavailable changes
      // the visibility, and no single state changes both.
      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Enabled)
      {
        isEnabled = true;
      }
      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Unavailable)
      {
        toVisibility = Visibility.Collapsed;
      }

      // The template binds to these private derived properties rather than to the state itself.
      // Their defaults (enabled, visible) match what Enabled produces.
      c.PreviousButtonStateToEnabled = isEnabled;
      c.PreviousButtonStateToVisibility = toVisibility;
    }

    //-----------------------------------------------------------------------
    public GuidedFlowCommandState NextButtonState
    {
      get { return (GuidedFlowCommandState) GetValue(NextButtonStateProperty); }
      set { SetValue(NextButtonStateProperty, value); }
    }

    /// <summary>
    /// Uses the same default and callback pattern as PreviousButtonStateProperty, but writes the
    /// Next-specific private pair instead.
    /// </summary>
    public static readonly DependencyProperty NextButtonStateProperty =
      DependencyProperty.Register("NextButtonState", typeof (GuidedFlowCommandState),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(GuidedFlowCommandState.Enabled, OnNextButtonStateChanged));

    /// <summary>
    /// Next follows the same mapping as Previous: Enabled enables it, and any other state
    /// disables it. Unavailable alone collapses the button.
    /// </summary>
    private static void OnNextButtonStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      GuidedContentControl c = d as GuidedContentControl;

      bool isEnabled = false;
      Visibility toVisibility = Visibility.Visible;

      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Enabled)
      {
        isEnabled = true;
      }
      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Unavailable)
      {
        toVisibility = Visibility.Collapsed;
      }

      // Both private values are written on every change. A move from Unavailable back to Enabled
      // therefore restores visibility and the enabled flag together.
      c.NextButtonStateToEnabled = isEnabled;
      c.NextButtonStateToVisibility = toVisibility;
    }

    //-----------------------------------------------------------------------
    public GuidedFlowCommandState CancelButtonState
    {
      get { return (GuidedFlowCommandState) GetValue(CancelButtonStateProperty); }
      set { SetValue(CancelButtonStateProperty, value); }
    }

    /// <summary>
    /// Uses the same pattern again, feeding the Cancel-specific private pair through
    /// OnCancelButtonStateChanged.
    /// </summary>
    public static readonly DependencyProperty CancelButtonStateProperty =
      DependencyProperty.Register("CancelButtonState", typeof (GuidedFlowCommandState),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(GuidedFlowCommandState.Enabled, OnCancelButtonStateChanged));

    /// <summary>
    /// Cancel follows the same mapping: Enabled enables it, and any other state disables it. Unavailable
    /// alone collapses the button.
    /// </summary>
    private static void OnCancelButtonStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      GuidedContentControl c = d as GuidedContentControl;

      bool isEnabled = false;
      Visibility toVisibility = Visibility.Visible;

      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Enabled)
      {
        isEnabled = true;
      }
      if ((GuidedFlowCommandState) e.NewValue == GuidedFlowCommandState.Unavailable)
      {
        toVisibility = Visibility.Collapsed;
      }

      c.CancelButtonStateToEnabled = isEnabled;
      c.CancelButtonStateToVisibility = toVisibility;
    }

    //-----------------------------------------------------------------------
    public Visibility ReflectionVisibility
    {
      get { return (Visibility) GetValue(ReflectionVisibilityProperty); }
      set { SetValue(ReflectionVisibilityProperty, value); }
    }

    /// <summary>
    /// The default is Visible. No callback is registered, so nothing in this class reacts when the
    /// value changes.
    /// </summary>
    public static readonly DependencyProperty ReflectionVisibilityProperty =
      DependencyProperty.Register("ReflectionVisibility", typeof (Visibility), typeof (GuidedContentControl),
                                  new PropertyMetadata(Visibility.Visible));

    //-----------------------------------------------------------------------
    private bool CancelButtonStateToEnabled
    {
      get { return (bool) GetValue(CancelButtonStateToEnabledProperty); }
      set { SetValue(CancelButtonStateToEnabledProperty, value); }
    }

    /// <summary>
    /// The identifier field is private, so outside code has no handle for setting this value.
    /// Inside the class, only OnCancelButtonStateChanged writes it, and its default of true matches
    /// the Enabled default of CancelButtonState.
    /// </summary>
    private static readonly DependencyProperty CancelButtonStateToEnabledProperty =
      DependencyProperty.Register("CancelButtonStateToEnabled", typeof (bool),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(true));

    //-----------------------------------------------------------------------
    private Visibility CancelButtonStateToVisibility
    {
      get { return (Visibility) GetValue(CancelButtonStateToVisibilityProperty); }
      set { SetValue(CancelButtonStateToVisibilityProperty, value); }
    }

    /// <summary>
    /// The default of Visible pairs with the true enabled default above, so an untouched Cancel
    /// button is shown and clickable.
    /// </summary>
    private static readonly DependencyProperty CancelButtonStateToVisibilityProperty =
      DependencyProperty.Register("CancelButtonStateToVisibility", typeof (Visibility),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(Visibility.Visible));

    //-----------------------------------------------------------------------
    private bool NextButtonStateToEnabled
    {
      get { return (bool) GetValue(NextButtonStateToEnabledProperty); }
      set { SetValue(NextButtonStateToEnabledProperty, value); }
    }

    /// <summary>
    /// Only OnNextButtonStateChanged writes this flag, following the same rules as the Cancel pair.
    /// </summary>
    private static readonly DependencyProperty NextButtonStateToEnabledProperty =
      DependencyProperty.Register("NextButtonStateToEnabled", typeof (bool),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(true));

    //-----------------------------------------------------------------------
    private Visibility NextButtonStateToVisibility
    {
      get { return (Visibility) GetValue(NextButtonStateToVisibilityProperty); }
      set { SetValue(NextButtonStateToVisibilityProperty, value); }
    }

    private static readonly DependencyProperty NextButtonStateToVisibilityProperty =
      DependencyProperty.Register("NextButtonStateToVisibility", typeof (Visibility),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(Visibility.Visible));

    //-----------------------------------------------------------------------
    private bool PreviousButtonStateToEnabled
    {
      get { return (bool) GetValue(PreviousButtonStateToEnabledProperty); }
      set { SetValue(PreviousButtonStateToEnabledProperty, value); }
    }

    /// <summary>
    /// Only OnPreviousButtonStateChanged writes this flag, and its true default matches the Enabled
    /// default of PreviousButtonState.
    /// </summary>
    private static readonly DependencyProperty PreviousButtonStateToEnabledProperty =
      DependencyProperty.Register("PreviousButtonStateToEnabled", typeof (bool),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(true));

    //-----------------------------------------------------------------------
    private Visibility PreviousButtonStateToVisibility
    {
      get { return (Visibility) GetValue(PreviousButtonStateToVisibilityProperty); }
      set { SetValue(PreviousButtonStateToVisibilityProperty, value); }
    }

    private static readonly DependencyProperty PreviousButtonStateToVisibilityProperty =
      DependencyProperty.Register("PreviousButtonStateToVisibility", typeof (Visibility),
                                  typeof (GuidedContentControl),
                                  new PropertyMetadata(Visibility.Visible));

    //-----------------------------------------------------------------------
    public string HelpDocumentId
    {
      get { return (string) GetValue(HelpDocumentIdProperty); }
      set { SetValue(HelpDocumentIdProperty, value); }
    }

    public static readonly DependencyProperty HelpDocumentIdProperty =
      DependencyProperty.Register("HelpDocumentId", typeof (string), typeof (GuidedContentControl), null);

    public string HelpLinkText
    {
      get { return (string) GetValue(HelpLinkTextProperty); }
      set { SetValue(HelpLinkTextProperty, value); }
    }

    public static readonly DependencyProperty HelpLinkTextProperty =
      DependencyProperty.Register("HelpLinkText", typeof (string), typeof (GuidedContentControl), null);

    /// <summary>
    /// The default help window is 400 high and 350 wide.
    /// </summary>
    public int HelpWindowHeight
    {
      get { return (int) GetValue(HelpWindowHeightProperty); }
      set { SetValue(HelpWindowHeightProperty, value); }
    }

    /// <summary>
    /// No validation or coercion callback is registered, so any int, including zero or a negative
    /// value, is stored exactly as given.
    /// </summary>
    public static readonly DependencyProperty HelpWindowHeightProperty =
      DependencyProperty.Register("HelpWindowHeight", typeof (int), typeof (GuidedContentControl),
                                  new PropertyMetadata(400));

    public int HelpWindowWidth
    {
      get { return (int) GetValue(HelpWindowWidthProperty); }
      set { SetValue(HelpWindowWidthProperty, value); }
    }

    public static readonly DependencyProperty HelpWindowWidthProperty =
      DependencyProperty.Register("HelpWindowWidth", typeof (int), typeof (GuidedContentControl),
                                  new PropertyMetadata(350));

    //-----------------------------------------------------------------------
    public GuidedContentControl()
    {
      // Points the platform at the theme style keyed by this type. The default template, with its
      // PART_ elements, is used unless a caller supplies another style.
      DefaultStyleKey = typeof (GuidedContentControl);
    }

    //-----------------------------------------------------------------------
    //find the content and see is it is a VM with commands.
    public override void OnApplyTemplate()
    {
      // The base call comes first, so the parts looked up below come from the template that has
      // just been applied.
      base.OnApplyTemplate();

      // The content view model is captured before the parent lookup and before any button is
      // wired. A later click therefore finds ContentViewModel already set when the content is an
      // IGuidableView.
      SetContentChild();

      SetParentViewModel();

      FrameworkElement templatePart;

      templatePart = GetTemplateChild("PART_Next") as FrameworkElement;
      // The part is null-checked as a FrameworkElement but then cast with "as Button". If a
      // template supplies some other element here, the Click hookup throws.
      if (templatePart != null)
      {
        (templatePart as Button).Click += GuidedContentControl_NextClick;
      }

      // Cancel and Previous use the same lookup and cast as Next. A part missing from the template
      // leaves that action reachable only through its public method.
      templatePart = GetTemplateChild("PART_Cancel") as FrameworkElement;
      if (templatePart != null)
      {
        (templatePart as Button).Click += GuidedContentControl_CancelClick;
      }

      templatePart = GetTemplateChild("PART_Previous") as FrameworkElement;
      if (templatePart != null)
      {
        (templatePart as Button).Click += GuidedContentControl_PreviousClick;
      }
    }

    /// <summary>
    /// This needs an ancestor of type View. With no such ancestor, v is null and reading its
    /// ViewModel throws.
    /// </summary>
    private void SetParentViewModel()
    {
      // The result of the GetParentOfType helper is cast with "as View", so an ancestor of any
      // other type becomes null here.
      View v = this.GetParentOfType(typeof (View)) as View;
      ParentViewModel = v.ViewModel;
    }

    private void SetContentChild()
    {
      //hook up the commands.
      ContentPresenter content = GetTemplateChild("PART_Content") as ContentPresenter;

      // The content's view model is taken only when the presented content implements
      // IGuidableView. For any other content, ContentViewModel keeps its earlier value, which may
      // be null.
      if (content != null && content.Content != null &&
          typeof (IGuidableView).IsAssignableFrom(content.Content.GetType()))
      {
        // Assigning through the property attaches this control's PropertyChanged handler and
        // detaches it from any view model captured by an earlier template application.
        ContentViewModel = (IGuidableViewModel) (content.Content as IGuidableView).ViewModel;
        // Completion is forwarded only when the step's view model also implements
        // IGuidableOperation. Each call adds one more handler, so applying the template again on
        // the same content raises OperationComplete more than once.
        if (typeof (IGuidableOperation).IsAssignableFrom(ContentViewModel.GetType()))
        {
          (ContentViewModel as IGuidableOperation).OperationComplete += GuidedContentControl_OperationComplete;
        }
      }
    }

    /// <summary>
    /// The event is re-raised with this control as the sender. Listeners therefore see the
    /// container rather than the step's view model.
    /// </summary>
    private void GuidedContentControl_OperationComplete(object sender, EventArgs<string> e)
    {
      // When nothing has subscribed to this control, the completion is dropped.
      if (OperationComplete != null)
      {
        OperationComplete(this, e);
      }
    }

    /// <summary>
    /// OnApplyTemplate wires this to PART_Next. It only delegates to Next, so Next holds the null
    /// guard and the forwarding.
    /// </summary>
    public void GuidedContentControl_NextClick(object sender, RoutedEventArgs e)
    {
      Next();
    }

    public void GuidedContentControl_PreviousClick(object sender, RoutedEventArgs e)
    {
      Previous();
    }

    public void GuidedContentControl_CancelClick(object sender, RoutedEventArgs e)
    {
      Cancel();
    }

    public void ContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    //-----------------------------------------------------------------------
    public void Cancel()
    {
      // With no content view model, for example when the content is not an IGuidableView, a Cancel
      // click does nothing.
      if (ContentViewModel != null)
      {
        ContentViewModel.Cancel();
      }
    }

    public void Previous()
    {
      if (ContentViewModel != null)
      {
        ContentViewModel.Previous();
      }
    }

    /// <summary>
    /// Next, Previous and Cancel share this null guard. Each leaves the navigation to the content's
    /// view model and keeps no state of its own.
    /// </summary>
    public void Next()
    {
      if (ContentViewModel != null)
      {
        ContentViewModel.Next();
      }
    }

    //-----------------------------------------------------------------------
    protected override void OnKeyDown(KeyEventArgs e)
    {
      // The helper sees every key before normal handling, including keys that the base class goes
      // on to process.
      KeyDownHelper.LaunchHostAppAddressBar(e.Key);
      // The base class still receives every key after the helper runs, so normal key handling on
      // this control is unchanged.
      base.OnKeyDown(e);
    }
  }
}
