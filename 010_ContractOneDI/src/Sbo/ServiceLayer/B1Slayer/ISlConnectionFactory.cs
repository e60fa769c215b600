/*
 * Checks a Setting's prerequisites, and builds a B1SLayer SLConnection from a Setting and a
 * CompanySource.
 */
using B1SLayer;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Sbo.ServiceLayer.B1Slayer
{
    public interface ISlConnectionFactory
    {
        void ValidatePrerequisites(Setting setting);
        SLConnection CreateConnection(Setting setting, CompanySource companySource);
    }
}
