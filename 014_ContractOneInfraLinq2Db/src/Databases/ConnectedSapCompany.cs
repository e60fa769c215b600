/*
 * Holds the connected company's environment flags; IsSqlServer is set only at construction, as the
 * opposite of isHana.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases;

public class ConnectedSapCompany(bool cloudEnviroment, bool isHana) : LoggedCompany, IConnectedSapCompany
{
    public bool IsHana { get; set; } = isHana;
    public bool IsSqlServer { get; private set; } = !isHana;
    public bool CloudEnvironment { get; set; } = cloudEnviroment;
}
