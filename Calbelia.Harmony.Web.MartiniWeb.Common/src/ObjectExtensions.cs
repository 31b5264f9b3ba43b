using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Common
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs the action on the object when there is one; a null reference is skipped.
        /// </summary>
        public static void IfNotNull<T>(this T source, Action<T> action) where T : class
        {
            if (source != null)
            {
                action(source);
            }
        }
    }
}
