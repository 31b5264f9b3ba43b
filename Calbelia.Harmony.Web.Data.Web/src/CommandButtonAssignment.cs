/*
 * Binds a button to a language command by id, with optional overrides of the button map type and
 * the device. The display name and the device are not stored but are looked up on each read in
 * CommandLookup, a dictionary the caller supplies and that copies share. Without the dictionary,
 * or without a matching entry, they fall back to defaults. Equality, hashing and HasAssignment
 * depend only on CommandId.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    public class CommandButtonAssignment : AbstractButtonAssignment {
        protected LanguageCommandId m_CommandId;
        /// <summary>
        /// The overrides start at NoSetting and null, and their setters raise an event only when
        /// the value differs.
        /// </summary>
        private ButtonMapType m_OverriddenButtonMapType;
        private DeviceId OverriddenDeviceIdField;

        public LanguageCommandId CommandId {
            get { return m_CommandId; }
            set {
                m_CommandId = value;
                OnPropertyChanged("CommandId");
            }
        }

        public ButtonMapType OverriddenButtonMapType {
            get { return m_OverriddenButtonMapType; }
            set {
                if (m_OverriddenButtonMapType != value) {
                    m_OverriddenButtonMapType = value;
                    OnPropertyChanged("OverriddenButtonMapType");
                }
            }
        }

        public DeviceId OverriddenDeviceId {
            get { return OverriddenDeviceIdField; }
            set {
                if (OverriddenDeviceIdField != value) {
                    OverriddenDeviceIdField = value;
                    OnPropertyChanged("OverriddenDeviceId");
                }
            }
        }

        [NonWebConvertable]
        public Dictionary<LanguageCommandId, LanguageCommand> CommandLookup { get; set; }

        [NonWebConvertable]
        public string Name { 
            get {
                LanguageCommand command = null;

                // The null checks avoid Dictionary throwing ArgumentNullException for a null key,
                // and avoid a null dictionary; a missed key leaves command null.
                if (CommandId != null && CommandLookup != null) {
                    CommandLookup.TryGetValue(CommandId, out command);
                }

                if (command != null) {
                    return command.Name;
                }
                return string.Empty;
            }
        }

        [NonWebConvertable]
        public DeviceId DeviceId {
            get {
                LanguageCommand command = null;

                if (CommandId != null && CommandLookup != null) {
                    CommandLookup.TryGetValue(CommandId, out command);
                }

                if (command != null) {
                    return command.DeviceId;
                }
                // Fallback when no command is found: a new DeviceId with Value -1L is built on
                // every read, so two reads never return the same instance.
                return new DeviceId() { Value= -1L };
            }
        }

        public override object Clone() {
            // The copy shares the CommandLookup dictionary and the CommandId instance;
            // OverriddenButtonMapType and OverriddenDeviceId are not copied and start at their
            // defaults.
            return new CommandButtonAssignment { CommandId = CommandId, CommandLookup = CommandLookup };
        }

        public override bool HasAssignment() {
            return CommandId != null;
        }

        /// <summary>
        /// Two assignments without a CommandId are equal. Equality and the hash use only the
        /// command id values.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) return false;

            var other = obj as CommandButtonAssignment;
            if (other == null) return false;

            // Ids compare by Value, so distinct LanguageCommandId instances with the same Value
            // are equal.
            if (CommandId == null || other.CommandId == null) return CommandId == null && other.CommandId == null;
            return CommandId.Value == other.CommandId.Value;
        }

        public override int GetHashCode() {
            // Reads the field directly and agrees with Equals, since equal Values hash alike and a
            // missing id hashes to 0.
            return this.m_CommandId == null ? 0 : this.m_CommandId.Value.GetHashCode();
        }
    }
}
