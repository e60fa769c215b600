/*
 * The first test builds an undertaking with two products through its screens, then a draft
 * contract through Contratos > Novo that picks both. On Contratos > Editar it checks what the
 * undertaking and product grids show, what the product window starts ticked, and what is saved
 * after one product is left out. The second test makes a material contract, its sales order, a
 * goods receipt, and a delivery of one serial against that order through the SBO repository, then
 * reads the Entrega tab's order and item grids. RemoveRows runs after each test and deletes what
 * it left, found by tag, undertaking code and company id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Editar of a saved contract: the 'Entrega' tab lists the sales order its delivery release made, with
    /// the order's status, and the focused order's delivered serial below (both grids stayed empty: nothing called DeliveryService).
    /// Its 'Produtos' tab shows the undertakings and the focused one's products picked when it was saved (the load never
    /// read them), the products' window starts from them ticked, and the contract keeps what is picked there.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDeliveryProductsTests
    {
        private const int CompanyId = 947485;
        /// <summary>
        /// NUnit by default keeps one fixture instance for all its tests, so both tests share this
        /// tag and the undertaking code below.
        /// </summary>
        private readonly string _tag = "DLV-" + Guid.NewGuid().ToString("N").Substring(0, 6);

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            // The contract is found by the tag, which serves as its alternate number.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _tag);
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
            foreach (var table in new[] { "IV_C1_ContractLog", "IV_C1_Contract" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), id);
            foreach (var table in new[] { "IV_C1_ClassificationLog", "IV_C1_Classification" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Name"" = " + Marker(0), _tag);
            // This builds two deletes: products whose UndertakingId is among the undertakings with
            // this code, then the undertaking itself by Code. Products go first so the subquery
            // still finds the undertaking.
            foreach (var table in new[] { "IV_C1_UndertakingProduct", "IV_C1_Undertaking" }) Execute($@"DELETE FROM ""{table}"" WHERE ""{(table == "IV_C1_Undertaking" ? "Code" : "UndertakingId")}"" " + (table == "IV_C1_Undertaking" ? "= " + Marker(0) : @"IN (SELECT ""Id"" FROM ""IV_C1_Undertaking"" WHERE ""Code"" = " + Marker(0) + ")"), _code);
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        });

        /// <summary>
        /// This is the undertaking's code; its products are coded by appending 1 and 2.
        /// </summary>
        private readonly string _code = "E" + Guid.NewGuid().ToString("N").Substring(0, 6);

        [Test]
        public void A_saved_contract_shows_its_undertakings_and_products_its_window_starts_from_them_and_keeps_the_pick()
        {
            // Empreendimento > Novo, then its Adm. Produtos: two active products.
            AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
            {
                // The callback can receive forms other than the list, and those are skipped.
                if (!(list is UndertakingListForm)) return;
                var form = Open<UndertakingForm>(() => Nav(list, "navBarItemNew"));
                Type(form, "txtCode", _code);
                Type(form, "txtName", _code);
                // AnswerMessageBox is handed the modal window while OK saves the undertaking.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
            {
                if (!(list is UndertakingListForm)) return;
                var view = View(list, "gridUndertaking");
                // Single requires exactly one undertaking with this code; the products window
                // opens for the focused one.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Code")) == _code);
                var products = Open<ProductUnitForm>(() => Nav(list, "navBarItemProducts"));
                // Each product is created with New, coded and named the same, marked active, and
                // saved.
                foreach (var code in new[] { _code + "1", _code + "2" })
                {
                    ((IButtonControl)Find(products, "btnNew")).PerformClick();
                    Type(products, "txtCode", code);
                    Type(products, "txtName", code);
                    ((RadioButton)Find(products, "optBtnActive")).PerformClick();
                    ((IButtonControl)Find(products, "btnSave")).PerformClick();
                }
                products.Dispose();
            });
            // Contratos > Novo: the undertaking (100%) and both products picked, saved as a draft.
            var classification = AddOn.Instance.OnUi(() => { var c = DBContractOne.CreateObject<Classification>(); c.Name = _tag; c.TypeEnum = ClassificationTypeEnum.Sale; c.Add(); return c.Id; });
            OnNewContract(form => AddOn.Instance.OnUi(() =>
            {
                Type(form, "txtCardCode", "C0001");
                Type(form, "txtClassificationId", classification);
                Type(form, "txtAlternateNumber", _tag);
                Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                Type(form, "txtDateConclusion", DateTime.Today);
                Type(form, "editTextGroupNum", 1);
                // The contract gets one service line of 1 x 100, billed by measurement with no
                // recurrence, due in a month.
                TypeServiceLine(View(form, "grdLine"), new Dictionary<string, object> { [ContractLine.FieldsName.Quantity] = 1m, [ContractLine.FieldsName.PriceUnit] = 100m,
                    [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Measurement, [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.NoRecurrence, [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1), [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9 });
                // The undertaking is picked before its distribution is typed, so row 0 of
                // gridCntUndertaking is this undertaking.
                Pick<UndertakingSelectionForm>(form, "btnContractUndertakings", "gridUndertaking", _code);
                TypeCell(View(form, "gridCntUndertaking"), 0, "DistributionPrct", 100m);
                // Both products are ticked for the undertaking; their window's rows are matched by
                // Code.
                Pick<UndertakingProductSelectionForm>(form, "btnContractProducts", "gridProductUnit", _code + "1", _code + "2");
                // InsertDraft is a private bar button reached by reflection, and pressing it saves
                // the contract as a draft.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((DevExpress.XtraBars.BarButtonItem)typeof(Contracts.ContractForm).GetField("InsertDraft", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).PerformClick());
                return true;
            }));
            // Contratos > Editar of the draft: what its page shows and the products' window starts from; one product left out, saved.
            string[] undertakings = null, products = null, ticked = null;
            AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
            {
                if (!(manager is Contracts.ContractManagerForm)) return;
                Nav(manager, "navBarItemContractAll");
                var contracts = View(manager, "dataGridContract");
                // Single requires that exactly one contract carries the tag.
                contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToString(contracts.GetRowCellValue(h, "AlternateNumber")) == _tag);
                Pump(300);
                var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractEdit"));
                var view = View(form, "gridCntUndertaking");
                undertakings = Enumerable.Range(0, view.RowCount).Select(h => Convert.ToString(view.GetRowCellValue(h, "UndertakingCode"))).ToArray();
                // Row 0 is focused before the product grid is read, since that grid is read as the
                // focused undertaking's products.
                view.FocusedRowHandle = 0;
                var shown = View(form, "gridContractProduct");
                products = Enumerable.Range(0, shown.RowCount).Select(h => Convert.ToString(shown.GetRowCellValue(h, "ProductUnitCode"))).ToArray();
                // Only the first product is ticked this time; Pick returns what the window showed
                // ticked before the change.
                ticked = Pick<UndertakingProductSelectionForm>(form, "btnContractProducts", "gridProductUnit", _code + "1");
                // UpdateDraft, again a private bar button, saves the edited draft.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((DevExpress.XtraBars.BarButtonItem)typeof(Contracts.ContractForm).GetField("UpdateDraft", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).PerformClick());
                if (!form.IsDisposed) form.Dispose();
            });
            Assert.That(undertakings, Is.EqualTo(new[] { _code }), "the contract's undertaking");
            Assert.That(products, Is.EqualTo(new[] { _code + "1", _code + "2" }), "the focused undertaking's products");
            Assert.That(ticked, Is.EqualTo(new[] { _code + "1", _code + "2" }), "the window starts from them");
            // Only the first product must remain stored for the contract.
            Assert.That(Names(@"SELECT ""ProductUnitCode"" FROM ""IV_C1_ContractProduct"" WHERE ""ContractId"" IN (SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0) + ")", _tag), Is.EqualTo(new[] { _code + "1" }), "saved as picked");
        }

        /// <summary>The button pressed and its selection window answered as it shows: the codes ticked, OK; what it showed ticked first.</summary>
        private static string[] Pick<T>(Form form, string button, string grid, params string[] codes) where T : Form
        {
            // This stays null if the window never shows.
            string[] ticked = null;
            // The handler is set up before the button press, since the window appears on that
            // press.
            WhenShown<T>(form, pick =>
            {
                var view = View(pick, grid);
                // The ticked rows are read before ClearSelection wipes them.
                ticked = Enumerable.Range(0, view.RowCount).Where(view.IsRowSelected).Select(h => Convert.ToString(view.GetRowCellValue(h, "Code"))).ToArray();
                view.ClearSelection();
                // Single throws when a code is missing from the grid or listed twice.
                foreach (var code in codes) view.SelectRow(Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Code")) == code));
                ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
            });
            ((IButtonControl)Find(form, button)).PerformClick();
            return ticked;
        }

        [Test]
        public void A_saved_contract_lists_its_sales_orders_and_the_focused_ones_delivered_items()
        {
            var order = AddOn.Instance.OnUi(() =>
            {
                // The material contract is reloaded with GetByKey before its sales order is
                // inserted.
                var contract = AddMaterialContract(_tag, CompanyId, 1, 500m);
                contract.GetByKey();
                contract.InsertSalesOrder();
                // This is the sales order's id from the contract's delivery row; it is returned to
                // compare with the grid.
                var entry = Scalar(@"SELECT ""SalesOrderId"" FROM ""IV_C1_ContractLineDelivery"" WHERE ""ContractId"" = " + Marker(0), contract.Id);
                var repository = new ContractOne.DI.Sbo.SboRepository();
                // A goods receipt of one MAT001 into warehouse 01, under a serial equal to the
                // tag, gives the delivery below that serial to ship.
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
                // The Entrega grids sit on tab pagePurpose, which is selected before they are
                // read.
                pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pagePurpose");
                Pump(200);
                var view = View(form, "GridDelivery");
                // Each order is read as "id status".
                orders = Enumerable.Range(0, view.RowCount).Select(h => $"{view.GetRowCellValue(h, "SalesOrderId")} {view.GetRowCellValue(h, "DocStatus")}").ToArray();
                // The order row is focused before the delivered-items grid below is read, since
                // that grid is read for the focused order.
                view.FocusedRowHandle = 0;
                Pump(200);
                // This is null when the grid's data source is not a DataTable, which fails the
                // assertion.
                items = (((DevExpress.XtraGrid.GridControl)Find(form, "dataGridDeliveryItens")).DataSource as DataTable)?.Rows.Cast<DataRow>().Select(r => $"{r["DistNumber"]} {r["DlnStatus"]}").ToArray();
                form.Dispose();
            });
            // The outcome goes into the message, so its errors show if the assertion fails.
            Assert.That(orders, Is.EqualTo(new[] { $"{order} Fechado" }), "the order made for the contract, delivered in full; shown: " + outcome);
            Assert.That(items, Is.EqualTo(new[] { $"{_tag} Aberto" }), "the order's delivered serial");
        }
    }
}
