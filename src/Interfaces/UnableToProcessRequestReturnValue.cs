namespace Sebarf.Core.Interfaces
{
    /// <summary>
    /// Returned by RequestHandlerEngine.Process instead of a handler's result when no handler ran.
    /// </summary>
    public class UnableToProcessRequestReturnValue
    {
        public enum Reason
        {
            NO_HANDLER_FOUND,
            NOT_AUTHENTICATED,
            UNEXPECTED_ERROR
        }

        public Reason UnableToProcessRequestReason { get; set; }
    }
}
