/*
 * Declares a logged-in company of type TT, covariant through out, plus an Invalidate call.
 */
namespace ContractOne.Domain.Integrity;

public interface ISboCompany<out TT>
{
    TT LoggedSboCompany { get; }

    void Invalidate();
}
