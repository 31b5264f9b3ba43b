/*
 * Keeps a list of RemoteStateInfo entries keyed by their RemoteId. Add refuses duplicates, the
 * indexer looks an entry up by id, and GetAllRemoteStateInfo hands out the live list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class RemotesStateInfo
    {
        ObservableCollection<RemoteStateInfo> m_RemoteStateInfoCollection = new ObservableCollection<RemoteStateInfo>();

        public RemoteStateInfo this[RemoteId remoteId]
        {
            get
            {
                // A null id or a null Value throws KeyNotFoundException, while a well-formed id
                // with no match returns null. Ids match when both Values convert to the same
                // Int64, and a Value that can't convert throws.
                if (remoteId != null && remoteId.Value != null)
                {
                    // Looks up by the id's number, while Contains(RemoteId) uses Equals.
                    return m_RemoteStateInfoCollection.FirstOrDefault(r => Convert.ToInt64(r.RemoteId.Value) == Convert.ToInt64(remoteId.Value));
                }

                throw new KeyNotFoundException("Remote Id cannot be null");
            }
        }

        public void Add(RemoteStateInfo remoteStateInfo)
        {
            // The duplicate test goes through RemoteStateInfo.Equals, so only what that method
            // calls equal is refused. On a duplicate, a plain Exception is thrown and nothing is
            // added.
            if (!this.Contains(remoteStateInfo))
            {
                m_RemoteStateInfoCollection.Add(remoteStateInfo);
            }
            else
            {
                throw new Exception("RemoteStateInfo Key already exists");
            }
        }

        public bool Contains(RemoteStateInfo remoteStateInfo)
        {
            return m_RemoteStateInfoCollection.Contains(remoteStateInfo);
        }

        public bool Contains(RemoteId remoteId)
        {
            return m_RemoteStateInfoCollection.Any(r => r.RemoteId.Equals(remoteId));
        }

        public IEnumerable<RemoteStateInfo> GetAllRemoteStateInfo()
        {
            // Returns the underlying collection itself, not a copy, so calling Add while a caller
            // is still enumerating it makes that enumeration throw InvalidOperationException.
            return m_RemoteStateInfoCollection;
        }
    }
}
