/*
 * LinqToDB DataConnection for the application database that, when built, records whether the
 * provider is SAP HANA and turns off command timeouts. GetServerDate asks the database server for
 * its current time.
 */
using System;
using LinqToDB.Data;
using LinqToDB;
using System.Linq;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain
{
    /// <summary>
    /// Uma classe representando o Banco de dados propriamente dito, nesta classe é possivel gerenciar as tabelas. (Adicionar, remover, etc...)
    /// </summary>
    public class ContextoDoBanco: DataConnection
    {
        public IDbConnectionString DbConnectionString { get; set; }
        public ContextoDoBanco(DataOptions<ContextoDoBanco> options, IDbConnectionString dbConnectionString) 
            :base(options.Options)
        {
            // The HANA flag comes from the data provider name containing "SapHana".
            IsHana = base.DataProvider.Name.Contains("SapHana");
            // A timeout of 0 lets commands run without a time limit.
            base.CommandTimeout = 0;
            // This is a process-wide LinqToDB setting, so every construction sets it again for all
            // connections.
            LinqToDB.Common.Configuration.Linq.CacheSlidingExpiration = TimeSpan.FromDays(360);
            DbConnectionString = dbConnectionString;
        }

        public bool IsHana { get; private set; }

        public DateTime GetServerDate()
        {
            // Branches on the static Runtime.IsHana, which must be set before calling; HANA
            // selects from DUMMY.
            if (Runtime.IsHana)
            {
                var sql = "SELECT current_timestamp as [data] FROM DUMMY";
                return this.Query<Data>(sql.ToSQLAnsi()).FirstOrDefault().data.To<DateTime>();
            }
            
            return this.Query<Data>("SELECT SYSDATETIME() data ").FirstOrDefault().data.To<DateTime>();
        }
    }

    /// <summary>
    /// Single-column row type that both server date queries fill through the column alias data.
    /// </summary>
    public class Data
    {
        public DateTime data { get; set; }
    }
}
