/*
 * Declares two ways to obtain an SAPbobsCOM ICompany for a connected company and user.
 */
using ContractOne.Domain.ApplicationContext;
using SAPbobsCOM;

namespace ContractOne.Infra.Linq2Db.Databases;

public interface ISboCompanyFactory
{
    ICompany StartTrans(IConnectedSapCompany sapCompany, IConnectedUser sapUser);

    ICompany GetCompany(IConnectedSapCompany sapCompany, IConnectedUser sapUser);
}
