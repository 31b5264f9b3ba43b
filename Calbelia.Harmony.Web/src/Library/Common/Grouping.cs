namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// A group's key and the items gathered under it.
    /// </summary>
    public class Grouping<TKey, TItems>
    {
        public Grouping(TKey key, TItems items)
        {
            Key = key;
            Items = items;
        }

        public TKey Key { get; private set; }

        public TItems Items { get; private set; }
    }
}
