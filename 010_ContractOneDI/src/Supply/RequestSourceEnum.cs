/*
 * Origin of a request, Manual or Planing; None (0) is the unset default.
 */
namespace ContractOne.DI.Supply
{
    public enum RequestSourceEnum
    {
        None = 0,
        Manual = 1,
        Planing = 2
    }
}
