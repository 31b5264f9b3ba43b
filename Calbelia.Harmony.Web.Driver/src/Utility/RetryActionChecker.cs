/*
 * Counts attempts for a retry loop: the caller calls FinalizeAction on success and
 * CheckIsFinalized after each attempt. Each unfinished check returns false until the count exceeds
 * maxRetries; then the stored exception is thrown. With maxRetries 2, two checks return false and
 * the third throws. Both outcomes reset the counter, so the checker can be reused.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public class RetryActionChecker
    {
        private int m_MaxRetries;
        private int m_TryCount;

        private bool m_ActionIsFinalized;

        Exception m_RetryFailedException;

        public RetryActionChecker(int maxRetries, Exception retryFailedException)
        {
            m_MaxRetries = maxRetries;
            m_RetryFailedException = retryFailedException;

            Initialize();
        }

        private void Initialize()
        {
            m_TryCount = 1;
            m_ActionIsFinalized = false;
        }

        public void FinalizeAction()
        {
            m_ActionIsFinalized = true;
        }

        public bool CheckIsFinalized()
        {
            if (m_ActionIsFinalized)
            {
                Initialize();
                return true;

            }
            else
            {
                if (m_TryCount <= m_MaxRetries)
                {
                    m_TryCount++;
                    return false;
                }
            }
            Initialize();

            throw m_RetryFailedException;
        }
    }
}
