/*
 * Envelope states; Signed is 0, so an unset value reads as Signed.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public enum ePlugSignEnvelopeStatus
    {
        Signed = 0,
        Cancelled = 1,
        Declined = 2,
        Pending = 3
    }
}
