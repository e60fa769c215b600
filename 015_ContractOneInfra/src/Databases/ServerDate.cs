/*
 * Picks the engine's timestamp query, runs it on a connection started by the connection control,
 * completes that connection and returns the value it read.
 */
using System;
using LinqToDB.Data;
using ContractOne.Domain;
using ContractOne.Domain.Common;

namespace ContractOne.Infra.Databases
{
    /// <summary>
    /// The database server's clock (not the local machine's) through the web API's connection control.
    /// </summary>
    public class ServerDate : IServerDate
    {
        private readonly IConnectionControl _connectionControl;

        public ServerDate(IConnectionControl connectionControl)
        {
            _connectionControl = connectionControl;
        }

        public DateTime GetServerDate()
        {
            // HANA needs a FROM clause, so it selects from its dummy table; the other engine takes
            // a bare SELECT.
            var query = Runtime.IsHana ? "SELECT CURRENT_TIMESTAMP FROM dummy" : "SELECT GETDATE()";

            using (var conn = _connectionControl.StartTrans())
            {
                var serverDate = conn.DataConnection().Execute<DateTime>(query);
                conn.Complete();
                return serverDate;
            }
        }
    }
}
