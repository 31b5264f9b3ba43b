/*
 * Task base that holds one operation and counts the task as canceled as soon as that operation has
 * an error.
 */
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Task
{
    /// <summary>
    /// IsCanceled returns HasFailed, so any recorded Error, not only a cancellation, reports the
    /// task as canceled.
    /// </summary>
    public class OperationTaskBase:TaskBase
    {
        private OperationBase m_Operation;
        public OperationBase Operation
        {
            get
            {
                return m_Operation;
            }
            set
            {
                m_Operation = value;
            }
        }
        /// <summary>
        /// The operation is stored without a null check; IsCanceled dereferences it.
        /// </summary>
        public OperationTaskBase(OperationBase operation)
        {
            m_Operation = operation;
        }

        /// <summary>
        /// Check if the encapsulated operation has failed.
        /// </summary>
        public override bool IsCanceled() { return m_Operation.HasFailed(); }
    }
}
