/*
 * Pairs an arbitrary caller state object with a typed value of type T.
 */
namespace Calbelia.Harmony.Web.Data.Access
{
    public class UserStateOverLoad<T>
    {
        public object State
        {
            get;
            set;
        }

        public T OverloadObject
        {
            get;
            set;
        }
    }
}
