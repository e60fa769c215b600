/*
 * Declares one void call that takes a company database name.
 */
namespace ContractOne.DI.Sbo.Interfaces
{
    public interface ITransService
    {


        void CreateCallsInNotificationAndNotice(string companyDb);
    }
}
