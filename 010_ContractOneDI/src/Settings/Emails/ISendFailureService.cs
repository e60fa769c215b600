/*
 * Records a failure message, clears it, and returns a pending one as a string.
 */
namespace ContractOne.DI.Settings.Emails
{
    public interface ISendFailureService
    {
        void Record(string message);
        void Clear();
        string GetPendingFailure();
    }
}
