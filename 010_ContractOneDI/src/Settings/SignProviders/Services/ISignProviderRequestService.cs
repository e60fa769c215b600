/*
 * Handles test requests to a sign provider: the MinutesToSendRequest interval, whether a request
 * may be sent, and running the test.
 */
namespace ContractOne.DI.Settings.SignProviders.Services
{
    public interface ISignProviderRequestService
    {
        int MinutesToSendRequest { get; }
        string GetInfoToExecuteRequestTest();
        SignProviderRequest Get(int id);
        SignProviderRequest ExecuteRequestTest(SignProvider signProvider);
        bool CanSendTestRequest(SignProviderRequest request);
    }
}
