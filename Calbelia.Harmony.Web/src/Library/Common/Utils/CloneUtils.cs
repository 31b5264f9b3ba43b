using Newtonsoft.Json;

namespace Calbelia.Harmony.Web.Library.Common.Utils
{
    /// <summary>
    /// Copies of object graphs that share no objects with their source.
    /// </summary>
    public static class CloneUtils
    {
        /// <summary>
        /// A deep copy made by serializing the graph with its runtime types and reading it back,
        /// so derived items of a list stay of their own type. Throws when the graph can't be
        /// serialized.
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }

            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, ReferenceLoopHandling = ReferenceLoopHandling.Serialize, PreserveReferencesHandling = PreserveReferencesHandling.Objects };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, settings), settings);
        }
    }
}
