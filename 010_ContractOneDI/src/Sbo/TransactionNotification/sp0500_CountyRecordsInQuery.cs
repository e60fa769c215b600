/*
 * Stored procedure definition with no fields, built from the prefixed name CountyRecordsInQuery
 * and the identifier sp0500_CountyRecordsInQuery.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Sbo.TransactionNotification
{
    public class sp0500_CountyRecordsInQuery : StoredProcedure
    {
        public sp0500_CountyRecordsInQuery() : base(Prefix.DefaultTableName("CountyRecordsInQuery"), "sp0500_CountyRecordsInQuery")
        {
        }
    }
}
