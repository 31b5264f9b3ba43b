/*
 * Keeps client-side state for one remote while a sync runs through its steps. It has no
 * DataContract attribute, so it is not part of the service's data contract. Every setter compares
 * old and new values with object.Equals and raises PropertyChanged with the property's name only
 * on a real change, so bindings see one notification per transition. The class enforces no
 * relation between its flags: SyncConflictHandled and SyncConflictCancelled, for instance, may
 * both be true at once, and nothing here resets any flag when a sync ends.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// What the client remembers of one remote between its sync steps.
    /// </summary>
    public class RemoteStateInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until a caller assigns it, since no constructor sets it.
        /// </summary>
        private RemoteId m_RemoteId;
        /// <summary>
        /// All boolean flags start false as field defaults. Reusing an instance for another sync
        /// carries the old values over unless the caller sets them back.
        /// </summary>
        private bool m_RemoteJustSynced;
        private bool m_RollbackToGalleryAfterSync;
        private bool m_SyncConflictHandled;
        private bool m_SyncConflictCancelled;
        private bool m_ConfigChangeUpdatedInRemote;
        private bool m_IsOverlayCompleted;
        private string m_ProviderName;

        public RemoteId RemoteId
        {
            get { return this.m_RemoteId; }
            set
            {
                if (!object.Equals(this.m_RemoteId, value))
                {
                    this.m_RemoteId = value;
                    this.OnPropertyChanged("RemoteId");
                }
            }
        }

        public bool RemoteJustSynced
        {
            get { return this.m_RemoteJustSynced; }
            set
            {
                // Boxed booleans compare by value: setting true, then true, then false raises
                // exactly two events.
                if (!object.Equals(this.m_RemoteJustSynced, value))
                {
                    this.m_RemoteJustSynced = value;
                    this.OnPropertyChanged("RemoteJustSynced");
                }
            }
        }

        public bool RollbackToGalleryAfterSync
        {
            get { return this.m_RollbackToGalleryAfterSync; }
            set
            {
                // Setting the flag only records it and raises the event; no other state of this
                // class changes in response.
                if (!object.Equals(this.m_RollbackToGalleryAfterSync, value))
                {
                    this.m_RollbackToGalleryAfterSync = value;
                    this.OnPropertyChanged("RollbackToGalleryAfterSync");
                }
            }
        }

        public bool SyncConflictHandled
        {
            get { return this.m_SyncConflictHandled; }
            set
            {
                if (!object.Equals(this.m_SyncConflictHandled, value))
                {
                    this.m_SyncConflictHandled = value;
                    this.OnPropertyChanged("SyncConflictHandled");
                }
            }
        }

        public bool SyncConflictCancelled
        {
            get { return this.m_SyncConflictCancelled; }
            set
            {
                // This flag and SyncConflictHandled are set independently, and neither setter
                // touches the other.
                if (!object.Equals(this.m_SyncConflictCancelled, value))
                {
                    this.m_SyncConflictCancelled = value;
                    this.OnPropertyChanged("SyncConflictCancelled");
                }
            }
        }

        public bool ConfigChangeUpdatedInRemote
        {
            get { return this.m_ConfigChangeUpdatedInRemote; }
            set
            {
                if (!object.Equals(this.m_ConfigChangeUpdatedInRemote, value))
                {
                    this.m_ConfigChangeUpdatedInRemote = value;
                    this.OnPropertyChanged("ConfigChangeUpdatedInRemote");
                }
            }
        }

        public bool IsOverlayCompleted
        {
            get { return this.m_IsOverlayCompleted; }
            set
            {
                if (!object.Equals(this.m_IsOverlayCompleted, value))
                {
                    this.m_IsOverlayCompleted = value;
                    this.OnPropertyChanged("IsOverlayCompleted");
                }
            }
        }

        public string ProviderName
        {
            get { return this.m_ProviderName; }
            set
            {
                // Null and the empty string count as different values, so moving between them
                // notifies.
                if (!object.Equals(this.m_ProviderName, value))
                {
                    this.m_ProviderName = value;
                    this.OnPropertyChanged("ProviderName");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a derived type can observe or suppress every notification from the
        /// properties here.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool m_IsHTouchUpgradingFromMpFw;

        /// <summary>
        /// Whether the remote is a Harmony Touch being upgraded from its MP firmware.
        /// </summary>
        public bool IsHTouchUpgradingFromMpFw
        {
            get { return this.m_IsHTouchUpgradingFromMpFw; }
            set
            {
                // Uses the same change test as the other flags: an equal value raises nothing.
                if (!object.Equals(this.m_IsHTouchUpgradingFromMpFw, value))
                {
                    this.m_IsHTouchUpgradingFromMpFw = value;
                    this.OnPropertyChanged("IsHTouchUpgradingFromMpFw");
                }
            }
        }

        private bool m_ContentNoFavoriteSelected;

        /// <summary>
        /// Whether the remote's favorites are set up with no channel selected.
        /// </summary>
        public bool ContentNoFavoriteSelected
        {
            get { return this.m_ContentNoFavoriteSelected; }
            set
            {
                // Starts false like the other flags and changes only through this setter.
                if (!object.Equals(this.m_ContentNoFavoriteSelected, value))
                {
                    this.m_ContentNoFavoriteSelected = value;
                    this.OnPropertyChanged("ContentNoFavoriteSelected");
                }
            }
        }
    }
}
