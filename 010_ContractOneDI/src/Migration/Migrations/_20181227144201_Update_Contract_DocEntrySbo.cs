/*
 * Fills DocEntrySbo and ObjTypeSbo on contracts and contract additives from their existing
 * QuotationId and OrderId columns using four raw SQL updates. Each query is passed through
 * SqlFormat.FormatQuery and run by Connection.Instance.SqlServerExecute. Quotation updates run
 * before order updates, so a row with both ids set ends up holding the order values. Additives
 * take ContractTypeId from their parent contract through a join on ContractId.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.QueriesFormat;
using FluentMigrator;
using Obberel.DI;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// FluentMigrator orders and records this migration by the attribute value 20181220111601, not
    /// by the timestamp in the class name.
    /// </summary>
    [Migration(20181220111601L)]
    public class _20181227144201_Update_Contract_DocEntrySbo : SBO.MigrationSbo
    {
        public override void Up()
        {
            UpdateQuotationContracts();
            UpdateOrderContracts();
            UpdateQuotationAdditives();
            UpdateOrderAdditives();
        }

        public override void Down()
        {
        }

        private void UpdateQuotationContracts()
        {
            // Example: ContractTypeId 1 and QuotationId 45 give DocEntrySbo 45 and ObjTypeSbo
            // 540000006; a ContractTypeId other than 1 or 2 matches no WHEN and sets ObjTypeSbo to
            // NULL.
            string query = $@"UPDATE [{Contract.Definition.TableName}] 
                   SET    [DocEntrySbo] = [QuotationId], 
                          [ObjTypeSbo] = CASE 
                                           WHEN [ContractTypeId] = 1 THEN 540000006  --PurchaseQuotation
                                           WHEN [ContractTypeId] = 2 THEN 23         --Sales Quotation
                                         END 
                   WHERE  [QuotationId] > 0";
            Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(query));
        }

        private void UpdateOrderContracts()
        {
            // Rows with OrderId > 0 overwrite what the quotation update wrote, which is why the
            // order of calls in Up matters.
            string query = $@"UPDATE [{Contract.Definition.TableName}] 
                   SET    [DocEntrySbo] = [OrderId], 
                          [ObjTypeSbo] = CASE 
                                           WHEN [ContractTypeId] = 1 THEN 22 --Purchase Order 
                                           WHEN [ContractTypeId] = 2 THEN 17 --Sales Order 
                                         END 
                   WHERE  [OrderId] > 0";
            Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(query));
        }

        private void UpdateQuotationAdditives()
        {
            // The INNER JOIN leaves additives whose ContractId matches no contract unchanged.
            string query = $@"UPDATE T1 
                   SET    T1.[DocEntrySbo] = T1.[QuotationId], 
                          T1.[ObjTypeSbo] = CASE 
                                              WHEN T0.[ContractTypeId] = 1 THEN 540000006  --PurchaseQuotation
				                              WHEN T0.[ContractTypeId] = 2 THEN 23		   --Sales Quotation 
                                            END 
                   FROM   [{Contract.Definition.TableName}] T0 
                          INNER JOIN [{ContractAdditive.Definition.TableName}] T1 
                                  ON T0.[Id] = T1.[ContractId] 
                   WHERE  T1.[QuotationId] > 0";
            Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(query));
        }

        private void UpdateOrderAdditives()
        {
            string query = $@"UPDATE T1 
                   SET    T1.[DocEntrySbo] = T1.[OrderId], 
                          T1.[ObjTypeSbo] = CASE 
                                              WHEN T0.[ContractTypeId] = 1 THEN 22  --Purchase Order
				                              WHEN T0.[ContractTypeId] = 2 THEN 17  --Sales Order
                                            END 
                   FROM   [{Contract.Definition.TableName}] T0 
                          INNER JOIN [{ContractAdditive.Definition.TableName}] T1 
                                  ON T0.[Id] = T1.[ContractId] 
                   WHERE  T1.[OrderId] > 0";
            Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(query));
        }
    }
}
