/*
 * A data contract for a remote's settings: its name, user and default image bucket URIs, and the
 * RemoteSetting list. It uses the same XML namespace as RemoteInfo, so both appear under one
 * namespace when serialized.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.example/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteSettings
    {
        [DataMember]
        public string RemoteName { get; set; }

        [DataMember]
        public Uri UserImageBucketUri { get; set; }

        [DataMember]
        public Uri DefaultImageBucketUri { get; set; }

        [DataMember]
        public ObservableCollection<RemoteSetting> Settings { get; set; }
    }
}
