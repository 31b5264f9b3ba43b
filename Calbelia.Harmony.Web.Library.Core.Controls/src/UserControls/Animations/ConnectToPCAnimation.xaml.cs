/*
 * Shows one of several how-to-connect animations at a time and cycles through them. When the load
 * handler runs, it reads the product list from GlobalState and asks ProductEnabler which model
 * identifiers are supported. From these it builds combined display labels for the shared
 * animations, and only the animations that end up with a label go into an ordered playlist. While
 * IsLooping is true, each child animation's own finished event advances to the next one. Setting
 * CurrentAnimation or CurrentRemote from outside turns looping off and jumps to the chosen
 * animation; the private fields are written before their dependency properties so the change
 * callbacks can tell internal updates from external ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    /// <summary>
    /// A user control that displays the animations that show
    /// how to connect our remotes to the PC.
    /// </summary>
    public partial class ConnectToPCAnimation : UserControl
    {
        #region Fields (4)

        /// <summary>
        /// Ordered playlist built by ControlLoaded; PlayNextOf wraps around it and the Remotes
        /// property is read from it in this order.
        /// </summary>
        private List<IAnimation> animations;
        /// <summary>
        /// Mirror of the CurrentAnimation dependency property. It is assigned before that property
        /// so OnCurrentAnimationChanged sees the two as equal for internal changes and does not
        /// restart playback.
        /// </summary>
        IAnimation m_CurrentAnimation = null;
        /// <summary>
        /// Mirror of the CurrentRemote dependency property, written first for the same reason, so
        /// OnCurrentRemoteChanged ignores changes made by SetCurrentRemote.
        /// </summary>
        string m_CurrentRemote = null;

        #endregion Fields

        #region Events (3)

        /// <summary>
        /// Occurs when the current animation has changed.
        /// </summary>
        public event EventHandler<EventArgs> CurrentAnimationChanged;

        /// <summary>
        /// Raised by StopPlaying for the animation being stopped, so every switch in StartPlaying
        /// first reports the old animation as finished. This is separate from each child's own
        /// AnimationFinished, which drives looping.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<IAnimation>> AnimationFinished;
        /// <summary>
        /// Raised after the newly selected animation is made visible and started.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<IAnimation>> AnimationStarted;
        #endregion Events

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectToPCAnimation"/> class.
        /// </summary>
        public ConnectToPCAnimation()
        {
            // Builds the XAML-declared children, including the connect...Animation fields that
            // ControlLoaded labels and collects.
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (6)

        // Public Methods (2) 

        /// <summary>
        /// Starts the playing.
        /// </summary>
        /// <param name="animation">The animation.</param>
        public void StartPlaying(IAnimation animation)
        {
            // Stops the outgoing animation first, so AnimationFinished for it fires before
            // AnimationStarted for the new one.
            StopPlaying(m_CurrentAnimation);
            
            // Hides the outgoing animation so that only the new one stays visible.
            m_CurrentAnimation.Visibility = Visibility.Collapsed;
            // Updates both mirror fields and both dependency properties. Because the fields are
            // written first, the change callbacks do not call back into StartPlaying.
            SetCurrentAnimation(animation);
            if (m_CurrentAnimation != null)
            {
                m_CurrentAnimation.Visibility = Visibility.Visible;
                m_CurrentAnimation.StartPlaying();
                if (AnimationStarted != null)
                {
                    AnimationStarted(this, new Library.Common.EventArgs<IAnimation>(m_CurrentAnimation));
                }
            }
           
        }

        /// <summary>
        /// Stops the given animation and reports it through this control's AnimationFinished. A
        /// null argument does nothing and raises no event.
        /// </summary>
        public void StopPlaying(IAnimation animation)
        {
            if (animation != null)
            {
                animation.StopPlaying();
                if (AnimationFinished != null)
                {
                    AnimationFinished(this, new EventArgs<IAnimation>(animation));
                }
            }
        }

        /// <summary>
        /// Advances to the next playlist entry with wrap-around. With 3 animations and the current
        /// one at index 2, i becomes 3 and is reset to 0. An animation not in the list gives
        /// IndexOf -1, so playback starts at index 0.
        /// </summary>
        private void PlayNextOf(IAnimation currentAnimation)
        {
            int i = animations.IndexOf(currentAnimation);
            i++;
            if (i >= animations.Count)
                i = 0;

            StartPlaying(animations[i]);
        }

        /// <summary>
        /// Subscribed to every child animation's finished event in ControlLoaded. This is what
        /// makes the playlist cycle, and it stops once any external selection sets IsLooping to
        /// false.
        /// </summary>
        private void currentAnimation_AnimationFinished(object sender, EventArgs e)
        {
            if (IsLooping)
                PlayNextOf(sender as IAnimation);
        }

        /// <summary>
        /// Builds the playlist and its labels. Any exception thrown here ends the method in the
        /// empty catch, leaving whatever has been built so far.
        /// </summary>
        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                animations = new List<IAnimation>();

                // The list may be null. Every lookup below checks for null before reading it, and
                // names that are not found stay empty.
                ObservableCollection<HarmonyProduct> products = GlobalState.GetValue<ObservableCollection<HarmonyProduct>>("/martiniWeb/harmonyproducts");

                // Labels for the first group of animations are computed only when at least one of
                // these model identifiers is supported.
                if (ProductEnabler.IsMartiniSupportedModel("99") || ProductEnabler.IsMartiniSupportedModel("97.100") || ProductEnabler.IsMartiniSupportedModel("102") ||
                    ProductEnabler.IsMartiniSupportedModel("105.106") || ProductEnabler.IsMartiniSupportedModel("106.108") ||
                    ProductEnabler.IsMartiniSupportedModel("112") || ProductEnabler.IsMartiniSupportedModel("106.111"))
                {
                    // Each name starts empty, so the IsNullOrEmpty checks below read as "this
                    // product was not found".
                    string harmonyTouchDisplayName = string.Empty;
                    string harmonySmartControlDisplayName = string.Empty;
                    string harmony102DisplayName = string.Empty;
                    string harmonyUltimateControlDisplayName = string.Empty;
                    string harmonyDimonoDisplayName = string.Empty;
                    string harmonyEliteDisplayName = string.Empty;
                    string harmonyEliteProSKUDisplayName = string.Empty;
                    string harmonyTouchProSKUDisplayName = string.Empty;
                    bool harmonyTouchProSKUEnabled = false;

                    if (products != null && products.Any(p => p.ProductIdentifier == "106.111"))
                    {
                        harmonyEliteDisplayName = products.Where(p => p.ProductIdentifier == "106.111").First().DisplayName;
                        // A null pro SKU name becomes empty, so the Replace call used later on it
                        // cannot fail on null.
                        harmonyEliteProSKUDisplayName = products.Where(p => p.ProductIdentifier == "106.111").First().ProSKUDisplayName == null ? string.Empty : products.Where(p => p.ProductIdentifier == "106.111").First().ProSKUDisplayName;
                    }

                    if (products != null && products.Any(p => p.ProductIdentifier == "112"))
                    {
                        harmonyDimonoDisplayName = products.Where(p => p.ProductIdentifier == "112").First().DisplayName;
                    }

                    if (products != null && products.Any(p => p.ProductIdentifier == "105.106" || p.ProductIdentifier == "106.108"))
                    {
                        // Takes the display name of whichever of the two identifiers comes first
                        // in the list. The pro SKU name is taken only from 105.106, but the
                        // enabled flag is true if either identifier has IsProSKUEnabled.
                        harmonyTouchDisplayName = products.Where(p => p.ProductIdentifier == "105.106" || p.ProductIdentifier == "106.108").First().DisplayName;
                        harmonyTouchProSKUDisplayName = products.Where(p => p.ProductIdentifier == "105.106").Select(p => p.ProSKUDisplayName).FirstOrDefault() ?? string.Empty;
                        harmonyTouchProSKUEnabled = products.Any(p => (p.ProductIdentifier == "105.106" || p.ProductIdentifier == "106.108") && p.IsProSKUEnabled);
                    }

                    if (products != null && products.Any(p => p.ProductIdentifier == "97.100"))
                    {
                        harmonyUltimateControlDisplayName = products.Where(p => p.ProductIdentifier == "97.100").First().DisplayName;
                    }

                    if (products != null && products.Any(p => p.ProductIdentifier == "99"))
                    {
                        harmonySmartControlDisplayName = products.Where(p => p.ProductIdentifier == "99").First().DisplayName;
                    }

                    if (products != null && products.Any(p => p.ProductIdentifier == "102"))
                    {
                        harmony102DisplayName = products.Where(p => p.ProductIdentifier == "102").First().DisplayName;
                    }
                    //if third party remote and harmony dimono both are supported ,then harmony dimono should be displayed as dropdown value.
                    if (!string.IsNullOrEmpty(harmonyDimonoDisplayName) && !string.IsNullOrEmpty(harmonyEliteDisplayName))
                    {
                        // Adds the pro SKU name, with "Harmony " stripped, as a middle part only
                        // when the 106.111 product has pro SKU enabled.
                        if (products != null && products.Any(p => p.ProductIdentifier == "106.111" && p.IsProSKUEnabled))
                        {
                            // Split(' ')[1] takes the second space-separated word, so a Dimono
                            // name "A B" contributes "B". A one-word name throws here.
                            connectHarmonyEliteAnimation.DisplayName = harmonyEliteDisplayName + " / " + harmonyEliteProSKUDisplayName.Replace("Harmony ", string.Empty) + " / " + harmonyDimonoDisplayName.Split(' ')[1];
                        }
                        else
                        {
                            connectHarmonyEliteAnimation.DisplayName = harmonyEliteDisplayName + " / " + harmonyDimonoDisplayName.Split(' ')[1];
                        }

                    }
                    else if (!string.IsNullOrEmpty(harmonyDimonoDisplayName) && string.IsNullOrEmpty(harmonyEliteDisplayName))
                        connectHarmonyEliteAnimation.DisplayName = harmonyDimonoDisplayName;
                    else if (string.IsNullOrEmpty(harmonyDimonoDisplayName) && !string.IsNullOrEmpty(harmonyEliteDisplayName))
                        connectHarmonyEliteAnimation.DisplayName = harmonyEliteDisplayName;

                    // The touch animation gets a label only when a 105.106 or 106.108 product was
                    // found. The pro SKU suffix is added only if the enabled flag was set above.
                    if (!string.IsNullOrEmpty(harmonyTouchDisplayName))
                    {
                        if (!harmonyTouchProSKUEnabled)
                        {
                            connectHarmonyUltimateHomeControlAnimation.DisplayName = harmonyTouchDisplayName;
                        }
                        else
                        {
                            connectHarmonyUltimateHomeControlAnimation.DisplayName = harmonyTouchDisplayName + " / " + harmonyTouchProSKUDisplayName.Replace("Harmony ", string.Empty);
                        }
                    }
                    // Combined label only when all three products are present, formed from the
                    // full 97.100 name, words 1 and 2 of the 102 name, and word 1 of the 99 name.
                    // For names "U", "P Q R" and "S T" the result is "U / Q R / T".
                    if (!string.IsNullOrEmpty(harmonyUltimateControlDisplayName) && !string.IsNullOrEmpty(harmonySmartControlDisplayName) && !string.IsNullOrEmpty(harmony102DisplayName))
                    {
                        string[] harmonySmartControlNameSplitValues = harmonySmartControlDisplayName.Split(' ');
                        string[] harmony102NameSplitValues = harmony102DisplayName.Split(' ');
                        connectHarmonyUltimateControlAnimation.DisplayName = harmonyUltimateControlDisplayName + " / " + harmony102NameSplitValues[1] + " " + harmony102NameSplitValues[2] +
                            " / " + harmonySmartControlNameSplitValues[1];
                    }

                }

                //if only the One, One+, Link, Home or SmartControl remote is selected,
                //For both Pimento and KeyboardLite variants
                if (ProductEnabler.IsMartiniSupportedModel("82") ||ProductEnabler.IsMartiniSupportedModel("83") || 
                    ProductEnabler.IsMartiniSupportedModel("98") || ProductEnabler.IsMartiniSupportedModel("97") || ProductEnabler.IsMartiniSupportedModel("97.101") || ProductEnabler.IsMartiniSupportedModel("106"))
                {

                    // Second group, computed independently of the first. Its local names shadow
                    // the first group's only in scope, and it reads different identifiers, for
                    // example 97.98 and 106.107.
                    string harmonyLinkHubDisplayName = string.Empty;
                    string harmonySmartControlDisplayName = string.Empty;
                    string harmonyKeyboardLiteDisplayName = string.Empty;
                    string harmonyPimentoDisplayName = string.Empty;
                    string harmonyHomeDisplayName = string.Empty;
                    string harmonyDimonoDisplayName = string.Empty;
                    if (products != null)
                    {
                        // Each lookup checks for a match with ToList().Count > 0 before calling
                        // First, so a missing identifier leaves its name empty.
                        IEnumerable<HarmonyProduct> hlh = products.Where(p => p.ProductIdentifier == "82" || p.ProductIdentifier == "83");
                        if (products != null && hlh != null && hlh.ToList().Count > 0)
                        {
                            harmonyLinkHubDisplayName = products.Where(p => p.ProductIdentifier == "82" || p.ProductIdentifier == "83").First().DisplayName;
                        }
                        IEnumerable<HarmonyProduct> hsm = products.Where(p => p.ProductIdentifier == "97.98");
                        if (products != null && hsm != null && hsm.ToList().Count > 0)
                        {
                            harmonySmartControlDisplayName = products.Where(p => p.ProductIdentifier == "97.98").First().DisplayName;
                        }
                        IEnumerable<HarmonyProduct> hdg = products.Where(p => p.ProductIdentifier == "106.107");
                        if (products != null && hdg != null && hdg.ToList().Count > 0)
                        {
                            harmonyDimonoDisplayName = products.Where(p => p.ProductIdentifier == "106.107").First().DisplayName;
                        }
                        IEnumerable<HarmonyProduct> hh_klite = products.Where(p => p.ProductIdentifier == "97");
                        if (products != null && hh_klite != null && hh_klite.ToList().Count > 0)
                        {
                            harmonyKeyboardLiteDisplayName = products.Where(p => p.ProductIdentifier == "97").First().DisplayName;
                        }
                        IEnumerable<HarmonyProduct> hh_pimento = products.Where(p => p.ProductIdentifier == "97.101");
                        if (products != null && hh_pimento != null && hh_pimento.ToList().Count > 0)
                        {
                            harmonyPimentoDisplayName = products.Where(p => p.ProductIdentifier == "97.101").First().DisplayName;

                        }
                        IEnumerable<HarmonyProduct> hh_100 = products.Where(p => p.ProductIdentifier == "106");
                        if (products != null && hh_100 != null && hh_100.ToList().Count > 0)
                        {
                            harmonyHomeDisplayName = products.Where(p => p.ProductIdentifier == "106").First().DisplayName;
                        }
                    }

                    // Replace removes "Harmony" but keeps the following space, so a home name
                    // "Harmony Z" contributes " Z" after the slash.
                    if (!string.IsNullOrEmpty(harmonyDimonoDisplayName) && !string.IsNullOrEmpty(harmonyHomeDisplayName))
                    {
                        string displaynameforoptional = harmonyHomeDisplayName.Replace("Harmony", "");
                        connectHarmonyHomeAnimation.DisplayName = harmonyDimonoDisplayName + " / " + displaynameforoptional;
                    }
                    else if (!string.IsNullOrEmpty(harmonyDimonoDisplayName))
                    {
                        connectHarmonyHomeAnimation.DisplayName = harmonyDimonoDisplayName;
                    }
                    else if (!string.IsNullOrEmpty(harmonyHomeDisplayName))
                    {
                        connectHarmonyHomeAnimation.DisplayName = harmonyHomeDisplayName;
                    }
                    // The link animation is labeled only when an 82 or 83 product exists.
                    // Otherwise it keeps whatever label it already had.
                    if (!string.IsNullOrEmpty(harmonyLinkHubDisplayName))
                    {
                        connectHarmonyLinkAnimation.DisplayName = harmonyLinkHubDisplayName;
                    }
                    // Needs all three names. Builds the full smart control name, words 1 and 2 of
                    // the 97.101 name, and words 1 and 2 of the 97 name, so each of the latter two
                    // must have at least three words.
                    if (!string.IsNullOrEmpty(harmonySmartControlDisplayName) && !string.IsNullOrEmpty(harmonyKeyboardLiteDisplayName) && !string.IsNullOrEmpty(harmonyPimentoDisplayName))
                    {
                        string[] splitValues = harmonyKeyboardLiteDisplayName.Split(' ');
                        string[] harmonySmartControlNameSplitValues = harmonySmartControlDisplayName.Split(' ');
                        string[] harmonyPimentoNameSplitValues = harmonyPimentoDisplayName.Split(' ');
                        connectHarmonySmartControlAnimation.DisplayName = harmonySmartControlDisplayName + " / " + harmonyPimentoNameSplitValues[1] + " " + harmonyPimentoNameSplitValues[2] + " / " + splitValues[1] + " " + splitValues[2];
                    }
                }

                //display Harmony 350 / 300 / 200
                connect200Animation.DisplayName = "Harmony 350 / 300 / 200";
                //display Harmony 650 / 600 / 700
                connect600Animation.DisplayName = "Harmony 650 / 600 / 700 ";
                // Runs after the default 600 label is set, so it overrides that label when model
                // 75 is supported.
                if (ProductEnabler.IsMartiniSupportedModel("75"))
                {
                    //This is for PC if Harmony 600 and Harmony 650 remote are supported
                    connect600Animation.DisplayName = "Harmony 665 / 650 / 600 / 700";
                }
                //Display Harmony One / One+
                if (ProductEnabler.IsMartiniSupportedModel("54"))
                {
                    // The One animation is relabeled only when model 54 and at least one model
                    // from each of the two nested lists are supported. Otherwise it keeps its
                    // existing label.
                    if (ProductEnabler.IsMartiniSupportedModel("80") || ProductEnabler.IsMartiniSupportedModel("81") || ProductEnabler.IsMartiniSupportedModel("78") || ProductEnabler.IsMartiniSupportedModel("79") || ProductEnabler.IsMartiniSupportedModel("104"))
                    {
                        if (ProductEnabler.IsMartiniSupportedModel("71") || ProductEnabler.IsMartiniSupportedModel("73") || ProductEnabler.IsMartiniSupportedModel("72") || ProductEnabler.IsMartiniSupportedModel("74") ||
                            ProductEnabler.IsMartiniSupportedModel("66") || ProductEnabler.IsMartiniSupportedModel("69"))
                            connectOneAnimation.DisplayName = "Harmony One+";

                    }
                }

                // The first five animations join the playlist only with a non-empty label.
                // Playlist order is fixed by the order of these checks.
                if (connectHarmonyEliteAnimation != null &&
                    !string.IsNullOrEmpty(this.connectHarmonyEliteAnimation.DisplayName))
                    animations.Add(connectHarmonyEliteAnimation);

                if (connectHarmonyUltimateHomeControlAnimation != null &&
                    !string.IsNullOrEmpty(this.connectHarmonyUltimateHomeControlAnimation.DisplayName))
                    animations.Add(connectHarmonyUltimateHomeControlAnimation);

                if (connectHarmonyHomeAnimation != null &&
                    !string.IsNullOrEmpty(connectHarmonyHomeAnimation.DisplayName))
                    animations.Add(connectHarmonyHomeAnimation);

                if (connectHarmonyUltimateControlAnimation != null &&
                    !string.IsNullOrEmpty(this.connectHarmonyUltimateControlAnimation.DisplayName))
                    animations.Add(connectHarmonyUltimateControlAnimation);

                if (connectHarmonySmartControlAnimation != null &&
                    !string.IsNullOrEmpty(this.connectHarmonySmartControlAnimation.DisplayName))
                    animations.Add(connectHarmonySmartControlAnimation);

                // These four use "is string", which is true for any non-null label, including an
                // empty one.
                if (connect200Animation != null && connect200Animation.DisplayName is string)
                    animations.Add(connect200Animation);

                if (connect600Animation != null && connect600Animation.DisplayName is string)
                    animations.Add(connect600Animation);

                if (connectOneAnimation != null && connectOneAnimation.DisplayName is string)
                    animations.Add(connectOneAnimation);

                if (connectHarmonyLinkAnimation != null && connectHarmonyLinkAnimation.DisplayName is string)
                    animations.Add(connectHarmonyLinkAnimation);

                // Auto-advance is on until an external selection arrives through either dependency
                // property.
                IsLooping = true;

                // Requires a non-empty list. The 200 and 600 animations always receive labels
                // above, so the list has entries whenever those fields exist.
                SetCurrentAnimation(animations[0]);

                // Only the first entry is shown at load; the loop collapses and stops every other
                // entry.
                animations[0].Visibility = Visibility.Visible;
                for (int i = 0; i < animations.Count; i++)
                {
                    // Every entry, including the first, is wired to the looping handler.
                    animations[i].AnimationFinished += new EventHandler(currentAnimation_AnimationFinished);
                    if (i > 0)
                    {
                        animations[i].Visibility = Visibility.Collapsed;
                        animations[i].StopPlaying();
                    }
                }
            }
            catch { }

        }

    /// <summary>
        /// Handles the CurrentAnimationChanged event of the control.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnCurrentAnimationChanged(object d, DependencyPropertyChangedEventArgs args)
        {
            // Property-changed callback for CurrentAnimation, also reached when the setter or
            // SetCurrentAnimation assigns it.
            ConnectToPCAnimation control = (ConnectToPCAnimation)d;
            IAnimation value = (IAnimation)args.NewValue;

            // Differs from the mirror only when the value was set from outside
            // SetCurrentAnimation, for example through a binding. That is treated as a user
            // choice: looping stops and the chosen animation plays.
            if (control.CurrentAnimation != control.m_CurrentAnimation)
            {
                control.IsLooping = false;
                control.StartPlaying(value);
            }
        }


        /// <summary>
        /// CLR wrapper for CurrentAnimationProperty. Assignments made directly to the dependency
        /// property, as WPF bindings do, bypass this setter and so do not raise
        /// CurrentAnimationChanged.
        /// </summary>
        public IAnimation CurrentAnimation
        {
            get
            {
                return (IAnimation)GetValue(CurrentAnimationProperty); ;
            }
            set
            {
                // The change callback runs inside SetValue, so CurrentAnimationChanged is raised
                // afterwards. It is raised on every call to the setter, even when the value is
                // unchanged.
                SetValue(CurrentAnimationProperty, value);
                if (CurrentAnimationChanged != null)
                    CurrentAnimationChanged(this, new EventArgs());
            }
        }


        private void SetCurrentAnimation(IAnimation value)
        {
            // The mirror must be written before the dependency property; otherwise
            // OnCurrentAnimationChanged would treat this internal update as external and restart
            // playback.
            m_CurrentAnimation = value;
            this.CurrentAnimation = value;

            // Keeps CurrentRemote in step with the chosen animation's label.
            SetCurrentRemote(value.DisplayName);
        }


        /// <summary>
        /// Default null; OnCurrentAnimationChanged handles every change.
        /// </summary>
        public static readonly DependencyProperty CurrentAnimationProperty =
DependencyProperty.Register(
"CurrentAnimation",
typeof(IAnimation),
typeof(ConnectToPCAnimation),
new PropertyMetadata(null, OnCurrentAnimationChanged));



        /// <summary>
        /// Name of the remote whose animation is shown. It equals the DisplayName of the current
        /// animation when set internally.
        /// </summary>
        public string CurrentRemote
        {
            get
            {
                return (string)GetValue(CurrentRemoteProperty); ;
            }
            set
            {
                SetValue(CurrentRemoteProperty, value);
            }
        }



        private void SetCurrentRemote(string value)
        {
            // Same ordering rule as SetCurrentAnimation: the field first, so
            // OnCurrentRemoteChanged ignores this update.
            m_CurrentRemote = value;
            this.CurrentRemote = value;
        }


        /// <summary>
        /// Default null; changes made from outside pick an animation by label through
        /// OnCurrentRemoteChanged.
        /// </summary>
        public static readonly DependencyProperty CurrentRemoteProperty =
        DependencyProperty.Register(
        "CurrentRemote",
        typeof(string),
        typeof(ConnectToPCAnimation),
        new PropertyMetadata(null, OnCurrentRemoteChanged));

        /// <summary>
        /// Handles the CurrentRemoteChanged event of the control.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnCurrentRemoteChanged(object d, DependencyPropertyChangedEventArgs args)
        {
            ConnectToPCAnimation control = (ConnectToPCAnimation)d;
            string value = (string)args.NewValue;

            // An external value selects the first playlist entry whose DisplayName matches
            // exactly. With duplicate labels the earlier entry wins, and with no match null is
            // passed to StartPlaying.
            if (value != control.m_CurrentRemote)
            {
                control.IsLooping = false;
                control.StartPlaying(control.animations.FirstOrDefault(n => n.DisplayName == value));
            }
        }

        /// <summary>
        /// Gets the remotes.
        /// </summary>
        /// <value>The remotes.</value>
        public ReadOnlyCollection<string> Remotes
        {
            get
            {
                // Builds a new snapshot list of labels on each read, in playlist order, so later
                // changes to the playlist are not reflected in a copy already returned.
                return new ReadOnlyCollection<string>(animations.Select(an => an.DisplayName).ToList());
            }
        }

        /// <summary>
        /// Gets a value indicating whether this animation is looping or not.
        /// </summary>
        /// <value><c>true</c> if this animation is looping; otherwise, <c>false</c>.</value>
        public bool IsLooping { get; set; }
        #endregion Methods
    }
}
