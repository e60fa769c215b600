/*
 * Declares payment terms as a DataTable per company database, and a group-number existence check.
 */
using System.Data;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IPaymentTermRepository
    {
        DataTable GetPaymentTermsByGroupNumInt(string companyDb);

        bool ExistGroupNum(int groupNum);
    }
}
