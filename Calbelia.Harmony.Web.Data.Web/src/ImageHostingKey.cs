/*
 * Serializable holder of an access key, a bucket name and a secret key, kept as plain strings
 * without validation. The class does not derive from PropertyChangeNotifier, so its setters raise
 * no event; they store a value only when it differs from the current one.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ImageHostingKey {
        private string AccessKeyField;
        private string BucketField;
        private string SecretKeyField;

        [DataMember]
        public string AccessKey {
            get { return AccessKeyField; }
            set {
                if (AccessKeyField != value) {
                    AccessKeyField = value;
                }
            }
        }

        [DataMember]
        public string Bucket {
            get { return BucketField; }
            set {
                if (BucketField != value) {
                    BucketField = value;
                }
            }
        }

        [DataMember]
        public string SecretKey {
            get { return SecretKeyField; }
            set {
                if (SecretKeyField != value) {
                    SecretKeyField = value;
                }
            }
        }
    }
}
