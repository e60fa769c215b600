using System;
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 85.4: Contratos > Editar of a saved contract: the 'Entrega' tab lists the sales order its delivery release made, with
    /// the order's status, and the focused order's delivered serial below (both grids stayed empty: nothing called DeliveryService).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDeliveryProductsTests
    {
        private const int CompanyId = 947485;
        private readonly string _tag = "T85-" + Guid.NewGuid().ToString("N").Substring(0, 6);

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _tag);
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
            foreach (var table in new[] { "IV_C1_ContractLog", "IV_C1_Contract" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), id);
            foreach (var table in new[] { "IV_C1_ClassificationLog", "IV_C1_Classification" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Name"" = " + Marker(0), _tag);
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        });

        [Test]
        public void A_saved_contract_lists_its_sales_orders_and_the_focused_ones_delivered_items()
        {
            var order = AddOn.Instance.OnUi(() =>
            {
                var contract = AddMaterialContract(_tag, CompanyId, 1, 500m);
                contract.GetByKey();
                contract.InsertSalesOrder();
                var entry = Scalar(@"SELECT ""SalesOrderId"" FROM ""IV_C1_ContractLineDelivery"" WHERE ""ContractId"" = " + Marker(0), contract.Id);
                var repository = new ContractOne.DI.Sbo.SboRepository();
                var receipt = repository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInventoryGenEntry);
                receipt.Lines.ItemCode = "MAT001"; receipt.Lines.Quantity = 1; receipt.Lines.WarehouseCode = "01"; receipt.Lines.Price = 10;
                receipt.Lines.SerialNumbers.InternalSerialNumber = _tag;
                repository.Add(receipt);
                var delivery = repository.CreateDocument(SAPbobsCOM.BoObjectTypes.oDeliveryNotes);
                delivery.CardCode = "C0001"; delivery.Lines.BaseType = 17; delivery.Lines.BaseEntry = entry; delivery.Lines.BaseLine = 0;
                delivery.Lines.SerialNumbers.InternalSerialNumber = _tag;
                repository.Add(delivery);
                return entry;
            });
            string[] orders = null, items = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
            {
                if (!(manager is Contracts.ContractManagerForm)) return;
                Nav(manager, "navBarItemContractAll");
                var contracts = View(manager, "dataGridContract");
                contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToString(contracts.GetRowCellValue(h, "AlternateNumber")) == _tag);
                Pump(300);
                var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractEdit"));
                var pages = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblContract");
                pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pagePurpose");
                Pump(200);
                var view = View(form, "GridDelivery");
                orders = Enumerable.Range(0, view.RowCount).Select(h => $"{view.GetRowCellValue(h, "SalesOrderId")} {view.GetRowCellValue(h, "DocStatus")}").ToArray();
                view.FocusedRowHandle = 0;
                Pump(200);
                items = (((DevExpress.XtraGrid.GridControl)Find(form, "dataGridDeliveryItens")).DataSource as DataTable)?.Rows.Cast<DataRow>().Select(r => $"{r["DistNumber"]} {r["DlnStatus"]}").ToArray();
                form.Dispose();
            });
            Assert.That(orders, Is.EqualTo(new[] { $"{order} Fechado" }), "the order made for the contract, delivered in full; shown: " + outcome);
            Assert.That(items, Is.EqualTo(new[] { $"{_tag} Aberto" }), "the order's delivered serial");
        }
    }
}
