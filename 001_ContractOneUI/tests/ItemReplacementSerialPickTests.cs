/*
 * Drives the delivered-item replacement wizard from start to finish against data it makes itself:
 * a contract with one line, a receipt of three serials, an order for the line and a delivery of
 * two of them. Through the add-on's menu entry the wizard is given the contract and its line, then
 * one delivered serial is swapped for the third, and Pick answers the modal windows. The replaced
 * row is read from the grid and the return from the database. Each document entry is kept in
 * _documents, and RemoveRows adds the return and order found later and deletes them all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ItemReplacement;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.Contracts.ItemReplacement;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using SAPbobsCOM;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Adm. Contratos > Substituição de Item Entregue: the new serial picked for a delivered serial takes its
    /// row (Obberel.UI wrote the pick into the row before the wizard's check, which then found it there and answered
    /// "Nº de série já informado"). With one of two serials delivered on one line replaced, the return is
    /// valued at the one unit returned (its line total was the delivered quantity's). The contract, the stock, the order
    /// and its delivery are made through the service and the DI API stand-in, as the add-on's data would be.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ItemReplacementSerialPickTests
    {
        /// <summary>
        /// Company the contract is made for; RemoveRows deletes its IV_C1_CompanySource row by this
        /// id.
        /// </summary>
        private const int CompanyId = 936241;
        /// <summary>
        /// Six hex characters of a new GUID give each run its own contract tag and serial names
        /// (tag-A, tag-B, tag-C), so rows left by earlier runs are not matched.
        /// </summary>
        private readonly string _tag = "SER-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// Table code (IGN, RDR, DLN, RDN) and entry of every document added or found; RemoveRows
        /// walks it to delete logs, lines and headers.
        /// </summary>
        private readonly List<(string table, int entry)> _documents = new List<(string, int)>();

        [Test]
        public void A_new_serial_picked_for_one_of_two_delivered_takes_its_row_and_its_return_is_one_unit()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ItemReplacementWizard));
            // The ids are made before the try, so a failure in AddRows skips RemoveRows.
            var (contractId, lineId, deliveryEntry) = AddOn.Instance.OnUi(AddRows);
            try
            {
                ItemReplacementHist row = null;
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    // The callback gets each form the click opens; only the wizard is driven.
                    if (!(form is ItemReplacementWizard)) return;
                    var wizard = (DevExpress.XtraWizard.WizardControl)form.Controls.Find("wizardControl1", true).Single();
                    wizard.NextButton.PerformClick();
                    var contract = (DevExpress.XtraEditors.BaseEdit)form.Controls.Find("txtContractId", true).Single();
                    // The id is set as text and marked modified, then OnValidating is invoked
                    // through reflection so the box validates as if the user left it, before the
                    // lines grid is read.
                    contract.EditValue = contractId.ToString();
                    contract.IsModified = true;
                    typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(contract, new object[] { new System.ComponentModel.CancelEventArgs() });
                    var lines = View(form, "gridContractLines");
                    // Single fails unless exactly one row carries the contract line's Id.
                    lines.SelectRow(Enumerable.Range(0, lines.RowCount).Single(h => Convert.ToInt32(lines.GetRowCellValue(h, "Id")) == lineId));
                    wizard.NextButton.PerformClick();
                    var replacement = View(form, "gridReplacement");
                    // Handles come from visible indexes and group rows are skipped by IsDataRow,
                    // so the focused row is the one holding serial A.
                    replacement.FocusedRowHandle = Enumerable.Range(0, replacement.RowCount).Select(replacement.GetRowHandle)
                        .First(h => replacement.IsDataRow(h) && (string)replacement.GetRowCellValue(h, ItemReplacementHist.FieldsName.DistNumber) == _tag + "-A");
                    replacement.FocusedColumn = replacement.Columns.ColumnByFieldName(ItemReplacementHist.FieldsName.NewDistNumber);
                    replacement.ShowEditor();
                    var button = (DevExpress.XtraEditors.ButtonEdit)replacement.ActiveEditor;
                    // The new serial cell's editor is a ButtonEdit; pressing its first button
                    // opens the list that Pick answers with serial C.
                    Pick(_tag + "-C", () => button.PerformClick(button.Properties.Buttons[0]));
                    replacement.HideEditor();
                    row = replacement.GetFocusedRow() as ItemReplacementHist;
                    // With a null serial no list row matches, so only a Yes or Sim confirmation is
                    // answered while the last Next runs.
                    Pick(null, () => wizard.NextButton.PerformClick());
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(row?.DistNumber, Is.EqualTo(_tag + "-A"), "the delivered serial's row");
                // The new SysNumber is checked against the one OSRN holds for serial C.
                Assert.That((row?.NewDistNumber, row?.NewSysNumber), Is.EqualTo((_tag + "-C", AddOn.Instance.OnUi(() => SysNumber(_tag + "-C")))));
                // Every return line based on the delivery (base type 15 with the delivery's entry)
                // is read with its document's total, each row as three decimals.
                var returned = AddOn.Instance.OnUi(() => Connection.Instance.SqlServerQuery(@"SELECT L.""Quantity"", L.""LineTotal"", D.""DocTotal"" FROM ""RDN1"" L JOIN ""ORDN"" D ON D.""DocEntry"" = L.""DocEntry""
                    WHERE L.""BaseType"" = 15 AND L.""BaseEntry"" = " + Marker(0), Parameters(new object[] { deliveryEntry })).Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Convert.ToDecimal)).ToList());
                // One row is expected: the line delivered 2 x 50 = 100, yet the return of one
                // serial is 1 unit, line total 50 and document total 50.
                Assert.That(returned, Is.EqualTo(new[] { new[] { 1m, 50m, 50m } }), "the return's quantity, line total and document total: one unit at 50");
            }
            finally
            {
                AddOn.Instance.OnUi(() => RemoveRows(contractId));
            }
        }

        private static GridView View(Control form, string grid) => (GridView)form.Controls.Find(grid, true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;

        /// <summary>
        /// Presses the button and, in the list it opens, chooses the serial and OK, or answers the confirmation it asks Yes.
        /// The add-on's watcher (AddOn) closes every modal window: meanwhile its timer (Mono keeps a thread's timers in its
        /// X11 queue) chooses first.
        /// </summary>
        private static void Pick(string serial, Action press)
        {
            BeforeWatcher(() =>
            {
                // The list and message box are known by type name only, as their types are not
                // referenced here.
                var list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "ChooseFromListForm");
                var grid = list == null ? null : All(list).OfType<DataGridView>().First();
                // Convert.ToString never gives null, so a null serial matches no row and nothing
                // is chosen.
                var choice = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(((DataRowView)r.DataBoundItem)["DistNumber"]) == serial);
                if (choice != null)
                {
                    // Clearing the selection first leaves only the chosen row selected when OK is
                    // pressed.
                    grid.ClearSelection();
                    choice.Selected = true;
                    All(list).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                // Yes is matched in English or Portuguese, with or without the & mnemonic; when no
                // box is open an empty new Form is searched, giving no button.
                All(box ?? new Form()).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "&Yes", "Sim", "&Sim" }.Contains(b.Text))?.PerformClick();
                return true;
            }, press);
        }

        /// <summary>A customer contract with a serial item's line 2 x 50, three serials received, an order for the line and its delivery of the first two.</summary>
        private (int, int, int) AddRows()
        {
            // Line of 2 units at 50, made for CompanyId and named by the tag.
            var contract = AddMaterialContract(_tag, CompanyId, 2, 50m);

            var repository = new SboRepository();
            var receipt = repository.CreateDocument(BoObjectTypes.oInventoryGenEntry);
            receipt.Lines.ItemCode = "MAT001"; receipt.Lines.Quantity = 3; receipt.Lines.WarehouseCode = "01"; receipt.Lines.Price = 10;
            // SerialNumbers.Add() between the names starts a new serial entry, so A, B and C are
            // each set on their own.
            receipt.Lines.SerialNumbers.InternalSerialNumber = _tag + "-A"; receipt.Lines.SerialNumbers.Add(); receipt.Lines.SerialNumbers.InternalSerialNumber = _tag + "-B";
            receipt.Lines.SerialNumbers.Add(); receipt.Lines.SerialNumbers.InternalSerialNumber = _tag + "-C";
            Add(repository, receipt, "IGN");
            var order = repository.CreateDocument(BoObjectTypes.oOrders);
            // U_ContractId and U_ContractLineId tie the order to the contract and its first line:
            // 2 units at 50.
            order.CardCode = "C0001"; order.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            order.Lines.ItemCode = "MAT001"; order.Lines.Quantity = 2; order.Lines.Price = 50; order.Lines.WarehouseCode = "01";
            order.Lines.UserFields.Fields.Item("U_ContractLineId").Value = contract.Lines[0].Id;
            var orderEntry = Add(repository, order, "RDR");
            var delivery = repository.CreateDocument(BoObjectTypes.oDeliveryNotes);
            delivery.CardCode = "C0001"; delivery.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            delivery.Lines.BaseType = 17; delivery.Lines.BaseEntry = orderEntry; delivery.Lines.BaseLine = 0;
            delivery.Lines.SerialNumbers.InternalSerialNumber = _tag + "-A"; delivery.Lines.SerialNumbers.Add(); delivery.Lines.SerialNumbers.InternalSerialNumber = _tag + "-B";
            return (contract.Id, contract.Lines[0].Id, Add(repository, delivery, "DLN"));
        }

        private int Add(SboRepository repository, Documents document, string table)
        {
            repository.Add(document);
            // The key is read right after Add, so it belongs to this document.
            var entry = Convert.ToInt32(repository.GetNewObjectKey());
            _documents.Add((table, entry));
            return entry;
        }

        private static int SysNumber(string serial) => Scalar(@"SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""DistNumber"" = " + Marker(0), serial);

        /// <summary>The documents (and the replacement's return and order) and their serial logs, the serials, the contract's rows, its classification and company.</summary>
        private bool RemoveRows(int contractId)
        {
            // Exactly one delivery is recorded, made by AddRows.
            var delivery = _documents.Single(d => d.table == "DLN").entry;
            // The replacement's returns are found by their base, the delivery, and kept as RDN.
            _documents.AddRange(Rows(@"SELECT DISTINCT ""DocEntry"" FROM ""RDN1"" WHERE ""BaseType"" = 15 AND ""BaseEntry"" = " + Marker(0), delivery).Select(e => ("RDN", Convert.ToInt32(e))).ToList());
            // Orders of the contract not already listed (the replacement's) are added; Except
            // compares the tuples by value.
            _documents.AddRange(Rows(@"SELECT ""DocEntry"" FROM ""ORDR"" WHERE ""U_ContractId"" = " + Marker(0), contractId).Select(e => ("RDR", Convert.ToInt32(e))).Except(_documents).ToList());
            foreach (var (table, entry) in _documents)
            {
                // The document type each table pairs with in OITL; DLN falls through to 15.
                var type = table == "IGN" ? 59 : table == "RDR" ? 17 : table == "RDN" ? 16 : 15;
                // Serial log lines go before their OITL headers, then the document's lines before
                // its header.
                foreach (var log in Rows(@"SELECT ""LogEntry"" FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1), type, entry))
                    Execute(@"DELETE FROM ""ITL1"" WHERE ""LogEntry"" = " + Marker(0), Convert.ToInt32(log));
                Execute(@"DELETE FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1), type, entry);
                Execute($@"DELETE FROM ""{table}1"" WHERE ""DocEntry"" = " + Marker(0), entry);
                Execute($@"DELETE FROM ""O{table}"" WHERE ""DocEntry"" = " + Marker(0), entry);
            }
            foreach (var serial in new[] { _tag + "-A", _tag + "-B", _tag + "-C" })
            {
                // OSRQ is cleared before OSRN, since SysNumber reads the serial's number from
                // OSRN.
                Execute(@"DELETE FROM ""OSRQ"" WHERE ""ItemCode"" = 'MAT001' AND ""SysNumber"" = " + Marker(0), SysNumber(serial));
                Execute(@"DELETE FROM ""OSRI"" WHERE ""IntrSerial"" = " + Marker(0), serial);
                Execute(@"DELETE FROM ""OSRN"" WHERE ""DistNumber"" = " + Marker(0), serial);
            }
            // A contract id of 0 or less has no rows to remove, so only the serials and documents
            // are cleared.
            if (contractId > 0)
            {
                var schema = Connection.Instance.ConnectionParameter.CompanyDb;
                // Every table in the company schema with a ContractId column, taken from the
                // TABLE_COLUMNS catalog, loses the contract's rows before its log and header go.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), contractId);
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), contractId);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contractId);
            }
            // Classifications are found by the tag, which is used as their name.
            foreach (var id in Rows(@"SELECT ""Id"" FROM ""IV_C1_Classification"" WHERE ""Name"" = " + Marker(0), _tag).Select(Convert.ToInt32))
            {
                Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
            // The true result lets the method run through OnUi, which returns a value.
            return true;
        }

    }
}
