/*
 * DocuSign API area; Rooms is 0 and so the default value.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public enum eDocuSignApiType
    {
        Rooms = 0,
        ESignature = 1,
        Click = 2,
        Monitor = 3,
        Admin = 4
    }
}
