/*
 * Two DocuSign envelope states; Completed is 0, so an unset value reads as Completed.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public enum eDocuSignEnvelopeStatus
    {
        Completed = 0,
        Sent = 1
    }
}
