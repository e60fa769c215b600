/*
 * Lets a user filter serial-numbered stock by contract, customer, project, item, item group,
 * serial, manufacturer serial, contract status and stock status, and lists the matches in one of
 * two grids on separate tabs. The constructor lays out the controls, then InitializeForm wires a
 * pick-list to each lookup field, builds the columns of both grids and localizes their captions.
 * Clicking List reads every filter control through GetFilters and, depending on the selected tab,
 * fills either the traceability grid or the patrimony grid from a new SearchPatrimony query. The
 * patrimony grid adds row highlighting, linked buttons that open documents, and a context-menu
 * entry that builds and shows a contract report for the focused row.
 */
using ContractOne.UI.XtraReports.Contract;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;
using ContractOne.DI.Reports.ContractReports;
using ContractOne.DI.Reports.Interfaces;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using ContractOne.UI.Reports;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.Patrimony
{
    public class SearchPatrimonyForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Used only to supply the contract pick-list query in FormatChooseContrat; the List button
        /// builds its own SearchPatrimony instances instead.
        /// </summary>
        readonly SearchPatrimony searchPatrimony = new();
        /// <summary>
        /// Values mirror the order of the tab pages added to tabControlPatrimony, with traceability
        /// first at index 0, so cmdList_Click can compare SelectedTabPageIndex against them;
        /// reordering the tabs means reordering these members.
        /// </summary>
        private enum TabBillingEnum
        {
            Rastreability,
            SearchPatrimony
        }

        /// <summary>
        /// Builds the header and detail data sets for the contract report entry in the patrimony
        /// grid's context menu.
        /// </summary>
        readonly ContractReportService _reportService;
        /// <summary>
        /// Used while formatting both grids to attach the contract linked button, and later by
        /// LinkedButtonPatrimony to open a document, so it has to exist before InitializeForm runs.
        /// </summary>
        readonly LinkedButtonHelper _linkedButtonHelper;
        /// <summary>
        /// Bold font created lazily for the first highlighted cell and reused for every later one,
        /// then released in Dispose.
        /// </summary>
        Font? _fontNegrito;
        /// <summary>
        /// Order matters: InitializeComponent creates the controls and grid views that every later
        /// step touches, both helpers must be assigned before InitializeForm uses them, and
        /// SetAllText runs last to localize the finished layout.
        /// </summary>
        public SearchPatrimonyForm()
        {
            InitializeComponent();

            _linkedButtonHelper = new LinkedButtonHelper();
            _reportService = new ContractReportService();
            InitializeForm();
            SetAllText();
        }

        /// <summary>
        /// FormatGridPatrimony must run before SetProjectDesc, because SetProjectDesc reads the
        /// PrjCode and PrjName columns that FormatGridPatrimony creates.
        /// </summary>
        void InitializeForm()
        {
            FillCombo();
            FormatChooseContrat();
            FormatChooseBP();
            FormatChooseItem();
            FormatChooseItemGroup();
            FormatGrid();
            FormatGridPatrimony();
            FormatChooseProject();
            SetProjectDesc();
        }

        // Formata os campos do grid de dados
        private void FormatGrid()
        {
            // Each name becomes a read-only column, and SetVisbleOnly then receives the same list;
            // a column shows data only if its name matches a column of the DataTable returned by
            // SearchPatrimony.GetBy.
            List<string> gridListVisbleColumns =
            [
                "DistNumber",
                "MnfSerial",
                "ItemCode",
                "ItemName",
                "ContractID",
                "ContractStatus",
                "CardCode",
                "CardName",
                "Balance",
                "WhsCode",
                "WhsName",
                "pvDocEntry",
                "dlDocEntry",
                "dvDocEntry",
                "StatusStock"
            ];

            foreach (string collumn in gridListVisbleColumns)
            {
                GridColumn gridColumn = new()
                {
                    FieldName = collumn
                };

                viewRastreability.Columns.Add(gridColumn);
                viewRastreability.Columns[collumn].OptionsColumn.ReadOnly = true;
            }
            viewRastreability.SetVisbleOnly(gridListVisbleColumns);

            viewRastreability.Columns["DistNumber"].Caption = LanguageExtension.i18n("Cód. Série");
            viewRastreability.Columns["MnfSerial"].Caption = LanguageExtension.i18n("Cód. Série do Fabricante");
            viewRastreability.Columns["ItemCode"].Caption = LanguageExtension.i18n("Cód. do Item");
            viewRastreability.Columns["ItemName"].Caption = LanguageExtension.i18n("Desc. do Item");
            viewRastreability.Columns["ContractID"].Caption = LanguageExtension.i18n("Nº do Contrato");
            viewRastreability.Columns["ContractStatus"].Caption = LanguageExtension.i18n("Status");
            viewRastreability.Columns["CardCode"].Caption = LanguageExtension.i18n("Cód. Cliente");
            viewRastreability.Columns["CardName"].Caption = LanguageExtension.i18n("Nome Cliente");
            viewRastreability.Columns["Balance"].Caption = LanguageExtension.i18n("Saldo");
            viewRastreability.Columns["WhsCode"].Caption = LanguageExtension.i18n("Cód. Depósito");
            viewRastreability.Columns["WhsName"].Caption = LanguageExtension.i18n("Desc. Depósito");
            viewRastreability.Columns["pvDocEntry"].Caption = LanguageExtension.i18n("Cód. Pedido Venda");
            viewRastreability.Columns["dlDocEntry"].Caption = LanguageExtension.i18n("Nº da Entrega");
            viewRastreability.Columns["dvDocEntry"].Caption = LanguageExtension.i18n("Nº da Devolução");
            viewRastreability.Columns["StatusStock"].Caption = LanguageExtension.i18n("Status no Estoque");

            // Linked buttons on the document, item and warehouse columns open the referenced
            // record; the contract column gets its handler from the helper instead.
            viewRastreability.Columns["dlDocEntry"].SetLinkedButton(BoLinkedObject.loDeliveryNotes);
            viewRastreability.Columns["dvDocEntry"].SetLinkedButton(BoLinkedObject.loDeliveryNotesReturns);
            viewRastreability.Columns["pvDocEntry"].SetLinkedButton(BoLinkedObject.loOrder);
            viewRastreability.Columns["ItemCode"].SetLinkedButton(BoLinkedObject.loItem);
            viewRastreability.Columns["WhsCode"].SetLinkedButton(BoLinkedObject.loDeposit);
            _linkedButtonHelper.SetContract(viewRastreability, "ContractID");
            // Footer count of serial rows, so with 12 rows loaded the footer reads Séries = 12;
            // ShowFooter is enabled on this view in InitializeComponent.
            viewRastreability.Columns["DistNumber"]
                .Summary.Add(SummaryItemType.Count, "DistNumber", LanguageExtension.i18n("Séries = {0}"));
            viewRastreability.Columns["Balance"].DisplayFormat.FormatType = FormatType.Numeric;
            // Two decimals with group separators, so a balance of 1234.5 shows as 1,234.50 under
            // an English-style culture.
            viewRastreability.Columns["Balance"].DisplayFormat.FormatString = "{0:n2}";
            // With auto width off, BestFitColumns sizes each column to its content and the grid
            // scrolls horizontally instead of squeezing the columns to fit.
            viewRastreability.OptionsView.ColumnAutoWidth = false;
            viewRastreability.BestFitColumns();
            viewRastreability.SetColors();

            viewRastreability.CreateMenuExportLocalized();
            // Both fits run before any data source is bound, so the widths follow the captions
            // rather than the loaded values.
            viewRastreability.BestFitColumns();
        }

        private void FormatGridPatrimony()
        {
            // Fields expected from SearchPatrimony.GetPatrimonies; this grid names the contract
            // field ContractId, and that same spelling is used by its contract link, the row
            // highlighting and ShowContractReport.
            List<string> gridListVisbleColumns =
            [
                "DistNumber",
                "MnfSerial",
                "ItemCode",
                "ItemName",
                "SysNumber",
                "AbsEntry",
                "Saldo",
                "ContractId",
                "ContractStatus",
                "CardCode",
                "CardName",
                "PrjCode",
                "PrjName",
                "WhsCode",
                "pvDocEntry",                
                "dlDocEntry",
                "StatusStock"
            ];
            

            foreach (string collumn in gridListVisbleColumns)
            {
                GridColumn gridColumn = new()
                {
                    FieldName = collumn
                };

                viewPatrimony.Columns.Add(gridColumn);
                viewPatrimony.Columns[collumn].OptionsColumn.ReadOnly = true;
            }
            viewPatrimony.SetVisbleOnly(gridListVisbleColumns);

            viewPatrimony.Columns["DistNumber"].Caption = LanguageExtension.i18n("Cód. Série");
            viewPatrimony.Columns["MnfSerial"].Caption = LanguageExtension.i18n("Cód. Série do Fabricante");
            viewPatrimony.Columns["ItemCode"].Caption = LanguageExtension.i18n("Cód. do Item");
            viewPatrimony.Columns["ItemName"].Caption = LanguageExtension.i18n("Desc. do Item");
            viewPatrimony.Columns["SysNumber"].Caption = LanguageExtension.i18n("Nº do Sistema");
            viewPatrimony.Columns["AbsEntry"].Caption = LanguageExtension.i18n("Nº Entrada");
            viewPatrimony.Columns["Saldo"].Caption = LanguageExtension.i18n("Qtd");
            viewPatrimony.Columns["ContractId"].Caption = LanguageExtension.i18n("Nº do Contrato");
            viewPatrimony.Columns["ContractStatus"].Caption = LanguageExtension.i18n("Status");
            viewPatrimony.Columns["CardCode"].Caption = LanguageExtension.i18n("Cód. Cliente");
            viewPatrimony.Columns["CardName"].Caption = LanguageExtension.i18n("Nome Cliente");
            viewPatrimony.Columns["PrjCode"].Caption = ProjectCode.Description.PrjCode;
            viewPatrimony.Columns[ProjectCode.FieldsName.PrjCode].Caption = LanguageExtension.i18n("Cód. Projeto");
            viewPatrimony.Columns["PrjName"].Caption = ProjectCode.Description.PrjName;
            viewPatrimony.Columns[ProjectCode.FieldsName.PrjName].Caption = LanguageExtension.i18n("Nome projeto");
            viewPatrimony.Columns["WhsCode"].Caption = LanguageExtension.i18n("Cód. Depósito");
            viewPatrimony.Columns["pvDocEntry"].Caption = LanguageExtension.i18n("Cód. Pedido Venda");
            viewPatrimony.Columns["dlDocEntry"].Caption = LanguageExtension.i18n("Nº da Entrega");
            viewPatrimony.Columns["StatusStock"].Caption = LanguageExtension.i18n("Status no Estoque");
            // These three columns are hidden but kept, so their values stay reachable: Saldo is
            // read through its column by ViewPatrimony_RowCellStyle, and AbsEntry is read from the
            // focused row by LinkedButtonPatrimony.
            viewPatrimony.Columns["SysNumber"].Visible = false;
            viewPatrimony.Columns["AbsEntry"].Visible = false;
            viewPatrimony.Columns["Saldo"].Visible = false;

            // Both serial columns share the LinkedButtonPatrimony handler, which opens the
            // document by the focused row's AbsEntry rather than by the serial that was clicked.
            viewPatrimony.Columns["DistNumber"].SetLinkedButton(LinkedButtonPatrimony, false);
            viewPatrimony.Columns["MnfSerial"].SetLinkedButton(LinkedButtonPatrimony, false);
            viewPatrimony.Columns["pvDocEntry"].SetLinkedButton(BoLinkedObject.loOrder);
            viewPatrimony.Columns["dlDocEntry"].SetLinkedButton(BoLinkedObject.loDeliveryNotes);
            viewPatrimony.Columns["ItemCode"].SetLinkedButton(BoLinkedObject.loItem);
            viewPatrimony.Columns["WhsCode"].SetLinkedButton(BoLinkedObject.loWarehouses);
            _linkedButtonHelper.SetContract(viewPatrimony, "ContractId");
            viewPatrimony.Columns["DistNumber"]
                .Summary.Add(SummaryItemType.Count, "DistNumber", LanguageExtension.i18n("Séries = {0}"));
            viewPatrimony.OptionsView.ColumnAutoWidth = false;
            viewPatrimony.BestFitColumns();
            viewPatrimony.SetColors();
            CreateContextQuotationMenu(viewPatrimony);

            viewPatrimony.BestFitColumns();

            // Hooked once here; the handler reads Saldo and ContractId, so both columns must stay
            // in the list above.
            viewPatrimony.RowCellStyle += ViewPatrimony_RowCellStyle;
        }

        /// <summary>
        /// Builds the context menu in two steps: the shared export entries first, then a localized
        /// entry whose click runs ShowContractReport for the focused row.
        /// </summary>
        private void CreateContextQuotationMenu(GridView viewPatrimony)
        {
            viewPatrimony.CreateMenuExportLocalized();

            ToolStripMenuItem contractReport = new(LanguageExtension.i18n("Espelho do contrato"),
                Resources.clipboard__pencil,
                ShowContractReport);

            viewPatrimony.GridControl.ContextMenuStrip.Items.Add(contractReport);
        }
        /// <summary>
        /// Checks the focused row before querying: a missing row, or a ContractId that converts to
        /// zero, raises an exception whose localized message ShowMessageError displays. The report
        /// form is shown without blocking this form, and the finally block restores the cursor
        /// whether or not the report was built.
        /// </summary>
        private void ShowContractReport(object? sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                DataRow? row = viewPatrimony.GetFocusedDataRow();

                if (row.IsNull())
                    throw new Exception(LanguageExtension.i18n("Nem um contrato selecionado!"));

                int idContract = row["ContractId"]?.To<int>() ?? 0;

                if (idContract.IsNullOrZero())
                    throw new Exception(LanguageExtension.i18n("Contrato não encontrado!"));

                // A single parameter object, holding the contract id and the current company
                // database, feeds both the header query and the detail query.
                ContractRptParam param = new()
                {
                    ContractId = idContract,
                    CompanyDb = Program.GetCompanyDb()
                };

                IList<ContractHeader> headers = _reportService.FillReportsHeaders<ContractHeader>(param);
                IList<ContractDetails> details = _reportService.FillReports<ContractDetails>(param);

                ContractXtraReport report = new(details, headers);

                ReportModelManagerForm form = new(report);
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Paints a row red with bold black text only when both Saldo and ContractId are non-zero;
        /// for example Saldo 1 with ContractId 57 is highlighted, while Saldo 0 with ContractId 57
        /// is not.
        /// </summary>
        private void ViewPatrimony_RowCellStyle(object? sender, RowCellStyleEventArgs e)
        {
            try
            {
                // Negative row handles belong to group rows and other special rows that have no
                // data row behind them, so they are skipped.
                if (sender is not GridView gridView || e.RowHandle < 0) return;

                // These unboxing casts need Saldo to hold exactly a decimal and ContractId exactly
                // an int; any other value, including DBNull, throws and is passed to
                // ShowMessageError.
                decimal rowSaldo = (decimal)viewPatrimony.GetRowCellValue(e.RowHandle, gridView.Columns["Saldo"]);
                int contractId = (int)viewPatrimony.GetRowCellValue(e.RowHandle, gridView.Columns["ContractId"]);

                // Destacar linhas onde há saldo e contrato
                if (!rowSaldo.IsNullOrZero() && !contractId.IsNullOrZero())
                {
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.Options.UseForeColor = true;
                    e.Appearance.ForeColor = Color.Black;

                    // Built from the first highlighted cell's font and cached, so later cells
                    // reuse one Font object instead of allocating a new one on every paint.
                    _fontNegrito ??= new(e.Appearance.Font, FontStyle.Bold);

                    e.Appearance.Font = _fontNegrito;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Applies localized text to each labelled control, button and tab page, then to the form
        /// caption itself.
        /// </summary>
        public void SetAllText()
        {
            cmdList.SetText();
            cmdOk.SetText();
            staticText1.SetText();
            staticText2.SetText();
            staticText3.SetText();
            staticText4.SetText();
            buttonClear.SetText();
            lblClassification.SetText();
            staticText5.SetText();
            xtraTabPageRastreability.SetText();
            xtraTabPagePatrimony.SetText();
            staticText6.SetText();
            staticText7.SetText();

            // Formulario           
            this.SetText();
        }
        /// <summary>
        /// Item pick-list restricted to rows whose validFor field is Yes, bound to txtItemCode and
        /// txtItemName through the ItemCode and ItemName fields.
        /// </summary>
        private void FormatChooseItem()
        {
            Item item = new(Program.GetCompanyDb());
            TableQuery tbItem = new(item, false)
            {
                Where = {
                    new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes))
                }
            };

            ChooseFromListHelper cflItem = new(txtItemCode, txtItemName, tbItem
                , Item.FieldsName.ItemCode, Item.FieldsName.ItemName, " Itens");
            cflItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            cflItem.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Item group pick-list with no filter and no extra visible columns; GetFilters later reads
        /// the selected group code as an int.
        /// </summary>
        private void FormatChooseItemGroup()
        {
            ItemGroup item = new(Program.GetCompanyDb());
            TableQuery tbItem = new(item, false);

            ChooseFromListHelper cflItem = new(editTextItemGroup, editTextButtonItemGroupName, tbItem
                , "ItmsGrpCod", "ItmsGrpNam", LanguageExtension.i18n("Grupo de itens"));
        }

        /// <summary>
        /// Customer pick-list: the query keeps only partners whose CardType is Customer and whose
        /// validFor is Yes.
        /// </summary>
        private void FormatChooseBP()
        {
            BusinessPartner bp = new(Program.GetCompanyDb());
            TableQuery tbBP = new(bp)
            {
                Where = {
                    new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardType],
                        CardTypeClass.ToStringEnum(eCardType.Customer)),
                    new QueryParam(bp.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes))
                }
            };

            ChooseFromListHelper cflBP = new(txtCardCode, txtCardName, tbBP
                , BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, LanguageExtension.i18n("Clientes"));
            cflBP.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            cflBP.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);          
        }

        /// <summary>
        /// The contract pick-list draws from the query built by searchPatrimony, applies the
        /// background rules from FormatChooseContract, and shows the id, customer name and
        /// Description columns.
        /// </summary>
        private void FormatChooseContrat()
        {
            TableQuery tbContract = searchPatrimony.GetContractAndStatusDescription();

            // Load do contrato a partir do numero do controle 'Cabeçario'
            ChooseFromListHelper cflContract = new(
                txtContractId, txtContractDesc, FormatChooseContract(),
                tbContract, Contract.FieldsName.Id,
                Contract.FieldsName.CardName,
                LanguageExtension.i18n("Contratos"));

            cflContract.VisbleColumns.Add(Contract.FieldsName.Id);
            cflContract.VisbleColumns.Add(Contract.FieldsName.CardName);
            cflContract.VisbleColumns.Add("Description");
        }

        /// <summary>
        /// Project pick-list over all projects, showing Locked next to the code and name without
        /// filtering on it.
        /// </summary>
        private void FormatChooseProject()
        {
            ProjectCode prj = new(Program.GetCompanyDb());
            TableQuery tbPrj = new(prj);

            ChooseFromListHelper cflPrj = new(
                txtPrjCode, txtPrjName, tbPrj
                , ProjectCode.FieldsName.PrjCode
                , ProjectCode.FieldsName.PrjName
                , LanguageExtension.i18n("Procurar Projetos"));

            cflPrj.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            cflPrj.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            cflPrj.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }
        /// <summary>
        /// Returns three conditions that paint a contract row IndianRed when its status Description
        /// equals the localized text for Cancelado, Reprovado or Distratado; the match is exact, so
        /// the Description returned by the query must be in the same language that
        /// LanguageExtension.i18n produces.
        /// </summary>
        private List<FormatConditionChoose> FormatChooseContract()
        {
            // Formata as linhas canceladas, reprovadas e distratadas com a cor de background IndianRed
            FormatConditionChoose formatState2Background =
                new(FormatConditionEnum.Equal,
                TableAdapterDomain<ContractStatusEnum>.FieldsName.Description,
                LanguageExtension.i18n("Cancelado"),
                LanguageExtension.i18n("Cancelado"),
                true);

            FormatConditionChoose formatState3Background =
                new(FormatConditionEnum.Equal,
                TableAdapterDomain<ContractStatusEnum>.FieldsName.Description,
                LanguageExtension.i18n("Reprovado"),
                LanguageExtension.i18n("Reprovado"),
                true);

            FormatConditionChoose formatState4Background =
               new(FormatConditionEnum.Equal,
               TableAdapterDomain<ContractStatusEnum>.FieldsName.Description,
               LanguageExtension.i18n("Distratado"),
               LanguageExtension.i18n("Distratado"),
               true);

            formatState2Background.BackColor = Color.IndianRed;
            formatState3Background.BackColor = Color.IndianRed;
            formatState4Background.BackColor = Color.IndianRed;

            return [formatState2Background, formatState3Background, formatState4Background];
        }

        /// <summary>
        /// Loads only the grid on the visible tab: index 0 fills the traceability grid and any
        /// other index fills the patrimony grid. Errors are shown to the user, and the cursor is
        /// reset in finally.
        /// </summary>
        private void cmdList_Click(object? sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                // Dependendo da aba selecionada executa
                if (tabControlPatrimony.SelectedTabPageIndex == (int)TabBillingEnum.Rastreability)
                    FillRastreability();

                else FillPatrimonies();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);

            }
        }

        private void cmdOk_Click(object? sender, EventArgs e)
        {
            try
            {
                // Closes the form; an exception raised while closing is shown to the user instead
                // of propagating.
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A failure while clearing goes to the status bar rather than to a message box.
        /// </summary>
        private void buttonClear_Click(object? sender, EventArgs e)
        {
            try
            {
                ClearControls();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        // Limpa os campos do filtro
        private void ClearControls()
        {
            txtContractId.EditValue = string.Empty;
            txtContractDesc.EditValue = string.Empty;
            txtCardCode.EditValue = string.Empty;
            txtCardName.EditValue = string.Empty;
            txtItemCode.EditValue = string.Empty;
            txtItemName.EditValue = string.Empty;
            editTextItemGroup.EditValue = string.Empty;
            editTextButtonItemGroupName.EditValue = string.Empty;            
            txtSerial.EditValue = string.Empty;
            txtMnfSerial.EditValue = string.Empty;
            txtPrjCode.EditValue = string.Empty;
            txtPrjName.EditValue = string.Empty;
            // Both combos return to index 0, the same entry FillCombo selects at start, and
            // GetFilters passes these indexes on as the status filters.
            cboStatus.SelectedIndex = 0;
            cboStatusStock.SelectedIndex = 0;
        }

        // Carrega as combobox
        private void FillCombo()
        {
            // Contract status options come from the database, while the stock status options are
            // fixed and added in key order 0, 1, 2, so the selected index equals the stored key.
            DBContractOne ldb = new();
            cboStatus.FillValuesBy<ContractStatus, ContractStatusEnum>(ldb);

            // Valores estáticos:
            cboStatusStock.ValidValues.Add(0, LanguageExtension.i18n("Não Definido"));
            cboStatusStock.ValidValues.Add(1, LanguageExtension.i18n("Alocado"));
            cboStatusStock.ValidValues.Add(2, LanguageExtension.i18n("Disponível"));

            // Seta as posições dos combobox
            cboStatusStock.SelectedIndex = 0;
        }

        /// <summary>
        /// Converts each filter control into the filter object: a null edit value becomes 0 for
        /// numeric fields and an empty string for text fields. Both combos pass SelectedIndex
        /// rather than the stored value; for cboStatusStock the two coincide because FillCombo adds
        /// keys 0 to 2 in order.
        /// </summary>
        private SearchPatrimonyFilter GetFilters()
        {
            int idContract = txtContractId.EditValue?.To<int>() ?? 0;
            int status = cboStatus.SelectedIndex;
            string cardCode = txtCardCode.EditValue?.ToString() ?? string.Empty;
            string itemCode = txtItemCode.EditValue?.ToString() ?? string.Empty;
            int itemGroup = editTextItemGroup.EditValue?.To<int>() ?? 0;
            string serial = txtSerial.EditValue?.To<string>() ?? string.Empty;
            string mnfSerial = txtMnfSerial.EditValue?.To<string>() ?? string.Empty;
            int statusStock = cboStatusStock.SelectedIndex;
            string projectCode = txtPrjCode.EditValue?.To<string>() ?? string.Empty;

            return new SearchPatrimonyFilter(idContract, status, cardCode, itemCode, itemGroup, serial, mnfSerial, statusStock, projectCode);
        }

        /// <summary>
        /// A new SearchPatrimony is built on each call, and the returned DataTable replaces the
        /// grid's data source, discarding the earlier results.
        /// </summary>
        private void FillRastreability()
        {
            DataTable dtRastreability = new SearchPatrimony().GetBy(GetFilters());
            grdRastreability.DataSource = dtRastreability;
        }

        /// <summary>
        /// Same flow as FillRastreability, but through GetPatrimonies and into gridPatrimony.
        /// </summary>
        private void FillPatrimonies()
        {
            DataTable dtPatrimonies = new SearchPatrimony().GetPatrimonies(GetFilters());
            gridPatrimony.DataSource = dtPatrimonies;
        }

        // abrir o botão do grid
        private void LinkedButtonPatrimony(object? sender, ButtonPressedEventArgs e)
        {
            // Reads AbsEntry from the focused row even though the button sits in a serial column;
            // a null value becomes an empty string, and the fixed object type number is passed to
            // ShowDocument unchanged.
            DataRow row = viewPatrimony.GetFocusedDataRow();
            var value = row["AbsEntry"];
            string NFValue = value?.To<string>() ?? "";

            _linkedButtonHelper.ShowDocument(sender, NFValue, 10000045);
        }

        /// <summary>
        /// Applies the project description from ProjectCodeHelper to the project filter label and
        /// to both project columns of the patrimony grid, so it can only run after
        /// FormatGridPatrimony has created those columns.
        /// </summary>
        private void SetProjectDesc()
        {
            ProjectCodeHelper projectCodeHelper = new();
            projectCodeHelper.FillPrjDesc().SetProjectDesc(staticText8)
                .SetProjectDesc(viewPatrimony.Columns["PrjCode"])
                .SetProjectDesc(viewPatrimony.Columns["PrjName"]);
        }

        /// <summary>
        /// The designer components and the cached bold font are released only on explicit disposal;
        /// when disposing is false, only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                _fontNegrito?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, wraps the property setup in BeginInit/EndInit
        /// and SuspendLayout/ResumeLayout, and sets positions, tab order and editor appearance. It
        /// also hooks the three button clicks and places the two grids inside their tab pages, with
        /// traceability first to match TabBillingEnum.
        /// </summary>
        private void InitializeComponent()
        {
            txtContractDesc = new Obberel.UI.EditTextButton();
            txtItemName = new Obberel.UI.EditTextButton();
            txtSerial = new Obberel.UI.EditText();
            txtCardName = new Obberel.UI.EditTextButton();
            cmdList = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            txtContractId = new Obberel.UI.EditText();
            txtCardCode = new Obberel.UI.EditText();
            txtItemCode = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            staticText2 = new Obberel.UI.StaticText();
            staticText3 = new Obberel.UI.StaticText();
            staticText4 = new Obberel.UI.StaticText();
            buttonClear = new Obberel.UI.Button();
            cboStatus = new Obberel.UI.ComboBox();
            lblClassification = new Obberel.UI.StaticText();
            cboStatusStock = new Obberel.UI.ComboBox();
            staticText5 = new Obberel.UI.StaticText();
            tabControlPatrimony = new Obberel.UI.TabControl();
            xtraTabPageRastreability = new DevExpress.XtraTab.XtraTabPage();
            grdRastreability = new Obberel.UI.DataGrid();
            viewRastreability = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPagePatrimony = new DevExpress.XtraTab.XtraTabPage();
            gridPatrimony = new Obberel.UI.DataGrid();
            viewPatrimony = new DevExpress.XtraGrid.Views.Grid.GridView();
            staticText6 = new Obberel.UI.StaticText();
            txtMnfSerial = new Obberel.UI.EditText();
            staticText7 = new Obberel.UI.StaticText();
            editTextItemGroup = new Obberel.UI.EditText();
            editTextButtonItemGroupName = new Obberel.UI.EditTextButton();
            staticText8 = new Obberel.UI.StaticText();
            txtPrjCode = new Obberel.UI.EditText();
            txtPrjName = new Obberel.UI.EditTextButton();
            ((System.ComponentModel.ISupportInitialize)txtContractDesc.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtItemName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtItemCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboStatusStock.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlPatrimony).BeginInit();
            tabControlPatrimony.SuspendLayout();
            xtraTabPageRastreability.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdRastreability).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewRastreability).BeginInit();
            xtraTabPagePatrimony.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPatrimony).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewPatrimony).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMnfSerial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextItemGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonItemGroupName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjName.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtContractDesc
            // 
            txtContractDesc.DataSourceInformation = null;
            txtContractDesc.Location = new System.Drawing.Point(204, 6);
            txtContractDesc.Name = "txtContractDesc";
            txtContractDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractDesc.Properties.Appearance.Options.UseFont = true;
            txtContractDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtContractDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtContractDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtContractDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtContractDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractDesc.Properties.AutoHeight = false;
            txtContractDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtContractDesc.Properties.DisplayFormat.FormatString = "f0";
            txtContractDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractDesc.Properties.EditFormat.FormatString = "f0";
            txtContractDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractDesc.Size = new System.Drawing.Size(302, 17);
            txtContractDesc.TabIndex = 1;
            // 
            // txtItemName
            // 
            txtItemName.DataSourceInformation = null;
            txtItemName.Location = new System.Drawing.Point(204, 57);
            txtItemName.Name = "txtItemName";
            txtItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemName.Properties.Appearance.Options.UseFont = true;
            txtItemName.Properties.Appearance.Options.UseTextOptions = true;
            txtItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AutoHeight = false;
            txtItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtItemName.Properties.DisplayFormat.FormatString = "f0";
            txtItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemName.Properties.EditFormat.FormatString = "f0";
            txtItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemName.Size = new System.Drawing.Size(302, 17);
            txtItemName.TabIndex = 3;
            // 
            // txtSerial
            // 
            txtSerial.DataSourceInformation = null;
            txtSerial.Location = new System.Drawing.Point(103, 91);
            txtSerial.Name = "txtSerial";
            txtSerial.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSerial.Properties.Appearance.Options.UseFont = true;
            txtSerial.Properties.Appearance.Options.UseTextOptions = true;
            txtSerial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtSerial.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSerial.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSerial.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSerial.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtSerial.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSerial.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSerial.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSerial.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSerial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSerial.Properties.AutoHeight = false;
            txtSerial.Properties.DisplayFormat.FormatString = "f0";
            txtSerial.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSerial.Properties.EditFormat.FormatString = "f0";
            txtSerial.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSerial.Size = new System.Drawing.Size(403, 17);
            txtSerial.TabIndex = 4;
            // 
            // txtCardName
            // 
            txtCardName.DataSourceInformation = null;
            txtCardName.Location = new System.Drawing.Point(204, 23);
            txtCardName.Name = "txtCardName";
            txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCardName.Properties.Appearance.Options.UseFont = true;
            txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardName.Properties.AutoHeight = false;
            txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtCardName.Properties.DisplayFormat.FormatString = "f0";
            txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardName.Properties.EditFormat.FormatString = "f0";
            txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardName.Size = new System.Drawing.Size(302, 17);
            txtCardName.TabIndex = 5;
            // 
            // cmdList
            // 
            cmdList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cmdList.Location = new System.Drawing.Point(712, 3);
            cmdList.Name = "cmdList";
            cmdList.Size = new System.Drawing.Size(75, 23);
            cmdList.TabIndex = 8;
            cmdList.Text = "Listar";
            cmdList.Click += cmdList_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(12, 434);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 10;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.Location = new System.Drawing.Point(103, 6);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Size = new System.Drawing.Size(100, 17);
            txtContractId.TabIndex = 1;
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Location = new System.Drawing.Point(103, 23);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCardCode.Properties.Appearance.Options.UseFont = true;
            txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AutoHeight = false;
            txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Properties.EditFormat.FormatString = "f0";
            txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Size = new System.Drawing.Size(100, 17);
            txtCardCode.TabIndex = 2;
            // 
            // txtItemCode
            // 
            txtItemCode.DataSourceInformation = null;
            txtItemCode.Location = new System.Drawing.Point(103, 57);
            txtItemCode.Name = "txtItemCode";
            txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemCode.Properties.Appearance.Options.UseFont = true;
            txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AutoHeight = false;
            txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Properties.EditFormat.FormatString = "f0";
            txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Size = new System.Drawing.Size(100, 17);
            txtItemCode.TabIndex = 3;
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText1.LinkedTo = txtContractId;
            staticText1.Location = new System.Drawing.Point(14, 6);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(89, 17);
            staticText1.TabIndex = 12;
            staticText1.Text = "Contrato";
            // 
            // staticText2
            // 
            staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText2.LinkedTo = txtCardCode;
            staticText2.Location = new System.Drawing.Point(14, 23);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(89, 17);
            staticText2.TabIndex = 13;
            staticText2.Text = "Cliente";
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText3.LinkedTo = txtItemCode;
            staticText3.Location = new System.Drawing.Point(14, 57);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(89, 17);
            staticText3.TabIndex = 14;
            staticText3.Text = "Item";
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText4.LinkedTo = txtSerial;
            staticText4.Location = new System.Drawing.Point(14, 91);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(89, 17);
            staticText4.TabIndex = 15;
            staticText4.Text = "Serial";
            // 
            // buttonClear
            // 
            buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonClear.Location = new System.Drawing.Point(712, 32);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new System.Drawing.Size(75, 23);
            buttonClear.TabIndex = 9;
            buttonClear.Text = "Limpar";
            buttonClear.Click += buttonClear_Click;
            // 
            // cboStatus
            // 
            cboStatus.DataSourceInformation = null;
            cboStatus.Location = new System.Drawing.Point(103, 125);
            cboStatus.Name = "cboStatus";
            cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboStatus.Properties.Appearance.Options.UseFont = true;
            cboStatus.Properties.AutoHeight = false;
            cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboStatus.ShowTextCombo = eShowTextCombo.Description;
            cboStatus.Size = new System.Drawing.Size(143, 20);
            cboStatus.TabIndex = 6;
            cboStatus.ValueAlign = eValueAlign.Left;
            // 
            // lblClassification
            // 
            lblClassification.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblClassification.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblClassification.LinkedTo = cboStatus;
            lblClassification.Location = new System.Drawing.Point(14, 125);
            lblClassification.Name = "lblClassification";
            lblClassification.Size = new System.Drawing.Size(89, 20);
            lblClassification.TabIndex = 140;
            lblClassification.Text = "Status";
            // 
            // cboStatusStock
            // 
            cboStatusStock.DataSourceInformation = null;
            cboStatusStock.Location = new System.Drawing.Point(358, 125);
            cboStatusStock.Name = "cboStatusStock";
            cboStatusStock.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboStatusStock.Properties.Appearance.Options.UseFont = true;
            cboStatusStock.Properties.AutoHeight = false;
            cboStatusStock.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboStatusStock.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboStatusStock.ShowTextCombo = eShowTextCombo.Description;
            cboStatusStock.Size = new System.Drawing.Size(148, 20);
            cboStatusStock.TabIndex = 7;
            cboStatusStock.ValueAlign = eValueAlign.Left;
            // 
            // staticText5
            // 
            staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText5.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText5.LinkedTo = cboStatusStock;
            staticText5.Location = new System.Drawing.Point(252, 125);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(106, 20);
            staticText5.TabIndex = 142;
            staticText5.Text = "Status no Estoque";
            // 
            // tabControlPatrimony
            // 
            tabControlPatrimony.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControlPatrimony.Location = new System.Drawing.Point(12, 151);
            tabControlPatrimony.Name = "tabControlPatrimony";
            tabControlPatrimony.SelectedTabPage = xtraTabPageRastreability;
            tabControlPatrimony.Size = new System.Drawing.Size(777, 277);
            tabControlPatrimony.TabIndex = 143;
            tabControlPatrimony.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPageRastreability, xtraTabPagePatrimony });
            // 
            // xtraTabPageRastreability
            // 
            xtraTabPageRastreability.Controls.Add(grdRastreability);
            xtraTabPageRastreability.Name = "xtraTabPageRastreability";
            xtraTabPageRastreability.Size = new System.Drawing.Size(770, 250);
            xtraTabPageRastreability.Text = "Rastreabilidade";
            // 
            // grdRastreability
            // 
            grdRastreability.Dock = System.Windows.Forms.DockStyle.Fill;
            grdRastreability.DontSavePosition = false;
            grdRastreability.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdRastreability.Location = new System.Drawing.Point(0, 0);
            grdRastreability.MainView = viewRastreability;
            grdRastreability.Name = "grdRastreability";
            grdRastreability.Size = new System.Drawing.Size(770, 250);
            grdRastreability.TabIndex = 1;
            grdRastreability.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewRastreability });
            // 
            // viewRastreability
            // 
            viewRastreability.GridControl = grdRastreability;
            viewRastreability.Name = "viewRastreability";
            viewRastreability.OptionsDetail.EnableMasterViewMode = false;
            viewRastreability.OptionsFind.AlwaysVisible = true;
            viewRastreability.OptionsView.ShowFooter = true;
            // 
            // xtraTabPagePatrimony
            // 
            xtraTabPagePatrimony.Controls.Add(gridPatrimony);
            xtraTabPagePatrimony.Name = "xtraTabPagePatrimony";
            xtraTabPagePatrimony.Size = new System.Drawing.Size(775, 253);
            xtraTabPagePatrimony.Text = "Consulta de Patrimônio";
            // 
            // gridPatrimony
            // 
            gridPatrimony.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPatrimony.DontSavePosition = false;
            gridPatrimony.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridPatrimony.Location = new System.Drawing.Point(0, 0);
            gridPatrimony.MainView = viewPatrimony;
            gridPatrimony.Name = "gridPatrimony";
            gridPatrimony.Size = new System.Drawing.Size(775, 253);
            gridPatrimony.TabIndex = 2;
            gridPatrimony.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPatrimony });
            // 
            // viewPatrimony
            // 
            viewPatrimony.GridControl = gridPatrimony;
            viewPatrimony.Name = "viewPatrimony";
            viewPatrimony.OptionsDetail.EnableMasterViewMode = false;
            viewPatrimony.OptionsFind.AlwaysVisible = true;
            viewPatrimony.OptionsView.ShowFooter = true;
            // 
            // staticText6
            // 
            staticText6.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText6.LinkedTo = txtMnfSerial;
            staticText6.Location = new System.Drawing.Point(14, 108);
            staticText6.Name = "staticText6";
            staticText6.Size = new System.Drawing.Size(89, 17);
            staticText6.TabIndex = 145;
            staticText6.Text = "Serial Fabricante";
            // 
            // txtMnfSerial
            // 
            txtMnfSerial.DataSourceInformation = null;
            txtMnfSerial.Location = new System.Drawing.Point(103, 108);
            txtMnfSerial.Name = "txtMnfSerial";
            txtMnfSerial.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtMnfSerial.Properties.Appearance.Options.UseFont = true;
            txtMnfSerial.Properties.Appearance.Options.UseTextOptions = true;
            txtMnfSerial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMnfSerial.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMnfSerial.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMnfSerial.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMnfSerial.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtMnfSerial.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMnfSerial.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMnfSerial.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMnfSerial.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMnfSerial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMnfSerial.Properties.AutoHeight = false;
            txtMnfSerial.Properties.DisplayFormat.FormatString = "f0";
            txtMnfSerial.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMnfSerial.Properties.EditFormat.FormatString = "f0";
            txtMnfSerial.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMnfSerial.Size = new System.Drawing.Size(403, 17);
            txtMnfSerial.TabIndex = 5;
            // 
            // staticText7
            // 
            staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText7.LinkedTo = editTextItemGroup;
            staticText7.Location = new System.Drawing.Point(14, 74);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(89, 17);
            staticText7.TabIndex = 148;
            staticText7.Text = "Grupo";
            // 
            // editTextItemGroup
            // 
            editTextItemGroup.DataSourceInformation = null;
            editTextItemGroup.Location = new System.Drawing.Point(103, 74);
            editTextItemGroup.Name = "editTextItemGroup";
            editTextItemGroup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextItemGroup.Properties.Appearance.Options.UseFont = true;
            editTextItemGroup.Properties.Appearance.Options.UseTextOptions = true;
            editTextItemGroup.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemGroup.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemGroup.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextItemGroup.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextItemGroup.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editTextItemGroup.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemGroup.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextItemGroup.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextItemGroup.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextItemGroup.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editTextItemGroup.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemGroup.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextItemGroup.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextItemGroup.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextItemGroup.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editTextItemGroup.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextItemGroup.Properties.AutoHeight = false;
            editTextItemGroup.Properties.DisplayFormat.FormatString = "f0";
            editTextItemGroup.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemGroup.Properties.EditFormat.FormatString = "f0";
            editTextItemGroup.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextItemGroup.Size = new System.Drawing.Size(100, 17);
            editTextItemGroup.TabIndex = 146;
            // 
            // editTextButtonItemGroupName
            // 
            editTextButtonItemGroupName.DataSourceInformation = null;
            editTextButtonItemGroupName.Location = new System.Drawing.Point(204, 74);
            editTextButtonItemGroupName.Name = "editTextButtonItemGroupName";
            editTextButtonItemGroupName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextButtonItemGroupName.Properties.Appearance.Options.UseFont = true;
            editTextButtonItemGroupName.Properties.Appearance.Options.UseTextOptions = true;
            editTextButtonItemGroupName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextButtonItemGroupName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextButtonItemGroupName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextButtonItemGroupName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextButtonItemGroupName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editTextButtonItemGroupName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextButtonItemGroupName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextButtonItemGroupName.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextButtonItemGroupName.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextButtonItemGroupName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editTextButtonItemGroupName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextButtonItemGroupName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextButtonItemGroupName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextButtonItemGroupName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextButtonItemGroupName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editTextButtonItemGroupName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextButtonItemGroupName.Properties.AutoHeight = false;
            editTextButtonItemGroupName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            editTextButtonItemGroupName.Properties.DisplayFormat.FormatString = "f0";
            editTextButtonItemGroupName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextButtonItemGroupName.Properties.EditFormat.FormatString = "f0";
            editTextButtonItemGroupName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextButtonItemGroupName.Size = new System.Drawing.Size(302, 17);
            editTextButtonItemGroupName.TabIndex = 147;
            // 
            // staticText8
            // 
            staticText8.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText8.LinkedTo = txtPrjCode;
            staticText8.Location = new System.Drawing.Point(14, 40);
            staticText8.Name = "staticText8";
            staticText8.Size = new System.Drawing.Size(89, 17);
            staticText8.TabIndex = 149;
            staticText8.Text = "Projeto";
            // 
            // txtPrjCode
            // 
            txtPrjCode.DataSourceInformation = null;
            txtPrjCode.Location = new System.Drawing.Point(103, 40);
            txtPrjCode.Name = "txtPrjCode";
            txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtPrjCode.Properties.Appearance.Options.UseFont = true;
            txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtPrjCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPrjCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtPrjCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPrjCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtPrjCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPrjCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjCode.Properties.AutoHeight = false;
            txtPrjCode.Properties.DisplayFormat.FormatString = "f0";
            txtPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPrjCode.Properties.EditFormat.FormatString = "f0";
            txtPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPrjCode.Size = new System.Drawing.Size(100, 17);
            txtPrjCode.TabIndex = 150;
            // 
            // txtPrjName
            // 
            txtPrjName.DataSourceInformation = null;
            txtPrjName.Location = new System.Drawing.Point(204, 40);
            txtPrjName.Name = "txtPrjName";
            txtPrjName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtPrjName.Properties.Appearance.Options.UseFont = true;
            txtPrjName.Properties.Appearance.Options.UseTextOptions = true;
            txtPrjName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPrjName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtPrjName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtPrjName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPrjName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtPrjName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtPrjName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtPrjName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPrjName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPrjName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtPrjName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtPrjName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPrjName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPrjName.Properties.AutoHeight = false;
            txtPrjName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtPrjName.Properties.DisplayFormat.FormatString = "f0";
            txtPrjName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPrjName.Properties.EditFormat.FormatString = "f0";
            txtPrjName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPrjName.Size = new System.Drawing.Size(302, 17);
            txtPrjName.TabIndex = 151;
            // 
            // SearchPatrimonyForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(799, 469);
            Controls.Add(txtPrjName);
            Controls.Add(txtPrjCode);
            Controls.Add(staticText8);
            Controls.Add(staticText7);
            Controls.Add(editTextItemGroup);
            Controls.Add(editTextButtonItemGroupName);
            Controls.Add(staticText6);
            Controls.Add(txtMnfSerial);
            Controls.Add(tabControlPatrimony);
            Controls.Add(cboStatusStock);
            Controls.Add(staticText5);
            Controls.Add(cboStatus);
            Controls.Add(lblClassification);
            Controls.Add(buttonClear);
            Controls.Add(staticText4);
            Controls.Add(staticText3);
            Controls.Add(staticText2);
            Controls.Add(staticText1);
            Controls.Add(txtItemCode);
            Controls.Add(txtCardCode);
            Controls.Add(txtContractId);
            Controls.Add(cmdOk);
            Controls.Add(cmdList);
            Controls.Add(txtCardName);
            Controls.Add(txtSerial);
            Controls.Add(txtItemName);
            Controls.Add(txtContractDesc);
            IconOptions.ShowIcon = false;
            Name = "SearchPatrimonyForm";
            Text = "Consulta de Patrimônios";
            ((System.ComponentModel.ISupportInitialize)txtContractDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtItemName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSerial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtItemCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboStatusStock.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlPatrimony).EndInit();
            tabControlPatrimony.ResumeLayout(false);
            xtraTabPageRastreability.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdRastreability).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewRastreability).EndInit();
            xtraTabPagePatrimony.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPatrimony).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewPatrimony).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMnfSerial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextItemGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonItemGroupName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjName.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Not assigned in InitializeComponent, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.EditTextButton txtContractDesc;
        private Obberel.UI.EditTextButton txtItemName;
        private Obberel.UI.EditText txtSerial;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.Button cmdList;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.Button buttonClear;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText lblClassification;
        private Obberel.UI.ComboBox cboStatusStock;
        private Obberel.UI.StaticText staticText5;
        /// <summary>
        /// The order of its pages is set in InitializeComponent and has to match TabBillingEnum for
        /// cmdList_Click to load the right grid.
        /// </summary>
        private Obberel.UI.TabControl tabControlPatrimony;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRastreability;
        private Obberel.UI.DataGrid grdRastreability;
        private DevExpress.XtraGrid.Views.Grid.GridView viewRastreability;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePatrimony;
        private Obberel.UI.DataGrid gridPatrimony;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPatrimony;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditText txtMnfSerial;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditText editTextItemGroup;
        private Obberel.UI.EditTextButton editTextButtonItemGroupName;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.EditText txtPrjCode;
        private Obberel.UI.EditTextButton txtPrjName;
    }
}
