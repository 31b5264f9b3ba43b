/*
 * Maps button map types to mode name strings and back, and holds a remote's button map whose
 * changes against an earlier copy can be extracted. ButtonMapTypeHelper translates in both
 * directions through two switches that must list the same pairs. ButtonMap raises a change event
 * through PropertyChangeNotifier on each property set, and its Name is derived from ButtonMapType.
 * ResolveChangedButtonAssignments builds a copy holding only new buttons, buttons whose assignment
 * differs and buttons whose assignment was removed, and it clears the removed ones in place on
 * this map's own button objects.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    public static class ButtonMapTypeHelper {
        /// <summary>
        /// Any value without its own case, ModeTV included, yields "MyTvMode"; NoSetting yields an
        /// empty string.
        /// </summary>
        public static string GetName(this ButtonMapType source) {
            switch (source) {
                case ButtonMapType.ModeAux:  return "MyVcrMode";
                case ButtonMapType.ModeCable: return "MyCableMode";
                case ButtonMapType.ModeDVD: return "MyDvdMode";
                case ButtonMapType.Root: return "MyRoot";
                case ButtonMapType.NoSetting: return string.Empty;
                default:
                    return "MyTvMode";
            }
        }

        //This must stay onbe-to-one with what is defined in GetName,
        public static ButtonMapType GetBttonMapType(string modeName) {
            // Unknown names fall through to ModeTV; a null name matches no case, not even the
            // empty one, so it also gives ModeTV.
            switch (modeName) {
                case "MyVcrMode": return ButtonMapType.ModeAux;
                case "MyCableMode": return ButtonMapType.ModeCable;
                case "MyDvdMode": return ButtonMapType.ModeDVD;
                case "MyRoot": return ButtonMapType.Root;
                case "": return ButtonMapType.NoSetting;
                default:
                    return ButtonMapType.ModeTV;
            }
        }
    }

    /// <summary>
    /// Not a data contract; unlike AbstractButtonMap, it keeps SurfaceId as a long and holds
    /// AbstractButton items.
    /// </summary>
    public class ButtonMap : PropertyChangeNotifier  {
        protected DeviceId m_PrimaryDeviceReferenceId;
        protected ButtonMapId m_ButtonMapId;
        protected ButtonMapType m_ButtonMapType;
        protected string m_Name;
        protected ObservableCollection<AbstractButton> m_Buttons;
        protected long m_SurfaceId;
        private Remote m_Remote;

        public ButtonMapId ButtonMapId {
            get { return m_ButtonMapId; }
            set {
                m_ButtonMapId = value;
                OnPropertyChanged("ButtonMapId");
            }
        }

        public long SurfaceId {
            get { return m_SurfaceId; }
            set {
                m_SurfaceId = value;
                OnPropertyChanged("SurfaceId");
            }
        }

        public Remote Remote {
            get { return m_Remote; }
            set {
                m_Remote = value;
                OnPropertyChanged("Remote");
            }
        }

        public DeviceId PrimaryDeviceReferenceId {
            get { return m_PrimaryDeviceReferenceId; }
            set {
                m_PrimaryDeviceReferenceId = value;
                OnPropertyChanged("PrimaryDeviceReferenceId");
            }
        }

        public ButtonMapType ButtonMapType {
            get { return m_ButtonMapType; }
            set {
                m_ButtonMapType = value;
                OnPropertyChanged("ButtonMapType");
                // Name is computed from ButtonMapType, so its event is raised here too.
                OnPropertyChanged("Name");
            }
        }

        [NonWebConvertable]
        public string Name { get {
            return ButtonMapTypeHelper.GetName(ButtonMapType);
        } }

        public ObservableCollection<AbstractButton> Buttons {
            get { return m_Buttons; }
            set {
                m_Buttons = value;
                OnPropertyChanged("Buttons");
            }
        }

        /// <summary>
        /// Each button is cloned through its own Clone, so the copy's buttons can change without
        /// touching this map's; Buttons must not be null.
        /// </summary>
        public virtual object Clone() {
            var clone = CloneWithEmptyButtonCollection();
            foreach (var button in Buttons) {
                clone.Buttons.Add((AbstractButton) button.Clone());
            }
            return clone;
        }

        private ButtonMap CloneWithEmptyButtonCollection() {
            // SurfaceId and Remote are not copied and stay at 0 and null in the copy.
            return new ButtonMap {
                ButtonMapId = this.ButtonMapId,
                PrimaryDeviceReferenceId = PrimaryDeviceReferenceId,
                ButtonMapType = this.ButtonMapType,
                Buttons = new ObservableCollection<AbstractButton>()
            };
        }

        /// <summary>
        /// This will take a set of buttons and return a button map with only the buttons
        /// that have changed with the original set, also the button assignment will be
        /// pulled from the supplied buttons, and set to null if copied button does not have an
        /// assignment... 
        /// </summary>
        public ButtonMap ResolveChangedButtonAssignments(ButtonMap original) {
            // Both collections must exist before the LINQ queries below run.
            ThrowIfEithButtonCollectionIsNull(original);

            var changedMap = CloneWithEmptyButtonCollection();

            // The queries are lazy and run while being added, so the result lists new buttons,
            // then changed ones, then cleared ones. Example: this map has A assigned X, B assigned
            // Y and C unassigned; the original has B assigned Z, C assigned W and D. The result
            // holds A, B (Y differs from Z) and C with a null assignment; D, found only in the
            // original, is left out.
            changedMap.AddButtonsFromCollection(BuildNewButtonList(original));
            changedMap.AddButtonsFromCollection(BuildChangedButtonList(original));
            // The result holds this map's own button instances, not clones, so a button whose
            // assignment object reports no assignment also has that object replaced by null on
            // this map.
            changedMap.AddButtonsFromCollection(BuildDeletedButtonList(original));

            return changedMap;
        }

        private System.Collections.Generic.IEnumerable<AbstractButton> BuildNewButtonList(ButtonMap original)
        {
            // Except keeps buttons whose key has no match in the original under
            // AbstractButtonByKeyComparer, and it also drops repeats within this map.
            return Buttons.Except(original.Buttons, new AbstractButtonByKeyComparer());
        }
        
        private System.Collections.Generic.IEnumerable<AbstractButton> BuildChangedButtonList(ButtonMap original)
        {
            // Pairs buttons by equal ButtonKey; a key repeated in either map gives one pair per
            // combination, so the same button can be listed more than once.
            var buttons = Buttons.Join(original.Buttons,
                                          b => b.ButtonKey,
                                          ob => ob.ButtonKey,
                                          (b, ob) => new { b, ob })
                                .Where(b => b.b.HasAssignment() && !b.b.ButtonAssignment.Equals(b.ob.ButtonAssignment))
                                .Select(b => b.b);

            return buttons;
        }

        private System.Collections.Generic.IEnumerable<AbstractButton> BuildDeletedButtonList(ButtonMap original)
        {
            var buttons =
                Buttons.Join(original.Buttons,
                                         b => b.ButtonKey,
                                         ob => ob.ButtonKey,
                                        (b, ob) => new { b, ob })
                       .Where(b => ButtonAssignmentMissing(b.b) && b.ob.HasAssignment())
                       .Select(b =>SetAssignmentNull(b.b));
                      return buttons;
        }

        private AbstractButton SetAssignmentNull(AbstractButton b)
        {
            b.ButtonAssignment = null;
            return b;
        }

        private bool ButtonAssignmentMissing(AbstractButton b) { return !b.HasAssignment(); }
        
        private static bool ChannelIsNotAssigned(AbstractButton b) {
            return b.ButtonAssignment == null || string.IsNullOrEmpty(((ChannelButtonAssignment)b.ButtonAssignment).Channel);
        }

        private void AddButtonsFromCollection(System.Collections.Generic.IEnumerable<AbstractButton> newButtons) {
            // Adds to this.Buttons, so it is called only on the fresh copy, whose collection is
            // empty and not null.
            foreach (var newButton in newButtons) {
                this.Buttons.Add(newButton);
            }
        }

        private void ThrowIfEithButtonCollectionIsNull(ButtonMap original) {
            // A null original is reported under the same parameter name as a null collection.
            if (original == null || original.Buttons == null) {
                throw new ArgumentNullException("original.Buttons", "Original button collection is null");
            }

            if (Buttons == null) {
                throw new ArgumentNullException("Buttons", "Button collection is null");
            }
        }
    }
}
