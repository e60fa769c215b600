/*
 * Drives several settings, list and contract windows end to end and checks what they store or
 * show. Each test seeds its data, runs the window steps on the UI thread through
 * AddOn.Instance.OnUi or Click, asserts on rows read back with Names or Rows, and removes what it
 * added in a finally block. AddDelivered and RemoveDelivered work as a pair for the serial
 * replacement test: the first records each document it adds in a shared list, and the second walks
 * that list to delete the document rows and their inventory log rows. Answering wraps a button
 * press so that message boxes and a modal payment window get answered while the press runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.ItemReplacement;
using ContractOne.DI.Sbo;
using ContractOne.UI.Contracts.ItemReplacement;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Settings;
using ContractOne.UI.Settings.DefaultReasons;
using ContractOne.UI.Settings.DocumentsNumber;
using ContractOne.UI.Undertakings;
using NUnit.Framework;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using SAPbobsCOM;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Windows written for this project against what their callers and entities need.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ProjectWindowsGapsTests
    {
        /// <summary>88.2: Parâmetros Gerais > Numeração de documentos, a series added (Novo), then Editar, its next number typed, OK.</summary>
        [Test]
        public void A_document_number_series_edited_is_saved()
        {
            const string code = "204"; // Adiantamento de Fornecedor
            var entry = Entry(typeof(SettingForm));
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    var settings = Open<SettingForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    // The user tables button is pressed under the watcher, which answers the
                    // message box the press raises.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((IButtonControl)Find(settings, "btnCreateUserTables")).PerformClick());
                    // Any existing series with this code is deleted first, so the Novo step adds a
                    // fresh row, and the Single lookup below finds exactly one.
                    Execute(@"DELETE FROM ""@IV_C1_DOCNUMBER"" WHERE ""Code"" = " + Marker(0), code);
                    var list = Open<DocumentsNumberForm>(() => ((IButtonControl)Find(settings, "btnDocNumber")).PerformClick());
                    // The handler is registered before btnNew is pressed, because the add window
                    // opens from that press and the callback fills it in as it shows.
                    WhenShown<DocumentNumberForm>(list, add =>
                    {
                        ((Obberel.UI.ComboBox)Find(add, "cboObjType")).SelectedIndex = 3;
                        // Initial number 1, next number 10 and six digits are typed, and the edit
                        // later changes only the next number, from 10 to 55.
                        foreach (var (box, value) in new[] { ("txtInitialNumber", 1), ("txtNextNumber", 10), ("txtNumDigits", 6) }) Type(add, box, value);
                        Type(add, "txtBeginString", "AD");
                        ((IButtonControl)Find(add, "cmdOk")).PerformClick();
                    });
                    ((IButtonControl)Find(list, "btnNew")).PerformClick();
                    list.Dispose();
                    // The list is disposed and opened again, so the grid searched next belongs to
                    // a new window.
                    list = Open<DocumentsNumberForm>(() => ((IButtonControl)Find(settings, "btnDocNumber")).PerformClick());
                    var view = View(list, "grdList");
                    // Codes are compared as text through Convert.ToString, so the row matches
                    // whether the cell holds a string or a number.
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Code")) == code);
                    WhenShown<DocumentNumberForm>(list, edit => { Type(edit, "txtNextNumber", 55); ((IButtonControl)Find(edit, "cmdOk")).PerformClick(); });
                    ((IButtonControl)Find(list, "btnEdit")).PerformClick();
                    list.Dispose();
                    settings.Dispose();
                    return true;
                });
                // Exactly one row may carry the code, and its next number must read 55.
                Assert.That(Names(@"SELECT ""U_NextNumber"" FROM ""@IV_C1_DOCNUMBER"" WHERE ""Code"" = " + Marker(0), code), Is.EqualTo(new[] { "55" }));
            }
            finally
            {
                // Removes the series even when a window step or an assertion failed.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""@IV_C1_DOCNUMBER"" WHERE ""Code"" = " + Marker(0), code));
            }
        }

        /// <summary>88.3: Motivos Padrões, a reason added (Novo), then Visualizar: nothing to type, and its OK saves nothing.</summary>
        [Test]
        public void A_reason_viewed_is_neither_editable_nor_saved()
        {
            // A random six-character suffix keeps the reason unique, so the Single lookup and the
            // LIKE clean-up touch only this run's row.
            var reason = "zzt motivo 88.3 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var entry = Entry(typeof(DefaultReasonsForm));
            try
            {
                var editable = AddOn.Instance.OnUi(() =>
                {
                    var list = Open<DefaultReasonsForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var add = Open<DefaultReasonForm>(() => ((IButtonControl)Find(list, "btnAdd")).PerformClick());
                    ((Obberel.UI.ComboBox)Find(add, "cboPlace")).SelectedIndex = 1;
                    Type(add, "txtReason", reason);
                    ((IButtonControl)Find(add, "cmdOk")).PerformClick();
                    Pump(300);
                    var view = View(list, "gridDefaultReason");
                    // Single fails the test unless the added reason appears on exactly one list
                    // row.
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (string)view.GetRowCellValue(h, "Reason") == reason);
                    var shown = Open<DefaultReasonForm>(() => ((IButtonControl)Find(list, "btnView")).PerformClick());
                    // Collects the names of the editors still enabled in the view window, and the
                    // assertion expects none.
                    var editors = new[] { "cboPlace", "txtReason" }.Where(n => Find(shown, n).Enabled).ToList();
                    // When the reason box is enabled, changed text is typed so that a save on OK
                    // would leave a row reading the reason plus " mudado".
                    if (editors.Contains("txtReason")) Type(shown, "txtReason", reason + " mudado");
                    ((IButtonControl)Find(shown, "cmdOk")).PerformClick();
                    shown.Dispose();
                    list.Dispose();
                    return editors;
                });
                Assert.That(editable, Is.Empty, "editors enabled in view mode");
                // The pattern reason% also matches the changed text, so a single row equal to the
                // reason shows that the view window's OK saved nothing.
                Assert.That(Names(@"SELECT ""Reason"" FROM ""IV_C1_DefaultReason"" WHERE ""Reason"" LIKE " + Marker(0), reason + "%"), Is.EqualTo(new[] { reason }));
            }
            finally
            {
                // The same prefix pattern removes the added row and any changed copy of it.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_DefaultReason"" WHERE ""Reason"" LIKE " + Marker(0), reason + "%"));
            }
        }

        /// <summary>88.5: Empreendimento, the list's Alterações > Histórico: the history's columns with their fields' captions.</summary>
        [Test]
        public void The_history_window_shows_the_captions_of_its_fields()
        {
            var entry = Entry(typeof(UndertakingListForm));
            var captions = AddOn.Instance.OnUi(() =>
            {
                var list = Open<UndertakingListForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                // The context menu item captioned Alterações is found by its text, and Single
                // fails unless exactly one item has that caption.
                var changes = (ToolStripMenuItem)Find(list, "gridUndertaking").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Alterações");
                var shown = new List<string>();
                // Registered before the menu click, this callback copies the visible column
                // captions of the history grid and then closes the window.
                WhenShown<HistoricForm>(list, history =>
                {
                    shown.AddRange(View(history, "gridHist").VisibleColumns.Select(c => c.GetCaption()));
                    history.Close();
                });
                // The first drop-down entry under Alterações is pressed to open the history
                // window.
                changes.DropDownItems[0].PerformClick();
                list.Dispose();
                return shown;
            });
            // The expected captions are the Description of each UndertakingHist column, looked up
            // by field name in the order the grid's columns must follow.
            var fields = new ContractOne.DI.Undertakings.UndertakingHist().Collumns;
            Assert.That(captions, Is.EqualTo(new[] { "UndertakingId", "Code", "Name", "Hist", "DateAdd", "UserName", "MachineName" }.Select(f => fields[f].Description)));
        }

        /// <summary>
        /// 88.6: Adm. Contratos > Substituição de Item Entregue, a contract whose serial was delivered, its line chosen: the
        /// replacement grid's serial has its link, and pressing it asks the client for the serial's record.
        /// </summary>
        [Test]
        public void A_replacement_serials_link_opens_the_serial_in_the_client()
        {
            // The tag plus "-A" names the serial, and RemoveDelivered also deletes the
            // classification rows named by the tag itself.
            var tag = "PRJ-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var entry = Entry(typeof(ItemReplacementWizard));
            // Collects the table prefix and entry of each document AddDelivered adds, for the
            // finally block to delete.
            var documents = new List<(string table, int entry)>();
            var (contractId, lineId) = AddOn.Instance.OnUi(() => AddDelivered(tag, documents));
            try
            {
                var opened = AddOn.Instance.OnUi(() =>
                {
                    var form = Open<ItemReplacementWizard>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    try
                    {
                        var wizard = (DevExpress.XtraWizard.WizardControl)Find(form, "wizardControl1");
                        // The wizard is advanced once before the contract id is typed and once
                        // more after the line is selected.
                        wizard.NextButton.PerformClick();
                        Type(form, "txtContractId", contractId.ToString());
                        var lines = View(form, "gridContractLines");
                        // The contract line is selected by the line id that AddDelivered returned.
                        lines.SelectRow(Enumerable.Range(0, lines.RowCount).Single(h => Convert.ToInt32(lines.GetRowCellValue(h, "Id")) == lineId));
                        wizard.NextButton.PerformClick();
                        var replacement = View(form, "gridReplacement");
                        // Row indexes are turned into handles and the first data row is focused,
                        // which skips any group row.
                        replacement.FocusedRowHandle = Enumerable.Range(0, replacement.RowCount).Select(replacement.GetRowHandle).First(replacement.IsDataRow);
                        replacement.FocusedColumn = replacement.Columns.ColumnByFieldName(ItemReplacementHist.FieldsName.DistNumber);
                        replacement.ShowEditor();
                        // If the editor is not a ButtonEdit or has no arrow-captioned button,
                        // nothing is pressed and no client form is opened by this step.
                        var cell = replacement.ActiveEditor as DevExpress.XtraEditors.ButtonEdit;
                        var link = cell?.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().FirstOrDefault(b => b.Caption == "→");
                        if (link != null) cell.PerformClick(link);
                        replacement.HideEditor();
                        // Collects the object keys of the open client forms of one type, and the
                        // assertion looks for the delivered serial among them.
                        return ApplicationSAP.GetInstance().SAPApp.Forms.Cast<SAPbouiCOM.Form>().Where(f => f.Type == 10000045).Select(f => f.ObjectKey).ToList();
                    }
                    finally { form.Dispose(); }
                });
                Assert.That(opened, Does.Contain(tag + "-A"), "the serial master data form opened in the client on the delivered serial");
            }
            finally
            {
                AddOn.Instance.OnUi(() => RemoveDelivered(tag, contractId, documents));
            }
        }

        /// <summary>A customer contract of a serial item, a serial received, ordered for the contract's line and delivered (the ERP's documents through the DI API stand-in).</summary>
        private static (int, int) AddDelivered(string tag, List<(string table, int entry)> documents)
        {
            // The id 936288 given here is the one that RemoveDelivered deletes from
            // IV_C1_CompanySource.
            var contract = AddMaterialContract(tag, 936288, 1, 50m);
            var repository = new SboRepository();
            // Saves a document and reads its new key right after that save, so each recorded entry
            // belongs to the document just added.
            int Add(Documents document, string table)
            {
                repository.Add(document);
                var entry = Convert.ToInt32(repository.GetNewObjectKey());
                documents.Add((table, entry));
                return entry;
            }
            var receipt = repository.CreateDocument(BoObjectTypes.oInventoryGenEntry);
            receipt.Lines.ItemCode = "MAT001"; receipt.Lines.Quantity = 1; receipt.Lines.WarehouseCode = "01"; receipt.Lines.Price = 10;
            // The receipt brings serial tag-A into warehouse 01, which lets the delivery below
            // ship it.
            receipt.Lines.SerialNumbers.InternalSerialNumber = tag + "-A";
            Add(receipt, "IGN");
            var order = repository.CreateDocument(BoObjectTypes.oOrders);
            // User fields tie the order to the contract, and its line to the contract's first
            // line.
            order.CardCode = "C0001"; order.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            order.Lines.ItemCode = "MAT001"; order.Lines.Quantity = 1; order.Lines.Price = 50; order.Lines.WarehouseCode = "01";
            order.Lines.UserFields.Fields.Item("U_ContractLineId").Value = contract.Lines[0].Id;
            var orderEntry = Add(order, "RDR");
            var delivery = repository.CreateDocument(BoObjectTypes.oDeliveryNotes);
            delivery.CardCode = "C0001"; delivery.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            delivery.Lines.BaseType = 17; delivery.Lines.BaseEntry = orderEntry; delivery.Lines.BaseLine = 0;
            delivery.Lines.SerialNumbers.InternalSerialNumber = tag + "-A";
            Add(delivery, "DLN");
            return (contract.Id, contract.Lines[0].Id);
        }

        private static bool RemoveDelivered(string tag, int contractId, List<(string table, int entry)> documents)
        {
            foreach (var (table, entry) in documents)
            {
                // Maps the table prefix to the document type used in OITL, and any prefix other
                // than IGN or RDR takes the last value, which covers DLN.
                var type = table == "IGN" ? 59 : table == "RDR" ? 17 : 15;
                // ITL1 rows are deleted first, found through this document's OITL entries, and
                // then the OITL rows themselves, since the lookup needs them.
                foreach (var log in Rows(@"SELECT ""LogEntry"" FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1), type, entry))
                    Execute(@"DELETE FROM ""ITL1"" WHERE ""LogEntry"" = " + Marker(0), Convert.ToInt32(log));
                Execute(@"DELETE FROM ""OITL"" WHERE ""DocType"" = " + Marker(0) + @" AND ""DocEntry"" = " + Marker(1), type, entry);
                // Table names are built from the prefix, so RDR gives RDR1 for the lines and ORDR
                // for the header.
                Execute($@"DELETE FROM ""{table}1"" WHERE ""DocEntry"" = " + Marker(0), entry);
                Execute($@"DELETE FROM ""O{table}"" WHERE ""DocEntry"" = " + Marker(0), entry);
            }
            // OSRQ is filtered through OSRN, so it is cleared while OSRN still holds the serial,
            // before OSRI and OSRN.
            Execute(@"DELETE FROM ""OSRQ"" WHERE ""ItemCode"" = 'MAT001' AND ""SysNumber"" IN (SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""DistNumber"" = " + Marker(0) + ")", tag + "-A");
            Execute(@"DELETE FROM ""OSRI"" WHERE ""IntrSerial"" = " + Marker(0), tag + "-A");
            Execute(@"DELETE FROM ""OSRN"" WHERE ""DistNumber"" = " + Marker(0), tag + "-A");
            var schema = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
            // Every table in the company schema with a ContractId column is cleared for this
            // contract before the contract and its log rows go.
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), contractId);
            foreach (var table in new[] { "IV_C1_ContractLog", "IV_C1_Contract" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), contractId);
            // Classification rows named by the tag are removed by id, each from its log table and
            // then its own table.
            foreach (var id in Rows(@"SELECT ""Id"" FROM ""IV_C1_Classification"" WHERE ""Name"" = " + Marker(0), tag).Select(Convert.ToInt32))
                foreach (var table in new[] { "IV_C1_ClassificationLog", "IV_C1_Classification" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), id);
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 936288");
        }

        /// <summary>
        /// 88.1: Contratos, a provider contract's retention made (Retenção > Nova, an invoice ticked, OK, Sim, the payment's
        /// OK: approved, no approval set), then Retenções > Aprovados, the payment, Provisionar, Sim, the payment method picked
        /// in its window, OK: the ERP's payable document with the payment's terms and method.
        /// </summary>
        [Test]
        public void A_guarantee_payment_provisioned_makes_the_payable_document_with_its_terms_and_method()
        {
            var entry = Entry(typeof(ContractOne.UI.Contracts.ContractManagerForm));
            // The current default guarantee tax is read before it is overwritten, so that finally
            // can restore it; when no value comes back, an empty string is written back instead.
            var tax = Names(@"SELECT ""GuaranteeTaxDefault"" FROM ""IV_C1_Setting""").FirstOrDefault();
            try
            {
                // The setup steps are chained with &&, so the first one returning false stops the
                // rest.
                AddOn.Instance.OnUi(() => RetentionScreen.AddRows() && Execute(@"UPDATE ""IV_C1_Setting"" SET ""GuaranteeTaxDefault"" = 'ISENTO'")
                    && Execute(@"INSERT INTO ""CRD2"" (""CardCode"", ""PymCode"") VALUES ('F0001', 'TED')")
                    && Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (936188, 'Retencao 88', 1)")
                    && Execute(@"UPDATE ""IV_C1_Contract"" SET ""CompanyId"" = 936188 WHERE ""Id"" = " + Marker(0), RetentionScreen.Contract));
                var outcome = AddOn.Instance.Click(entry, manager =>
                {
                    if (!(manager is ContractOne.UI.Contracts.ContractManagerForm)) return;
                    var retention = RetentionScreen.Open(manager);
                    RetentionScreen.Press(retention, "cmdList");
                    var view = RetentionScreen.View(retention);
                    RetentionScreen.ClickCell(view, RetentionScreen.CheckColumn(view, "sel"), 0);
                    // OK is pressed through Answering, which answers the message boxes and the
                    // payment window that follow.
                    Answering(() => RetentionScreen.Press(retention, "cmdOk"));
                    // The retention window may already be closed after OK, and it is disposed only
                    // if it is not.
                    if (!retention.IsDisposed) retention.Dispose();
                    RetentionScreen.Link(manager, "navBarItemApprovalGuarantee");
                    var payments = View(manager, "dataGridGuarantee");
                    payments.FocusedRowHandle = Enumerable.Range(0, payments.RowCount).Single(h => Convert.ToInt32(payments.GetRowCellValue(h, "ContractId")) == RetentionScreen.Contract);
                    // Open forms are listed before Provisionar, so the provisioning window is the
                    // one GuaranteePaymentForm that was not open before.
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    Answering(() => RetentionScreen.Link(manager, "navBarItemProvGuarantee"));
                    var provisioning = Application.OpenForms.OfType<ContractOne.UI.Contracts.GuaranteePaymentForm>().Single(f => !before.Contains(f));
                    // The payment method is typed only when the window has a box for it.
                    if (All(provisioning).Any(c => c.Name == "txtPaymentMethodCode")) Type(provisioning, "txtPaymentMethodCode", "TED");
                    ((IButtonControl)Find(provisioning, "cmdOk")).PerformClick();
                    Pump(300);
                    provisioning.Dispose();
                });
                // Joins the guarantee payment to its OPCH document and reads its terms, method and
                // partner as one slash-separated text per row.
                var document = Names(@"SELECT D.""GroupNum"" || '/' || D.""PeyMethod"" || '/' || D.""CardCode"" FROM ""IV_C1_ContractGuaranteePayment"" P JOIN ""OPCH"" D ON D.""DocEntry"" = P.""DocEntry"" WHERE P.""ContractId"" = " + Marker(0), RetentionScreen.Contract);
                Assert.That(document, Is.EqualTo(new[] { "1/TED/F0001" }), "the payable document's terms, method and partner; shown: " + outcome);
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Only payments with a positive document entry have a payable document, and
                    // each such entry is cleared from its detail tables and OPCH.
                    foreach (var entryKey in Rows(@"SELECT ""DocEntry"" FROM ""IV_C1_ContractGuaranteePayment"" WHERE ""ContractId"" = " + Marker(0) + @" AND ""DocEntry"" > 0", RetentionScreen.Contract).Select(Convert.ToInt32).ToList())
                        foreach (var table in new[] { "PCH1", "PCH12", "PCH13", "PCH2", "PCH21", "PCH4", "PCH6", "PCH9", "OPCH" }) Execute($@"DELETE FROM ""{table}"" WHERE ""DocEntry"" = " + Marker(0), entryKey);
                    // Writes back the saved tax default, or an empty string, before
                    // RetentionScreen.RemoveRows.
                    return Execute(@"DELETE FROM ""CRD2"" WHERE ""CardCode"" = 'F0001' AND ""PymCode"" = 'TED'") && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 936188") && Execute(@"UPDATE ""IV_C1_Setting"" SET ""GuaranteeTaxDefault"" = " + Marker(0), tax ?? "") && RetentionScreen.RemoveRows();
                });
            }
        }

        /// <summary>
        /// 88.4: Cotações > Nova, OK, Novo: an ERP purchase request's line picked; Novo PN: F0001; its price typed; ticked; F9: the
        /// supplier's data window, carrier F0002 typed, freight type and terms picked, OK; the quotation's OK, Sim: stored, the line with its total and freight share.
        /// </summary>
        [Test]
        public void A_quotation_suppliers_carrier_freight_type_and_terms_are_stored()
        {
            // The request number is the purchase request that gets picked, and it is also the
            // DocEntry by which the stored quotation rows are found.
            const int request = 938804;
            var errors = new List<string>();
            string selected = null;
            List<string> supplier = null, line = null;
            // The second callback handles each modal, recording and closing MessageExceptionForm
            // windows so that their text shows in the assertion message.
            OnNewQuotation(request, quotation =>
            {
                PickRequestAndAddF0001(quotation, request);
                var prices = View(quotation, "QuotationGrid");
                prices.FocusedRowHandle = 0;
                prices.FocusedColumn = prices.Columns.ColumnByFieldName("F0001PriceUnit");
                prices.ShowEditor();
                prices.ActiveEditor.EditValue = 100m;
                prices.CloseEditor();
                // Ticks F0001's accept cell on row 0 after its unit price of 100 is set.
                Screens.Click(prices, 0, "F0001Accept");
                // Fills the supplier window with freight 50, payment condition -1, carrier F0002
                // and the second Incoterms entry. An InvalidOperationException is recorded and the
                // window closed, so the quotation steps still go on.
                WhenShown<ContractOne.UI.Supply.QuotationSupplierDataForm>(quotation, data =>
                {
                    try
                    {
                        foreach (var (box, value) in new[] { ("txtFreightValue", "50"), ("txtConditionPayment", "-1"), ("txtCarrier", "F0002") }) Type(data, box, value);
                        ((Obberel.UI.ComboBox)Find(data, "cboIncoterms")).SelectedIndex = 1;
                        ((IButtonControl)Find(data, "cmdOk")).PerformClick();
                    }
                    catch (InvalidOperationException e) { errors.Add(e.Message); data.Close(); }
                });
                // OnKeyDown is protected on Control, so it is invoked by reflection with F9, as a
                // key press would.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(quotation, new object[] { new KeyEventArgs(Keys.F9) });
                // The selected total is read after the supplier window's OK and before the
                // quotation's OK.
                selected = Find(quotation, "TotalApprovalsTxt").Text;
                ((IButtonControl)Find(quotation, "OKButton")).PerformClick();
                // the stored rows, read before the quotation is removed
                supplier = Rows(@"SELECT S.""Carrier"" || '/' || S.""CarrierName"" || '/' || S.""Incoterms"" || '/' || S.""ConditionPayment"" || '/' || S.""FreightValue"" FROM ""IV_C1_QuotationSupplier"" S JOIN ""IV_C1_QuotationLine"" L ON L.""QuotationId"" = S.""QuotationId"" WHERE L.""DocEntry"" = " + Marker(0), request).Select(Convert.ToString).ToList();
                // Supplier lines are joined to quotation lines by line id, and each row gives the
                // products total and the freight share.
                line = Rows(@"SELECT S.""ProductsTotalValue"" || '/' || S.""FreightProrated"" FROM ""IV_C1_QuotationSupplierLine"" S JOIN ""IV_C1_QuotationLine"" L ON L.""Id"" = S.""QuotationLineId"" WHERE L.""DocEntry"" = " + Marker(0), request).Select(Convert.ToString).ToList();
            }, modal => { if (modal.GetType().Name == "MessageExceptionForm") { errors.Add(modal.Text); modal.Close(); } });
            // The expected selected total of 450 below is this 50 freight plus the stored 400
            // products total.
            Assert.That(supplier, Is.EqualTo(new[] { "F0002/Servicos Delta ME/1/-1/50.000000" }), "errors: " + string.Join(" // ", errors));
            // 92.1: the priced line stores its products total (a new line's recalculation was skipped) and, the freight typed after the price, its freight share
            Assert.That(line, Is.EqualTo(new[] { "400.000000/50.000000" }));
            // 96.3: Total Selecionado follows the freight at the supplier window's OK
            Assert.That(selected, Is.EqualTo(450m.ToString("n2")));
        }

        /// <summary>Presses while the add-on's watcher first answers its questions Sim and a modal payment window's OK once (its timer in Mono's X11 queue).</summary>
        private static void Answering(Action press)
        {
            // Holds each payment window already answered; HashSet.Add returns false for one seen
            // before, so each window is sent OK only once.
            var confirmed = new HashSet<Form>();
            BeforeWatcher(() =>
            {
                // Each watcher pass first answers any message box that is open.
                AnswerMessageBox(Modal());
                var payment = Application.OpenForms.OfType<ContractOne.UI.Contracts.GuaranteePaymentForm>().FirstOrDefault(f => f.Modal && f.Visible && confirmed.Add(f));
                if (payment == null) return true;
                // The OK is queued on the payment window with BeginInvoke rather than pressed
                // here. The pass returns false once it has queued one and true when no new modal
                // payment window is showing.
                payment.BeginInvoke(new Action(((IButtonControl)Find(payment, "cmdOk")).PerformClick));
                return false;
            }, press);
        }
    }
}
