/*
 * Builds the fixed list of database server types offered for selection, each pairing a numeric
 * identifier with a readable description.
 */
using Obberel.Framework;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.ServerTypes
{
    public class ServerTypeHelper
    {
        /// <summary>
        /// Lista dos tipos de servidor suportados
        /// </summary>
        public List<ServerTypeContract> GetServerTypes()
        {
            // A new list is built on every call, in the fixed order written here. Most identifiers
            // are BoDataServerTypes enum members converted with To<int>. The 2017 and 2019 entries
            // use the integer literals 11 and 15 instead, so those two values do not follow any
            // change in the enum.
            return new List<ServerTypeContract>()
            {
                new ServerTypeContract() { Id = BoDataServerTypes.dst_MSSQL2005.To<int>(), Description = "MS SQL Server 2005" },
                new ServerTypeContract() { Id = BoDataServerTypes.dst_MSSQL2008.To<int>(), Description = "MS SQL Server 2008" },
                new ServerTypeContract() { Id = BoDataServerTypes.dst_MSSQL2012.To<int>(), Description = "MS SQL Server 2012" },
                new ServerTypeContract() { Id = BoDataServerTypes.dst_MSSQL2014.To<int>(), Description = "MS SQL Server 2014" },
                new ServerTypeContract() { Id = BoDataServerTypes.dst_MSSQL2016.To<int>(), Description = "MS SQL Server 2016" },
                new ServerTypeContract() { Id = 11, Description = "MS SQL Server 2017" },
                new ServerTypeContract() { Id = 15, Description = "MS SQL Server 2019" },
                new ServerTypeContract() { Id = BoDataServerTypes.dst_HANADB.To<int>(), Description = "HANA" }
            };
        }
    }
}
