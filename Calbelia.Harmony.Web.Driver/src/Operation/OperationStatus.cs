namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Named values of OperationBase.Status.
    /// </summary>
    public static class OperationStatus
    {
        public const int Success = OperationBase.ConstantStatusSuccess;
    }
}
