/*
 * Serializable description of an image store: its access key, bucket, path and base Uri, a storage
 * class, an access control list of Grants and signatures keyed by operation type. TimeStamp is
 * marked NonUtcConvertable. All members are auto-properties, so the collections are null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ImageStoreInfo {
        [DataMember]
        public string AccessKey { get; set; }
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public string Bucket { get; set; }
        [DataMember]
        public Uri UriBase { get; set; }
        [DataMember]
        public StorageClass StorageClass { get; set; }
        [DataMember]
        public List<Grant> AccessControlList { get; set; }
        [DataMember]
        public Dictionary<OperationType, string> Signatures { get; set; }
        [DataMember, NonUtcConvertable]
        public DateTime TimeStamp { get; set; }
    }
}
