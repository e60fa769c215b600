/*
 * Tells which database engine the B1Connection connection string targets, by testing whether its
 * provider name contains the HANA or the SQL Server marker constant. Configuration is read on
 * every call.
 */
using System;
using System.Configuration;
using System.Linq;

namespace ContractOne.DI.Migration.SBO
{
    public class TiposDeConexaoComBancoDeDados : ITiposDeConexaoComBancoDeDados
    {
        public bool IsHana()
        {
            return ConfigurationManager.ConnectionStrings["B1Connection"].ProviderName.Contains(ConstantesDoBancoDados.Hana);
        }
        public bool IsSqlServer()
        {
            return ConfigurationManager.ConnectionStrings["B1Connection"].ProviderName.Contains(ConstantesDoBancoDados.Sql);
        }
    }
}
