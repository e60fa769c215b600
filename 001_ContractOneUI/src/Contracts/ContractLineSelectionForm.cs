/*
 * Shows the lines of a contract in a read-only grid, either so the user can pick one or to display
 * a single known line. The first constructor opens selection mode: the user picks a contract
 * through the choose-from-list editors, lists its lines, and confirms with OK or a double-click.
 * The second opens view mode: it loads one line by id, fills the contract editors from it and
 * disables the filter controls. Both confirm paths go through SetContractLineIfNecessary, which
 * only in selection mode checks and stores ContractLineId before closing with DialogResult.OK, so
 * the caller reads ContractLineId after the dialog returns.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using Obberel.UI;

namespace ContractOne.UI.Contracts
{
    using ContractOne.Common.Verifications;
    using ContractOne.DI.Contracts.Queries;
    using ContractOne.DI.Factory;
    using ContractOne.UI.ExtentionsUI;
    using ContractOne.UI.Extensions;
    using ContractOne.UI.Helpers;
    using Obberel.DI;
    using Obberel.Framework;
    using Obberel.UI.Helpers;
    using Obberel.UI.Helpers.Extentions;
    using System;
    using System.Collections.Generic;

    public partial class ContractLineSelectionForm : Form, IFormLanguage
    {
        #region Fields
        private LinkedButtonHelper _lnkButtonHelper;
        private CenterConstHelper _centerConstHelper;
        /// <summary>
        /// Only the view-mode constructor assigns this; the selection constructor leaves it at the
        /// enum's default value, and SetContractLineIfNecessary branches on it.
        /// </summary>
        private BoFormMode _formMode;
        #endregion

        #region Properties
        /// <summary>
        /// The result for the caller; stays 0 in view mode, or when OK is pressed with no row
        /// selected.
        /// </summary>
        public int ContractLineId { get; private set; }

        /// <summary>
        /// The contract the new line will belong to, passed to the duplicate-reference check in
        /// SetContractLine; set only by the selection constructor.
        /// </summary>
        private int SourceContractId { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// SetAllText runs before cmdOk.Text is assigned, so the "Selecionar" caption replaces
        /// whatever localized text SetAllText gave the OK button.
        /// </summary>
        public ContractLineSelectionForm(Contract contract, CenterConstHelper centerConstHelper)
        {
            InitializeComponent();
            SetAllText();

            _lnkButtonHelper = new LinkedButtonHelper();
            _centerConstHelper = centerConstHelper;

            SourceContractId = contract.Id;

            cmdOk.Text = "Selecionar".i18n();

            FormatGridLines();
            FormatContract();
            SignEvents();
        }

        /// <summary>
        /// View mode builds its own CenterConstHelper, which FormatGridLines needs for the
        /// dimension columns; the controls are disabled before FillGridByLine writes the contract
        /// id and name into them.
        /// </summary>
        public ContractLineSelectionForm(int contractLineId)
        {
            InitializeComponent();

            _lnkButtonHelper = new LinkedButtonHelper();
            _centerConstHelper = new CenterConstHelper(new DI.Sbo.DimensionService());
            _formMode = BoFormMode.fm_VIEW_MODE;

            DisableControls();
            FormatGridLines();
            FormatContract();
            FillGridByLine(contractLineId);
            SignEvents();
        }
        #endregion

        #region Methods
        private void SignEvents()
        {
            _lnkButtonHelper.SetContract(lnkContract, editTextContractId);
        }

        /// <summary>
        /// Limits the contract chooser to customer contracts with active status; the chosen Id goes
        /// into editTextContractId and its CardName into editTextButtonContractCardName.
        /// </summary>
        private void FormatContract()
        {
            Contract objContract = DBContractOne.CreateObject<Contract>();
            TableQuery tableQuery = new TableQuery(objContract, false);
            tableQuery.Where.Add(new QueryParam(objContract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            tableQuery.Where.Add(new QueryParam(objContract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            ChooseFromListHelper configChooseFromContract = new ChooseFromListHelper(editTextContractId, editTextButtonContractCardName, tableQuery, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
        }

        /// <summary>
        /// The columns come from the ContractLine field collection, with lookup extensions and the
        /// five dimension codes for coded columns. The dimension labels and visibility are adjusted
        /// after formatting, because FormatGrid has just created those columns. BestFitColumns runs
        /// last so it measures the final columns.
        /// </summary>
        private void FormatGridLines()
        {
            string companyDb = Program.GetCompanyDb();
            TableAdapterFieldCollection TableAdaptFieldValueMask = DBContractOne.CreateObject<ContractLine>().Collumns;
            GridViewExtensionsHelper gridHelper = new GridViewExtensionsHelper(companyDb);

            var UnitMeasureRepositoryGrid = gridHelper.UnitMeasureExtension();
            var LineSourceIdExtensionGrid = gridHelper.LineSourceExtension();
            var MeasurementByGrid = gridHelper.MeasurementByExtension();
            var UsageEntensionGrid = gridHelper.UsageExtension();
            var BillingTypeGrid = gridHelper.BillingTypeExtension();
            var RecurrenceTypeGrid = gridHelper.RecurrenceTypeExtension();
            var ProjectCodeGrid = gridHelper.ProjectCodeExtension();
            var FinancialIndexExtension = gridHelper.FinancialIndexExtension();
            var disagreedStatusIdExtension = gridHelper.DisagreedStatusIdExtension();
            var processTypeExtension = gridHelper.ProcessTypeExtension();

            viewLines.FormatGrid(TableAdaptFieldValueMask,
                                 UnitMeasureRepositoryGrid,
                                 LineSourceIdExtensionGrid,
                                 MeasurementByGrid,
                                 UsageEntensionGrid,
                                 BillingTypeGrid,
                                 RecurrenceTypeGrid,
                                 ProjectCodeGrid,
                                 FinancialIndexExtension,
                                 _centerConstHelper.ocrCode,
                                 _centerConstHelper.ocrCode2,
                                 _centerConstHelper.ocrCode3,
                                 _centerConstHelper.ocrCode4,
                                 _centerConstHelper.ocrCode5,
                                 disagreedStatusIdExtension,
                                 processTypeExtension);
            _centerConstHelper.ChageLabelsDimensionsCode(viewLines);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewLines);
            viewLines.SetAllEditable(false);
            SetLinkedButton();
            GridViewFormatHelper.SetReadOnlyColumns(this.viewLines, GetFieldsReadOnly(), true);

            this.viewLines.CreateMenuExportLocalized();
            viewLines.BestFitColumns();
        }

        private void SetLinkedButton()
        {
            LinkedButtonHelper linkedButton = new LinkedButtonHelper();
            // Makes the ContractId column open the contract and the ItemCode column open the item
            // record.
            linkedButton.SetContract(viewLines, ContractLineAbstract.FieldsName.ContractId);
            viewLines.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Item);
        }

        /// <summary>
        /// These two columns carry linked buttons and are passed to SetReadOnlyColumns with true.
        /// </summary>
        private List<string> GetFieldsReadOnly()
        {
            return new List<string>()
            {
                ContractLineAbstract.FieldsName.ContractId,
                ContractLineAbstract.FieldsName.ItemCode
            };
        }

        private void DisableControls()
        {
            editTextContractId.Enabled = editTextButtonContractCardName.Enabled = buttonCleanFilters.Enabled = buttonList.Enabled = false;
        }

        /// <summary>
        /// Binds a one-element list so the grid shows only the requested line; the contract editors
        /// are filled from that line's ContractId.
        /// </summary>
        private void FillGridByLine(int contractLine)
        {
            List<ContractLine> contractLines = new List<ContractLine>();
            var line = new ContractQuery().GetContractLineById(contractLine);
            contractLines.Add(line);
            FillContractControls(line.ContractId);

            gridLines.DataSource = contractLines;
        }

        private void FillContractControls(int contractId)
        {
            var contract = new ContractQuery().GetContractById(contractId);
            editTextContractId.EditValue = contractId;
            editTextButtonContractCardName.EditValue = contract.CardName;
        }

        private void FillGridLines()
        {
            // An empty or null Text gives 0, and "15" gives 15; the lines of that contract are
            // then fetched.
            int contractId = editTextContractId.Text?.To<int>() ?? 0;
            var contractLines = new ContractQuery().GetContractLinesByContractId(contractId);

            // With no lines, only a warning is shown and the grid keeps its previous data source.
            if (contractLines.IsEmpty())
            {
                SetTextOnStatusBar("Nenhum registro encontrado.".i18n(), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
            }
            else
            {
                gridLines.DataSource = contractLines;
            }
        }

        /// <summary>
        /// Clears only the two contract editors; rows already listed stay in the grid.
        /// </summary>
        private void CleanFilters()
        {
            editTextContractId.EditValue = string.Empty;
            editTextButtonContractCardName.EditValue = string.Empty;
        }

        private void SetContractLine()
        {
            var line = viewLines.GetSelected<ContractLine>();

            // With no selected row, ContractLineId stays as it was, yet the caller still closes
            // the dialog with OK.
            if (line.IsNull()) return;

            var parentLineId = line.Id;

            // Throwing here stops before ContractLineId is set and before the dialog closes; the
            // click handler shows the message and the user can pick another row.
            if (new ContractQuery().ExistAnyContractLineByRefId(parentLineId, SourceContractId)) throw new Exception("O item selecionado já está vinculado a uma linha de contrato ou aditivo.".i18n());

            ContractLineId = parentLineId;
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(groupBox1);
            LanguageExtensionUI.SetText(staticText15);
            LanguageExtensionUI.SetText(buttonList);
            LanguageExtensionUI.SetText(buttonCleanFilters);
            LanguageExtensionUI.SetText(cmdOk);
            LanguageExtensionUI.SetText(btnCancel);
        }
        #endregion

        #region Events
        /// <summary>
        /// In view mode the dialog closes with OK without reading the selection, because there is
        /// nothing to choose.
        /// </summary>
        private void SetContractLineIfNecessary()
        {
            if (_formMode != BoFormMode.fm_VIEW_MODE)
                SetContractLine();

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void buttonList_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the default cursor even when the query fails.
                this.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

                FillGridLines();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                this.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Double-clicking a row confirms it just like OK, including the duplicate check.
        /// </summary>
        private void viewLines_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                SetContractLineIfNecessary();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                SetContractLineIfNecessary();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion
    }
}
