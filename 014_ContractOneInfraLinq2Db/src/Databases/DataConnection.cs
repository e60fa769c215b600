/*
 * Extends the linq2db connection to carry the connection-string settings it was made from, with no
 * command timeout and a long-lived query cache.
 */
using System;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Common;
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases
{
	public class DataConnection : LinqToDB.Data.DataConnection
	{
		public IDbConnectionString DbConnectionString { get; }

		public DataConnection(DataOptions options, IDbConnectionString dbConnectionString) : base(options)
		{
			DbConnectionString = dbConnectionString;
			CommandTimeout = 0;
			Configuration.Linq.CacheSlidingExpiration = TimeSpan.FromDays(360);
		}
	}
}
