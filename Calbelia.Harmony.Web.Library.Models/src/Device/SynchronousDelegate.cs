/*
 * Counts completions of a fixed number of operations and runs one callback once the count reaches
 * the total.
 */
using System;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public class SynchronousDelegate
    {

        /// <summary>
        /// A total of zero or less, or a null callback, throws a plain Exception.
        /// </summary>
        public SynchronousDelegate(int totalMethodsCount, Action completedCallback)
        {
            if (totalMethodsCount > 0 && completedCallback != null)
            {
                TotalMethodsCount = totalMethodsCount;
                CompletedCallBack = completedCallback;
            }
            else
            {
                throw new Exception("Total Methods Count must be greather than zero and Completed CallBack cannot be null");
            }
        }
        
        public int TotalMethodsCount { get; private set; }
        public int CompletedMethodsCount { get; private set; }
        public Action CompletedCallBack { get; private set; }

        public void Increment()
        {
            CompletedMethodsCount += 1;

            // Because the test is >=, each call at or past the total fires again. With a total of
            // 2, the first call does nothing, the second fires and a third fires once more.
            if (CompletedMethodsCount >= TotalMethodsCount)
            {
                CompletedCallBack();
            }
        }

    }
}
