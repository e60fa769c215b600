/*
 * Pairs a stored procedure's database name with its embedded script name.
 */
namespace ContractOne.DI.Migration.SBO
{
    public class StoredProcedureInfo
    {
        public string StoredProcedureName { get; set; }
        public string StoredProcedureFileName { get; set; }
    }
}
