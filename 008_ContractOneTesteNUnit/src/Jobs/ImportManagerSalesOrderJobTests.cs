/*
 * Checks that a sales order added through the DI API, with payment terms, currency and unit left
 * for the ERP to fill, is imported into a contract. The order carries a unique origin id and the
 * contract's fields in its user fields. ImportDocumentSbo lists sales orders as DocumentImport
 * rows, and the importation service then executes the rows for this order. The add-on's rows roll
 * back with the uncompleted transaction, while the ERP order is removed in the finally block.
 */
using System;
using System.Linq;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Sbo;
using NUnit.Framework;
using Obberel.DI;
using SAPbobsCOM;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The import manager (Importação > Gerente de importação, "Importar de: Pedido de venda", then "Importar Para
/// Contrato") takes a sales order made through the DI API stand-in with no payment terms, currency or unit given (the
/// ERP fills them from the partner and the item) into a contract; it refused the order one field at a time.
/// </summary>
[TestFixture, NonParallelizable]
public class ImportManagerSalesOrderJobTests
{
    [Test]
    public void A_sales_order_the_erp_filled_from_its_partner_and_item_is_imported_into_a_contract()
    {
        ProgramStart.Start(out _);
        var repository = new SboRepository();
        // This fresh origin id must come back as the imported contract's alternate number.
        var origin = "JOB-" + Guid.NewGuid().ToString("N").Substring(0, 10);
        // The key stays 0 until the order is added, so the finally removes nothing if an earlier
        // step fails.
        var orderKey = 0;
        try
        {
            // left uncompleted: the add-on's rows roll back
            using (TransManager.GetTrans())
            {
                // Company source 1 is inserted only when no row has business place 1, the place
                // the order names in BPL_IDAssignedToInvoice.
                Connection.Instance.SqlServerExecute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""BusinessPlaceId"") SELECT 1, 'SBO_TEST_DEMO', 1 FROM DUMMY WHERE NOT EXISTS (SELECT 1 FROM ""IV_C1_CompanySource"" WHERE ""BusinessPlaceId"" = 1)");
                var classification = DBContractOne.CreateObject<Classification>();
                classification.Name = "Jobs";
                // A Sale classification is added, and the order names its id in U_Classification.
                classification.TypeEnum = ClassificationTypeEnum.Sale;
                classification.Add();

                var order = repository.CreateDocument(BoObjectTypes.oOrders);
                order.CardCode = "C0001";
                order.BPL_IDAssignedToInvoice = 1;
                order.DocDueDate = DateTime.Today.AddYears(1);
                order.UserFields.Fields.Item("U_ContractOriginId").Value = origin;
                order.UserFields.Fields.Item("U_CreditAnalysisIsOK").Value = "Y";
                order.UserFields.Fields.Item("U_Classification").Value = classification.Id;
                order.Lines.ItemCode = "SRV001";
                order.Lines.Quantity = 1;
                order.Lines.Price = 1000;
                order.Lines.WarehouseCode = "01";
                order.Lines.Usage = "16";
                // The hired quantity and unit, 12 h, are given in user fields, while the line's
                // own unit is left for the ERP to fill.
                order.Lines.UserFields.Fields.Item("U_QtdHired").Value = 12.0;
                order.Lines.UserFields.Fields.Item("U_UnitMeasureHired").Value = "h";
                // The line is billed by monthly recurrence, by value, over 12 instalments, with a
                // due date base of today and a birthday date a year ahead.
                order.Lines.UserFields.Fields.Item("U_BillingType").Value = (int)ContractOne.DI.Contracts.Billings.BillingTypeEnum.Recurrence;
                order.Lines.UserFields.Fields.Item("U_RecurrenceType").Value = (int)ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum.Monthly;
                order.Lines.UserFields.Fields.Item("U_MeasurementById").Value = (int)MeasurementByEnum.ByValue;
                order.Lines.UserFields.Fields.Item("U_InstallmentsTotal").Value = 12;
                order.Lines.UserFields.Fields.Item("U_DueDateBase").Value = DateTime.Today;
                order.Lines.UserFields.Fields.Item("U_BirthdayDate").Value = DateTime.Today.AddYears(1);
                repository.Add(order);
                // The new key is read at once and is the order's DocRef in the import rows.
                orderKey = repository.GetNewObjectKey();

                // Lists sales orders into import rows. The two false flags are passed as they
                // stand.
                new ImportationSboService("SBO_TEST_DEMO").ImportDocumentSbo(IntegrationSourceEnum.SalesOrder, false, false);
                // Picks the import rows for this order by its key and the sales order object type.
                var imports = DBContractOne.GetAll<DocumentImport>(
                    new System.Collections.Generic.KeyValuePair<string, object>(DocumentImport.FieldsName.DocRef, orderKey),
                    new System.Collections.Generic.KeyValuePair<string, object>(DocumentImport.FieldsName.ObjType, (int)BoObjectTypes.oOrders));
                AppContractOneKernel.Resolve<IImportationService>(this).Execute(imports);

                // Single fails if the order produced no import row or more than one.
                var imported = DBContractOne.GetByKey<DocumentImport>(imports.Single().Id);
                // The refusal messages are joined so that a failed assertion shows why the import
                // refused the order.
                var reasons = string.Join(" | ", DBContractOne.GetAll<DocumentImportReason>(
                    new System.Collections.Generic.KeyValuePair<string, object>(DocumentImportReason.FieldsName.DocumentImportId, imported.Id)).Select(r => r.Message));
                Assert.That(imported.StatusImportEnum, Is.EqualTo(ImportStatusEnum.Imported), reasons);
                var contract = DBContractOne.GetByKey<Contract>(imported.DocEntry);
                // The contract keeps the order key and the origin id, plus payment group 1 and
                // currency R$, which the ERP filled from the partner.
                Assert.That((contract.DocEntrySbo, contract.AlternateNumber, contract.GroupNum, contract.Currency), Is.EqualTo((orderKey, origin, (short)1, "R$")));
            }
        }
        finally
        {
            var document = repository.CreateDocument(BoObjectTypes.oOrders);
            if (orderKey > 0 && document.GetByKey(orderKey)) document.Remove();
        }
    }
}
