
/*
 * Enumerates message gender; Male is 0, so it is the default value.
 */
namespace ContractOne.DI.Helpers.StatusHelper
{
    public enum MessageGender
    {
        Male = 0,
        Female = 1
    }
}
