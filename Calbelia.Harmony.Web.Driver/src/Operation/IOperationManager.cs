using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Interface for Operation Manager
    /// </summary>
    public interface IOperationManager
    {
        /// <summary>
        /// Gets Unit Manager
        /// </summary>
        UnitManager UnitManager { get; }

        /// <summary>
        /// Performs Operation
        /// </summary>
        /// <param name="unitImplementation">Unit Implementation</param>
        /// <param name="operationName">Operation name</param>
        void DoOperation(IExtendedUnit unitImplementation, string operationName);

        /// <summary>
        /// Cancels operation
        /// </summary>
        /// <param name="unitImpl">Unit Implementation.</param>
        /// <param name="operationName">Operation name.</param>
        void CancelOperation(IExtendedUnit unitImpl, string operationName);

        /// <summary>
        /// Informs operation is in progress
        /// </summary>
        /// <param name="operation">Operation in progress</param>
        void OperationInProgress(OperationBase operation);

        /// <summary>
        /// Informs Operation is completed
        /// </summary>
        /// <param name="operation">Operation completed</param>
        void OperationCompleted(OperationBase operation);
    }

    
}
