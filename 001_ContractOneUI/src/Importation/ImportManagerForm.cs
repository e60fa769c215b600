/*
 * Lists imported documents with their status, source and dates, shows the focused document's lines
 * and error reasons in the lower tabs, and pushes checked documents into contracts. The
 * constructor resolves the services, sets the date range to the current month, formats the grids
 * and combos, and only then fills the date-type combo. ListDocuments is the one refresh path: it
 * queries DocumentImport.GetBy with the current combos and dates, rebinds the grid and clears the
 * select-all box. Most actions call it again from a finally block, so the list is re-read whether
 * the action succeeds, fails or is cancelled. The source menu under the "Importar de:" button
 * pulls documents from one source service, then lists the documents still waiting.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Settings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.SalesPersons;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Importation
{
    public partial class ImportManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Opens contracts from the DocEntry link column in ShowContractOrAdditive.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Built directly from the company database name rather than resolved from the kernel,
        /// unlike the three services below; the source menu handlers use it to pull sales and
        /// purchase documents.
        /// </summary>
        private readonly DI.Importations.ImportationSbo.IImportationSboService _serviceSboService;
        private readonly DI.Importations.ImportationSbo.IImportationService _importationService;
        private readonly DI.Importations.IDocumentImportService _documentImportService;
        private readonly DI.WebHook.IContractWebHookService _contractWebHookService;

        /// <summary>
        /// InitializeComponent must run first because SetAllText and FormatControls touch the
        /// designer controls. FillDateFilterTypes must run before any ListDocuments call, since
        /// ListDocuments reads dateFilterTypes.Selected.
        /// </summary>
        public ImportManagerForm()
        {
            InitializeComponent();
            SetAllText();
            _lnkButtonHelper = new LinkedButtonHelper();
            _serviceSboService = new DI.Importations.ImportationSbo.ImportationSboService(Program.GetCompanyDb());
            _importationService = DependencyInjection.AppContractOneKernel.Resolve<DI.Importations.ImportationSbo.IImportationService>(this);
            _documentImportService = DependencyInjection.AppContractOneKernel.Resolve<DI.Importations.IDocumentImportService>(this);
            _contractWebHookService = DependencyInjection.AppContractOneKernel.Resolve<DI.WebHook.IContractWebHookService>(this);

            // Builds the first and last day of the server's current month. For a server date of 17
            // March: AddDays(-16) gives 1 March; AddMonths(1) gives 1 April; AddDays(-1) gives 31
            // March.
            var now = DataBaseAdapter.GetServerDate();
            var datainicial = now.AddDays(-(now.Day - 1));
            var datafinal = datainicial.AddMonths(1).AddDays(-1);

            editDateTimeStart.DateTime = datainicial;
            editDateTimeEnd.DateTime = datafinal;

            FormatControls();
            FillDateFilterTypes();
            SetEvents();
        }

        /// <summary>
        /// The remove menu item is wired here in code because the designer leaves its Click event
        /// empty.
        /// </summary>
        private void SetEvents()
        {
            removeDocImportToolStripMenuItem.Click += RemoveDocImportToolStripMenuItem_Click;
        }

        /// <summary>
        /// Remove may return without doing anything, for example when nothing is selected or the
        /// user says no. The finally block still reloads the list with the single status chosen in
        /// comboBoxStatus and resets the cursor that Remove may have left as a wait cursor.
        /// </summary>
        private void RemoveDocImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Remove();
            }
            catch (System.Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }
            finally
            {
                // comboBoxStatus must have a selection here, or Selected.Value cannot be read.
                ImportStatusEnum integrationSource = (ImportStatusEnum)comboBoxStatus.Selected.Value.To<int>();
                ListDocuments(editDateTimeStart.DateTime, editDateTimeEnd.DateTime, new ImportStatusEnum[] { integrationSource });
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Builds the source menu, then sets up the main grid. Each format parameter pairs a
        /// DocumentImport column with a lookup type's key and display field. The domain lookups go
        /// through GridViewExtensionAdapter. SalesPerson and ProjectCode take the company schema
        /// name, and the others take the contract database object.
        /// </summary>
        private void FormatControls()
        {
            CreateMenu();

            DI.Factory.DBContractOne dbContractOne = new DBContractOne();

            string schemaName = Program.GetCompanyDb();

            var docImportStatusParam = GridViewExtensionAdapter.CreateFormatGridParam<DocumentImportStatus>(dbContractOne, DocumentImport.FieldsName.StatusImportId, TableAdapterDomain<ImportStatusEnum>.FieldsName.ID,
                TableAdapterDomain<ImportStatusEnum>.FieldsName.Description);

            var statusIntegrationParam = GridViewExtensionAdapter.CreateFormatGridParam<StatusIntegration>(dbContractOne, DocumentImport.FieldsName.StatusIntegrationId, TableAdapterDomain<StatusIntegrationEnum>.FieldsName.ID,
                TableAdapterDomain<StatusIntegrationEnum>.FieldsName.Description);

            var integrationSourceParam = GridViewExtensionAdapter.CreateFormatGridParam<IntegrationSource>(dbContractOne, DocumentImport.FieldsName.Source, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.ID,
                TableAdapterDomain<IntegrationSourceEnum>.FieldsName.Description);

            var salesPersonParam = GridViewExtension.CreateFormatGridParam<SalesPerson>(schemaName, DocumentImport.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode,
                SalesPerson.FieldsName.SlpName);

            var companyIDParam = GridViewExtension.CreateFormatGridParam<CompanySource>(dbContractOne, DocumentImport.FieldsName.CompanyID, CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);

            var projectCodeParam = GridViewExtension.CreateFormatGridParam<ProjectCode>(schemaName, DocumentImport.FieldsName.Project, ProjectCode.FieldsName.PrjCode,
                ProjectCode.FieldsName.PrjName);

            var classificationParam = GridViewExtension.CreateFormatGridParam<DI.Contracts.Classification>(dbContractOne, DocumentImport.FieldsName.Classification, DI.Contracts.Classification.FieldsName.Id,
               DI.Contracts.Classification.FieldsName.Name);

            var receiptIntegrationSource = GridViewExtensionAdapter.CreateFormatGridParam<IntegrationSource>(dbContractOne, DocumentImport.FieldsName.IntegrationSource, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.ID,
                TableAdapterDomain<IntegrationSourceEnum>.FieldsName.Description);

            // The "Sel" checkbox column is added before FormatGrid. The same literal name is
            // matched in GridViewImportDocs_ShowingEditor, SetAllReadOnly and the visible-field
            // list, so it must stay the same in all four places.
            GridViewExtension.SetSelectColumn(gridViewImportDocs, "Sel", "Sel");

            GridViewExtension.FormatGrid<DocumentImport>(gridViewImportDocs, dbContractOne, docImportStatusParam, statusIntegrationParam, integrationSourceParam, salesPersonParam, companyIDParam,
                projectCodeParam, classificationParam, receiptIntegrationSource);

            // The footer (ShowFooter is on in the designer) shows a row count on Id and the sum of
            // DocTotal over the listed documents.
            SetSummary(gridViewImportDocs, DocumentImport.FieldsName.Id, SummaryItemType.Count, "{0:n0}");
            SetSummary(gridViewImportDocs, DocumentImport.FieldsName.DocTotal, SummaryItemType.Sum, "{0:n2}");

            List<string> fieldsVisible = new List<string>
            {
               "Sel", DocumentImport.FieldsName.Id, DocumentImport.FieldsName.IntegrationSource, DocumentImport.FieldsName.StatusImportId,
               DocumentImport.FieldsName.DocEntry, DocumentImport.FieldsName.ContractOriginId, DocumentImport.FieldsName.DocRef, DocumentImport.FieldsName.DocDate,
               DocumentImport.FieldsName.CardCode, DocumentImport.FieldsName.CardName, DocumentImport.FieldsName.Classification, DocumentImport.FieldsName.SlpCode,
               DocumentImport.FieldsName.TaxDate, DocumentImport.FieldsName.DocTotal,DocumentImport.FieldsName.Comments
            };

            // Hides every column not in fieldsVisible, so a new DocumentImport field stays hidden
            // until it is added to this list.
            GridViewExtension.SetVisbleOnly(gridViewImportDocs, fieldsVisible);

            string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;

            // DocRefDate gets the culture date format too, even though it is not among the visible
            // fields.
            gridViewImportDocs.Columns[DocumentImport.FieldsName.DocDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(cultureName);
            gridViewImportDocs.Columns[DocumentImport.FieldsName.DocRefDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(cultureName);

            // DocEntry opens the target contract or additive, CardCode opens the business partner,
            // and DocRef opens the source sales or purchase document.
            GridViewExtension.SetLinkedButton(gridViewImportDocs.Columns[DocumentImport.FieldsName.DocEntry], ShowContractOrAdditive, false);
            GridViewExtension.SetLinkedButton(gridViewImportDocs.Columns[DocumentImport.FieldsName.CardCode], Obberel.UI.BoLinkedObject.BPPartners);
            GridViewExtension.SetLinkedButton(gridViewImportDocs.Columns[DocumentImport.FieldsName.DocRef], ShowDocument, false);

            gridViewImportDocs.Columns[DocumentImport.FieldsName.DocDate].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

            FormatLines(dbContractOne);

            // Both filter combos are filled from their domain tables, each also given the None
            // value of its enum. ListDocuments later casts the selected value back to the enum.
            ComboBoxExtentionAdapter.FillValuesBy<DocumentImportStatus>(comboBoxStatus, dbContractOne, TableAdapterDomain<ImportStatusEnum>.FieldsName.ID, TableAdapterDomain<ImportStatusEnum>.FieldsName.Description,
                (int)ImportStatusEnum.None);

            ComboBoxExtentionAdapter.FillValuesBy<IntegrationSource>(comboBoxSource, dbContractOne, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.ID, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.Description,
                (int)IntegrationSourceEnum.None);

            // Both events fill the detail tabs. DataSourceChanged covers a rebind in which the
            // focused row handle itself does not change.
            gridViewImportDocs.FocusedRowChanged += gridViewImportDocs_FocusedRowChanged;
            gridViewImportDocs.DataSourceChanged += GridViewImportDocs_DataSourceChanged;
            // Locks every column for editing except the one whose Name is "Sel", leaving only the
            // checkbox editable.
            SetAllReadOnly(gridViewImportDocs, true);
            SetColorStatus();
            SetProjectDesc();

            gridViewImportDocs.ShowingEditor += GridViewImportDocs_ShowingEditor;
        }

        /// <summary>
        /// Index 0 (DocumentDate) is the default. ListDocuments casts Selected.Value straight to
        /// DateType, so both entries must keep DateType values.
        /// </summary>
        private void FillDateFilterTypes()
        {
            dateFilterTypes.ValidValues.Add(DateType.DocumentDate, LanguageExtension.i18n("Início do documento"));
            dateFilterTypes.ValidValues.Add(DateType.Created, LanguageExtension.i18n("Data de Adição"));
            dateFilterTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// Stops the user from ticking "Sel" on a row that is already Imported. The select-all
        /// handler skips imported rows in the same way through IsImported, so imported documents
        /// never reach ImportToContract through either path.
        /// </summary>
        private void GridViewImportDocs_ShowingEditor(object sender, CancelEventArgs e)
        {
            DocumentImport selected = gridViewImportDocs.GetSelected<DocumentImport>();

            if (selected.IsNull())
                return;

            if (gridViewImportDocs.FocusedColumn.FieldName == "Sel")
            {
                if (selected.StatusImportEnum == ImportStatusEnum.Imported)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets up the two detail grids. Reasons show ReasonType as a description, and lines show
        /// BillingType and RecurrenceType descriptions, summed LineTotal and a count of ItemCode.
        /// </summary>
        private void FormatLines(DBContractOne dbContractOne)
        {
            var reasonParam = GridViewExtensionAdapter.CreateFormatGridParam<ReasonType>(dbContractOne, DocumentImportReason.FieldsName.ReasonType, TableAdapterDomain<ReasonTypeEnum>.FieldsName.ID,
                TableAdapterDomain<ReasonTypeEnum>.FieldsName.Description);

            var billingTypeParam = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.BillingType>(dbContractOne, DocumentImportLine.FieldsName.BillingType, TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID,
                TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description);

            var recurrenceParam = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.RecurrenceType>(dbContractOne, DocumentImportLine.FieldsName.RecurrenceType, TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.ID,
                TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.Description);

            GridViewExtension.FormatGrid<DocumentImportReason>(gridViewReason, dbContractOne, reasonParam);
            FormatColumnMessage(gridViewReason);
            GridViewExtension.SetVisbleOnly(gridViewReason, new List<string>
            {
                DocumentImportReason.FieldsName.DateCreate,DocumentImportReason.FieldsName.ReasonType,DocumentImportReason.FieldsName.Message,DocumentImportReason.FieldsName.InnerMessage,DocumentImportReason.FieldsName.CodeReason
            });

            GridViewExtension.FormatGrid<DocumentImportLine>(gridViewLines, dbContractOne, billingTypeParam, recurrenceParam);
            GridViewExtension.SetVisbleOnly(gridViewLines, new List<string>
            {
                DocumentImportLine.FieldsName.ItemCode,DocumentImportLine.FieldsName.Description,DocumentImportLine.FieldsName.Quantity,DocumentImportLine.FieldsName.PriceUnit,
                DocumentImportLine.FieldsName.LineTotal,DocumentImportLine.FieldsName.BillingType,DocumentImportLine.FieldsName.RecurrenceType,
                DocumentImportLine.FieldsName.InstallmentsTotal,DocumentImportLine.FieldsName.DueDateBase,DocumentImportLine.FieldsName.BirthdayDate
            });

            SetSummary(gridViewLines, DocumentImportLine.FieldsName.LineTotal, SummaryItemType.Sum, "{0:n2}");
            SetSummary(gridViewLines, DocumentImportLine.FieldsName.ItemCode, SummaryItemType.Count, "{0:n0}");

            //Link produto
            GridViewExtension.SetLinkedButton(gridViewLines.Columns[DocumentImportLine.FieldsName.ItemCode], Obberel.UI.BoLinkedObject.Items);
        }

        /// <summary>
        /// Gives Message a memo editor so long error texts can be opened and scrolled. The column
        /// can enter its editor, but its value cannot be changed.
        /// </summary>
        private void FormatColumnMessage(DevExpress.XtraGrid.Views.Grid.GridView gridViewReason)
        {
            var column = gridViewReason.Columns[DocumentImportReason.FieldsName.Message];
            column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            column.OptionsColumn.AllowEdit = true; // Permite edição
            column.OptionsColumn.ReadOnly = true;  // Somente leitura (opcional)
        }

        /// <summary>
        /// columnName must name a column that already exists in the view. These calls therefore
        /// come after FormatGrid has created the columns.
        /// </summary>
        private void SetSummary(DevExpress.XtraGrid.Views.Grid.GridView view, string columnName, SummaryItemType type, string format)
        {
            view.Columns[columnName].SummaryItem.SummaryType = type;
            view.Columns[columnName].SummaryItem.DisplayFormat = format;
        }

        /// <summary>
        /// Each condition colours the whole row (the last argument, applyToRow, is true) when
        /// StatusImportId equals its first value: 1 is yellow, 3 is salmon and 2 is light green.
        /// Each condition also carries an ImportStatusEnum member.
        /// </summary>
        private void SetColorStatus()
        {
            DevExpress.XtraGrid.StyleFormatCondition c1 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewImportDocs.Columns[DocumentImport.FieldsName.StatusImportId], null, 1, ImportStatusEnum.WaintingImportation, true);
            c1.Appearance.BackColor = System.Drawing.Color.Yellow;

            DevExpress.XtraGrid.StyleFormatCondition c2 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewImportDocs.Columns[DocumentImport.FieldsName.StatusImportId], null, 3, ImportStatusEnum.Error, true);
            c2.Appearance.BackColor = System.Drawing.Color.Salmon;

            DevExpress.XtraGrid.StyleFormatCondition c3 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewImportDocs.Columns[DocumentImport.FieldsName.StatusImportId], null, 2, ImportStatusEnum.Imported, true);
            c3.Appearance.BackColor = System.Drawing.Color.LightGreen;

            gridViewImportDocs.FormatConditions.Add(c1);
            gridViewImportDocs.FormatConditions.Add(c2);
            gridViewImportDocs.FormatConditions.Add(c3);
        }

        /// <summary>
        /// Same detail refresh as gridViewImportDocs_FocusedRowChanged. An empty list leaves the
        /// details bound; ListDocuments clears them when RowCount is zero.
        /// </summary>
        private void GridViewImportDocs_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                DocumentImport documentImport = gridViewImportDocs.GetSelected<DocumentImport>();

                if (documentImport == null)
                    return;

                // FillLines has to run before Lines is read. Reasons are shown with the highest Id
                // first.
                documentImport.FillLines();

                dataGridLines.DataSource = documentImport.Lines;
                dataGridReason.DataSource = documentImport.Reasons.OrderByDescending(c => c.Id);

                gridViewLines.BestFitColumns();
                gridViewReason.BestFitColumns();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void gridViewImportDocs_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                DocumentImport documentImport = gridViewImportDocs.GetSelected<DocumentImport>();

                if (documentImport == null) return;

                documentImport.FillLines();

                dataGridLines.DataSource = documentImport.Lines;
                dataGridReason.DataSource = documentImport.Reasons.OrderByDescending(c => c.Id);

                gridViewLines.BestFitColumns();
                gridViewReason.BestFitColumns();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only the one status picked in the combo is queried, together with the two date editors.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImportStatusEnum integrationSource = (ImportStatusEnum)comboBoxStatus.Selected.Value.To<int>();
                ListDocuments(editDateTimeStart.DateTime, editDateTimeEnd.DateTime, new ImportStatusEnum[] { integrationSource });
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Imports only rows with Sel checked from the list that is bound to the grid. A bound
        /// value that is not a List&lt;DocumentImport&gt; is treated as no data.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                var docs = dataGridImportDocs.DataSource as List<DocumentImport>;

                if (docs.IsNull())
                    throw new System.Exception(LanguageExtension.i18n("Não há dados para importação"));

                List<DocumentImport> selectedDocs = docs.Where(c => c.Sel == true).ToList();

                if (selectedDocs.Count.IsNullOrZero())
                    throw new System.Exception(LanguageExtension.i18n("Nenhum registro selecionado para importação"));

                // The same suffix goes into all three placeholders. For 1 document the text stays
                // singular ("o documento selecionado"); for 3 each placeholder gets "s" ("os
                // documentos selecionados").
                string mulPlural = selectedDocs.Count > 1 ? "s" : string.Empty;

                if (!UserConfirm(LanguageExtension.i18n("Deseja importar o{0} documento{1} selecionado{2}?", mulPlural, mulPlural, mulPlural)))
                {
                    // Returning here still runs the finally block, so the list is reloaded even
                    // when the user declines.
                    return;
                }

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ImportToContract(selectedDocs);
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                // After an import attempt the source filter goes back to index 0. The list then
                // shows Imported and Error documents, so the user sees both outcomes of the run.
                comboBoxSource.SelectedIndex = 0;
                ListDocuments(editDateTimeStart.DateTime, editDateTimeEnd.DateTime, ImportStatusEnum.Imported, ImportStatusEnum.Error);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets Sel on every row of the bound list except those already imported. ListDocuments
        /// sets checkBox1.Checked to false after each reload; when it was true, this handler runs
        /// again and clears Sel on the new list.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                var docs = dataGridImportDocs.DataSource as List<DocumentImport>;

                if (docs == null)
                    return;

                docs
               .ToList()
               .Where(c => !c.IsImported())
               .ToList()
               .ForEach(c => c.Sel = checkBox1.Checked);

                // The rows are changed in place, so the grid has to be refreshed to show the new
                // checkbox values.
                dataGridImportDocs.RefreshDataSource();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Opens the menu built in CreateMenu at the button's top-left corner. CreateMenu runs in
        /// FormatControls, so ContextMenuStrip is set before any click.
        /// </summary>
        private void buttonImportXml3S_Click(object sender, EventArgs e)
        {
            try
            {
                buttonImportBySAP.ContextMenuStrip.Show(buttonImportBySAP, new System.Drawing.Point(0, 0));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The order of the five items has no tie to comboBoxSource. Each handler picks its own
        /// combo index.
        /// </summary>
        private void CreateMenu()
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip
            {

            };
            contextMenu.Items.Add(LanguageExtension.i18n("Cotação de venda"), null, mnuImportSalesQuotation_Click);
            contextMenu.Items.Add(LanguageExtension.i18n("Pedido de venda"), null, mnuImportSalesOrder_Click);
            contextMenu.Items.Add(LanguageExtension.i18n(" Oferta de compra"), null, mnuImportPurchaseQuotation_Click);
            contextMenu.Items.Add(LanguageExtension.i18n("Pedidos de Compra"), null, mnuImportPurchaseOrder_Click);
            contextMenu.Items.Add(LanguageExtension.i18n("WebHook"), null, mnuImportWebhook_Click);
            buttonImportBySAP.ContextMenuStrip = contextMenu;
        }

        /// <summary>
        /// Pulls all sales quotations through the SBO service, then lists waiting documents. The
        /// finally block runs even when the user declines.
        /// </summary>
        public void mnuImportSalesQuotation_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm(LanguageExtension.i18n("Deseja importar todas as cotações de venda?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                // The same call is used for each source; only the IntegrationSourceEnum value
                // changes.
                _serviceSboService.ImportDocumentSbo(IntegrationSourceEnum.SalesQuotation, false, false);
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                // The index is positional and must match the row order in which FillValuesBy
                // filled comboBoxSource. The handlers use 1 for sales quotation, 4 for sales
                // order, 2 for purchase quotation, 3 for purchase order and 5 for webhook.
                comboBoxSource.SelectedIndex = 1;
                // Passes DateTime.MinValue for both dates instead of the editors' range, and asks
                // only for WaintingImportation documents.
                ListDocuments(DateTime.MinValue, DateTime.MinValue, ImportStatusEnum.WaintingImportation);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same flow as the sales quotation handler, for sales orders; the combo goes to index 4.
        /// </summary>
        public void mnuImportSalesOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm(LanguageExtension.i18n("Deseja importar todos os pedidos de venda?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _serviceSboService.ImportDocumentSbo(IntegrationSourceEnum.SalesOrder, false, false);
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                comboBoxSource.SelectedIndex = 4;
                ListDocuments(DateTime.MinValue, DateTime.MinValue, ImportStatusEnum.WaintingImportation);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same flow, for purchase quotations; the combo goes to index 2.
        /// </summary>
        public void mnuImportPurchaseQuotation_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm(LanguageExtension.i18n("Deseja importar todas as ofertas de compra?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _serviceSboService.ImportDocumentSbo(IntegrationSourceEnum.PurchaseQuotation, false, false);
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                comboBoxSource.SelectedIndex = 2;
                ListDocuments(DateTime.MinValue, DateTime.MinValue, ImportStatusEnum.WaintingImportation);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same flow, for purchase orders; the combo goes to index 3.
        /// </summary>
        public void mnuImportPurchaseOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm(LanguageExtension.i18n("Deseja importar todos os pedidos de compra?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _serviceSboService.ImportDocumentSbo(IntegrationSourceEnum.PurchaseOrder, false, false);
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                comboBoxSource.SelectedIndex = 3;
                ListDocuments(DateTime.MinValue, DateTime.MinValue, ImportStatusEnum.WaintingImportation);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same flow, but the import goes through the webhook service instead of the SBO service;
        /// the combo goes to index 5.
        /// </summary>
        public void mnuImportWebhook_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm(LanguageExtension.i18n("Deseja realizar a importação de todos os registros criados via WebHook?")))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _contractWebHookService.ImportWebHook();
                ShowSucessfullMessage();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                comboBoxSource.SelectedIndex = 5;
                ListDocuments(DateTime.MinValue, DateTime.MinValue, ImportStatusEnum.WaintingImportation);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Opens DocImportForm without blocking this form. The form gets the selected
        /// DocumentImport object itself.
        /// </summary>
        private void AdditionalInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentImport docImport = gridViewImportDocs.GetSelected<DocumentImport>();

                if (docImport.IsNull())
                    throw new Exception(LanguageExtension.i18n("Por favor, selecione um item"));

                DocImportForm form = new DocImportForm(docImport);
                form.Show();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// DocEntry is treated as a contract key when IsDocRefContract is true, and otherwise as a
        /// ContractAdditive key. An additive from a sales quotation opens in the customer additive
        /// form; any other opens in ContractAdditiveForm in view mode.
        /// </summary>
        private void ShowContractOrAdditive(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                DocumentImport matchBoxSign = gridViewImportDocs.GetFocusedRow() as DocumentImport;

                if (matchBoxSign == null)
                    throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

                if (matchBoxSign.IsDocRefContract())
                {
                    _lnkButtonHelper.ShowContract(matchBoxSign.DocEntry);
                }
                else
                {
                    DI.Contracts.Additivies.ContractAdditive additive = DI.Factory.DBContractOne.GetByKey<DI.Contracts.Additivies.ContractAdditive>(matchBoxSign.DocEntry);

                    if (matchBoxSign.IsSourceSalesQuotation())
                        new ContractAdditiveCustomerForm(additive).Show();
                    else
                        new Contracts.Additivies.ContractAdditiveForm(additive, BoFormMode.fm_VIEW_MODE).Show();
                }
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the source document by DocRef, choosing the linked object type from
        /// IntegrationSourceEnum. Sources without a case, such as webhook, do nothing. Errors go to
        /// the status bar rather than to a dialog.
        /// </summary>
        private void ShowDocument(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var app = Obberel.UI.Application.GetInstance();
            try
            {
                DocumentImport matchBoxSign = gridViewImportDocs.GetFocusedRow() as DocumentImport;

                if (matchBoxSign == null)
                    throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

                switch (matchBoxSign.IntegrationSourceEnum)
                {
                    case IntegrationSourceEnum.SalesQuotation:
                        app.PeformLinkedButton(sender, new LinkedButtonEventArgs
                        {
                            LinkedObjectType = Obberel.UI.BoLinkedObject.oQuotations,
                            Values = new List<object> { matchBoxSign.DocRef }
                        });
                        break;

                    case IntegrationSourceEnum.SalesOrder:
                        app.PeformLinkedButton(sender, new LinkedButtonEventArgs
                        {
                            LinkedObjectType = Obberel.UI.BoLinkedObject.oOrders,
                            Values = new List<object> { matchBoxSign.DocRef }
                        });
                        break;

                    case IntegrationSourceEnum.PurchaseQuotation:
                        app.PeformLinkedButton(sender, new LinkedButtonEventArgs
                        {
                            LinkedObjectType = Obberel.UI.BoLinkedObject.PurchaseQuotation,
                            Values = new List<object> { matchBoxSign.DocRef }
                        });
                        break;

                    case IntegrationSourceEnum.PurchaseOrder:
                        app.PeformLinkedButton(sender, new LinkedButtonEventArgs
                        {
                            LinkedObjectType = Obberel.UI.BoLinkedObject.PurchaseOrder,
                            Values = new List<object> { matchBoxSign.DocRef }
                        });
                        break;
                }
            }
            catch (Exception ex)
            {
                app.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Matches on column.Name rather than FieldName, so the checkbox column has to carry the
        /// Name "Sel".
        /// </summary>
        public static void SetAllReadOnly(DevExpress.XtraGrid.Views.Grid.GridView view, bool readOnly)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
            {
                if (column.Name == "Sel")
                 continue;

                column.OptionsColumn.ReadOnly = readOnly;
            }
        }

        private void ShowSucessfullMessage()
        {
            this.SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"),
                BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }

        /// <summary>
        /// Works on the selected row and returns silently when there is none. The wait cursor set
        /// here is reset by the caller's finally block.
        /// </summary>
        private void Remove()
        {
            DocumentImport selected = gridViewImportDocs.GetSelected<DocumentImport>();

            if (selected == null)
                return;

            if (!UserConfirm("Deseja remover o registro selecionado?"))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _documentImportService.Remove(selected.Id);
            ShowSucessfullMessage();
        }

        private bool UserConfirm(string msg)
        {
            DialogResult result = this.MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Splits the checked documents: those waiting for import go to Execute, and those matching
        /// IsNotImported go to ReimportDocuments, which also gets the company schema name. New
        /// imports run before re-imports.
        /// </summary>
        private void ImportToContract(List<DocumentImport> documents)
        {
            string schemaName = Program.GetCompanyDb();

            List<DocumentImport> newImportDocuments = documents.Where(c => c.IsWaintingImportation()).ToList();

            List<DocumentImport> reimportDocuments = documents.Where(c => c.IsNotImported()).ToList();

            _importationService
               .Execute(newImportDocuments);

            _importationService
               .ReimportDocuments(reimportDocuments, schemaName);
        }

        /// <summary>
        /// Reads the source filter and the date type from their combos, so both must have a
        /// selection. The status values come from the caller as params, which allows several
        /// statuses at once.
        /// </summary>
        private void ListDocuments(DateTime dateStart, DateTime dateEnd, params ImportStatusEnum[] status)
        {
            var documentImport = DBContractOne.CreateObject<DocumentImport>();
            IntegrationSourceEnum importType = (IntegrationSourceEnum)comboBoxSource.Selected.Value.To<int>();

            // Keeps the focused row handle across the rebind. With row 5 focused: a new list of 10
            // rows refocuses row 5, and a list of 3 rows leaves the grid's default focus.
            int rowPosition = gridViewImportDocs.FocusedRowHandle;

            DateType dateType = (DateType)dateFilterTypes.Selected.Value;

            var documents = documentImport.GetBy(status, importType, dateStart, dateEnd, dateType, false);
            dataGridImportDocs.DataSource = documents;
            gridViewImportDocs.BestFitColumns();

            //Mantém o última posição de foco.
            if (gridViewImportDocs.RowCount > rowPosition)
                gridViewImportDocs.FocusedRowHandle = rowPosition;

            // With no rows, the detail grids are unbound so they stop showing the previous
            // document's lines and reasons.
            if (gridViewImportDocs.RowCount.IsNullOrZero())
                dataGridReason.DataSource = null;

            if (gridViewImportDocs.RowCount.IsNullOrZero())
                dataGridLines.DataSource = null;

            // Clearing the box after each reload also clears the Sel flags, through
            // checkBox1_CheckedChanged, when it was checked.
            checkBox1.Checked = false;
        }

        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(gridViewImportDocs.Columns[DocumentImport.FieldsName.Project]);
        }

        #region translate

        /// <summary>
        /// Translates the visible captions and tooltips. It then replaces the designer's regex date
        /// mask on both editors with the culture's date format, setting MaskSettings and EditMask
        /// to the same value.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            buttonImportBySAP.SetToolTip();
            buttonImportBySAP.SetText();
            xtraTabPage2.SetText();
            xtraTabPage1.SetText();
            checkBox1.SetText();
            buttonOK.SetText();
            ToolStripMenuItemAdditionalsInf.SetText();
            informaçõesAdicionaisToolStripMenuItem.SetText();
            staticText1.SetText();
            staticText2.SetText();
            buttonImport.SetToolTip();
            buttonImport.SetText();
            buttonFilter.SetText();
            staticText4.SetText();
            staticText3.SetText();
            groupBox1.SetText();

            string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;

            editDateTimeStart.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
            editDateTimeStart.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            editDateTimeEnd.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            editDateTimeEnd.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
        }
        #endregion
    }  
}
