/*
 * Selects the HTTP method something applies to, numbered from zero in declaration order.
 */
namespace ContractOne.Domain.Enums
{
    public enum ApplyTo
    {
        Delete,
        Post,
        Put,
        Get
    }
}
