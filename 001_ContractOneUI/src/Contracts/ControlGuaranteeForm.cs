/*
 * Lists withholding-tax guarantee rows for one contract, and optionally one measurement, in a grid
 * where the user ticks rows while a rounded total of the ticked amounts is kept. The OK button
 * turns the ticked rows into a ContractGuaranteePayment with one line per row and opens it in a
 * GuaranteePaymentForm in add mode. The DataTable bound to grdGuaranteeList is the shared state.
 * cmdList_Click replaces it and appends a boolean "sel" column, and selectAll, GetSumGuarantee,
 * ValidateSelectedRows and cmdOk_Click read "sel" from it, treating DBNull the same as false. The
 * constructor must build the controls before it formats, localizes or fills them.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using ContractOne.DI.Sbo;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Measurements;
using Obberel.DI.B1.BusinessPartners;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Contracts
{
    public class ControlGuaranteeForm : Form, IFormLanguage
    {
        private IClassificationRepository _classificationRepository;
        private IClassificationUserRepository _classificationUserRepository;
        private IClassificationService _classificationService;
        /// <summary>
        /// Resolved in the constructor; in this class it is used only there, to check the
        /// contract's classification user.
        /// </summary>
        private IContractGuaranteePaymentService _guaranteePaymentService;

        #region GUI

        private EditText txtContractId;
        private StaticText staticText1;
        private EditText txtMeasureId;
        private StaticText staticText2;
        private Button cmdList;
        private CheckBox chkAllGuarantees;
        private Button cmdCancel;
        private Button cmdOk;
        private StaticText lblDocTotal;
        private EditText txtDocTotal;
        private EditTextButton txtMeasureName;
        private DataGrid grdGuaranteeList;
        private DevExpress.XtraGrid.Views.Grid.GridView viewGuaranteeList;
        private EditTextButton txtContractName;

        #endregion GUI

        /// <summary>
        /// Runs the permission check and the classification-user check before any control is built.
        /// InitializeComponent must come before SetAllText, SetChooses and FormatControls, because
        /// they all use the controls it creates.
        /// </summary>
        public ControlGuaranteeForm(Contract contract)
        {
            Permission.HasPermission(Security.ContractGuaranteePaymentAdd, PermissionType.ptFullPermission, true);
            _guaranteePaymentService = AppContractOneKernel.Resolve<IContractGuaranteePaymentService>(this);
            _guaranteePaymentService.ValidClassificationUser(contract.Id);
            InitializeComponent();
            SetAllText();
            SetChooses();
            FormatControls();
            txtContractId.Text = contract.Id.ToString();
            txtContractName.Text = contract.CardName;
        }

        #region FORMAT CONTROLs

        /// <summary>
        /// Columns are added by field name, so they bind to the same-named columns of the DataTable
        /// that cmdList_Click sets as DataSource later. "sel" is the tick column whose values every
        /// selection method reads.
        /// </summary>
        private void FormatControls()
        {
            viewGuaranteeList.SetSelectColumn("sel", "sel");
            viewGuaranteeList.Columns.AddVisible(Measurement.FieldsName.Id, Measurement.FieldsDescription.Id);
            viewGuaranteeList.Columns.AddVisible(DocumentWithholdingTax.FieldsName.AbsEntry, DocumentWithholdingTax.FieldsDescription.AbsEntry);
            viewGuaranteeList.Columns.AddVisible(DocumentWithholdingTax.FieldsName.WTAmnt, "Valor".i18n());
            viewGuaranteeList.Columns.AddVisible(MeasurementLine.FieldsName.MeasurementId, MeasurementLine.FieldsDescription.MeasurementId);
            viewGuaranteeList.Columns.AddVisible(Measurement.FieldsName.CardCode, Measurement.FieldsDescription.CardCode);
            viewGuaranteeList.Columns.AddVisible(Measurement.FieldsName.CardName, Measurement.FieldsDescription.CardName);
            viewGuaranteeList.Columns.AddVisible("Account", "Conta Contábil".i18n());
            viewGuaranteeList.Columns[DocumentWithholdingTax.FieldsName.AbsEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_PurchaseInvoice);
            viewGuaranteeList.Columns[BusinessPartner.FieldsName.CardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);

            viewGuaranteeList.SetColors();

            viewGuaranteeList.CellValueChanging += viewGuaranteeList_CellValueChanging;

            // Locks every column first, then re-enables only the ones that need an editor, so any
            // column added above stays read-only by default.
            foreach (GridColumn column in viewGuaranteeList.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }
            viewGuaranteeList.Columns["sel"].OptionsColumn.AllowEdit = true;

            // AbsEntry and CardCode get an active editor so their linked buttons can be clicked,
            // while ReadOnly stops the cell value from being changed.
            viewGuaranteeList.Columns["AbsEntry"].OptionsColumn.AllowEdit = true;
            viewGuaranteeList.Columns["AbsEntry"].OptionsColumn.ReadOnly = true;
            viewGuaranteeList.Columns["CardCode"].OptionsColumn.AllowEdit = true;
            viewGuaranteeList.Columns["CardCode"].OptionsColumn.ReadOnly = true;

            // The condition is Equal against 0 with applyToRow true, so a whole row whose
            // measurement Id is 0 turns salmon. cmdOk_Click sends those same rows as DocUnrelated
            // lines.
            DevExpress.XtraGrid.StyleFormatCondition formatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                    viewGuaranteeList.Columns[Measurement.FieldsName.Id], null, 0, 0, true);
            formatCondition.Appearance.BackColor = System.Drawing.Color.Salmon;
            viewGuaranteeList.FormatConditions.Add(formatCondition);

            viewGuaranteeList.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Fires while a cell is still being edited, before the grid commits the value. Writing
        /// e.Value into the focused cell and refreshing the row makes the new tick visible to
        /// GetSumGuarantee at once, instead of only after the editor closes.
        /// </summary>
        private void viewGuaranteeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Name != "sel") return;

                viewGuaranteeList.SetFocusedValue(e.Value);
                viewGuaranteeList.RefreshRow(e.RowHandle);
                GetSumGuarantee();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        #endregion
        #region EVENTS

        /// <summary>
        /// The contract picker shows five columns. The measurement picker's query is rebuilt in
        /// chooseMeasure_BeforeTryGetRecord before each lookup, so it only offers measurements of
        /// the contract currently entered.
        /// </summary>
        private void SetChooses()
        {
            Obberel.UI.Helpers.ChooseFromListHelper chooseContract = new Obberel.UI.Helpers.ChooseFromListHelper(txtContractId, txtContractName, new Obberel.DI.TableQuery(DBContractOne.CreateObject<Contract>(), false),
                Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
            chooseContract.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseContract.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseContract.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseContract.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseContract.VisbleColumns.Add(Contract.FieldsName.DocTotal);

            var chooseMeasure = new Obberel.UI.Helpers.ChooseFromListHelper(txtMeasureId, txtMeasureName, new Obberel.DI.TableQuery(DBContractOne.CreateObject<Measurement>(), false),
                Measurement.FieldsName.Id, Measurement.FieldsName.CardName, "Medições".i18n());
            chooseMeasure.BeforeTryGetRecord += chooseMeasure_BeforeTryGetRecord;
            chooseContract.BeforeTryGetRecord += chooseContract_BeforeTryGetRecord;
        }

        private void chooseContract_BeforeTryGetRecord(object? sender, Obberel.UI.Helpers.ChooseFromListEventArgs e)
        {
            try
            {
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Writes the flag straight into the DataTable rows and recomputes the total once at the
        /// end, not once per row. It does nothing when no list has been loaded.
        /// </summary>
        private void selectAll(bool select)
        {
            if(grdGuaranteeList.DataSource is not DataTable dataTable) return;

            foreach (DataRow row in dataTable.Rows)
            {
                row["sel"] = select;
            }

            GetSumGuarantee();
        }

        /// <summary>
        /// Clears the total first, so the box is left blank when no list is bound. Only rows whose
        /// "sel" is non-null and true add their WTAmnt. For example, ticked amounts of 100.005 and
        /// 50.10 sum to 150.105, which Math.Round's default to-even rule turns into 150.10.
        /// cmdOk_Click reads this text back as the payment's DocTotal.
        /// </summary>
        private void GetSumGuarantee()
        {
            txtDocTotal.EditValue = null;
            if (grdGuaranteeList.DataSource is not DataTable dataTable) return;
            decimal txtTotalValue = default;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["sel"] == System.DBNull.Value)
                    continue;

                if (!row["sel"].To<bool>())
                    continue;

                txtTotalValue += row[DocumentWithholdingTax.FieldsName.WTAmnt].To<decimal>();   
            }
            txtDocTotal.Text = Math.Round(txtTotalValue,2).ToString();  
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Unticking chkAllGuarantees first raises CheckedChanged only if it was ticked. In that
        /// case selectAll(false) clears the old table and its total before the new table replaces
        /// it.
        /// </summary>
        private void cmdList_Click(object sender, EventArgs e)
        {
            try
            {
                chkAllGuarantees.Checked = false;
                // Both the id and the name must be filled, so an id typed without a picked
                // contract name is refused.
                if (string.IsNullOrEmpty(txtContractId.Text) || string.IsNullOrEmpty(txtContractName.Text))
                {
                    throw new Exception("Selecione um contrato para prosseguir".i18n());
                }

                DataTable dataTable = new TaxGuaranteeService().GetSboTaxGuarantee(txtContractId.Text.To<int>(), txtMeasureId.Text.To<int>(), Program.GetCompanyDb());
                // The added "sel" column starts as DBNull in every row, which all readers treat as
                // unselected.
                dataTable.Columns.Add("sel", typeof(bool));
                grdGuaranteeList.DataSource = dataTable;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Sets e.Cancel before throwing, so the lookup is stopped and the message is still shown
        /// by the catch block.
        /// </summary>
        private void chooseMeasure_BeforeTryGetRecord(object? sender, Obberel.UI.Helpers.ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtContractId.Text)) 
                {
                    e.Cancel = true;
                    throw new Exception("Por favor, selecione o contrato.".i18n());
                }

                Obberel.DI.TableQuery query = (sender as Obberel.UI.Helpers.ChooseFromListHelper).Query;
                // Both filter collections are cleared on every lookup so that filters from an
                // earlier contract do not pile up. The new filter fixes the contract id from the
                // text box and StatusId to 5.
                query.Wheres.Clear();
                query.Where.Clear();
                query.Where.Add(new Obberel.DI.QueryParam(Measurement.FieldsName.ContractId, System.Data.DbType.Int32, txtContractId.Text));
                query.Where.Add(new Obberel.DI.QueryParam(Measurement.FieldsName.StatusId, System.Data.DbType.Int32, 5)); 
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void chkAllGuarantees_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                selectAll(chkAllGuarantees.Checked);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Checks the add permission, requires a contract and at least one ticked row, and asks for
        /// confirmation before anything is built. Answering No leaves the form and its selection
        /// unchanged. The header copies the contract stored under the entered id, while DocTotal
        /// comes from the rounded total shown on screen, not from a new sum of the lines.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractGuaranteePaymentAdd, PermissionType.ptAdd, true);
                var guaranteePayment = DBContractOne.CreateObject<ContractGuaranteePayment>();
                var contractId = DBContractOne.GetByKey<Contract>(txtContractId.Text.To<int>());
                if (string.IsNullOrEmpty(txtContractName.Text) || string.IsNullOrEmpty(txtContractId.Text))
                {
                    throw new Exception("Não há nenhum contrato selecionado".i18n());
                }
                ValidateSelectedRows();

                string _question = "Deseja realizar a retenção dos contratos selecionados?".i18n();
                if (MessageBox(_question, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                    System.Windows.Forms.DialogResult.No)
                    return;

                guaranteePayment.ContractId = contractId.Id;
                guaranteePayment.CardCode = contractId.CardCode;
                guaranteePayment.CardName = contractId.CardName;
                guaranteePayment.AlternativeNumber = contractId.AlternateNumber;
                guaranteePayment.DocTotal = txtDocTotal.Text.To<decimal>();
                DataTable dataTable = grdGuaranteeList.DataSource as DataTable;
                if (dataTable != null)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row["sel"] == System.DBNull.Value)
                            continue;

                        if (!row["sel"].To<bool>())
                            continue;

                        ContractGuaranteePaymentLine contractGuaranteePaymentLine = DBContractOne.CreateObject<ContractGuaranteePaymentLine>();
                        contractGuaranteePaymentLine.Account = row["Account"].ToString();
                        contractGuaranteePaymentLine.WtCode = row["WtCode"].ToString();
                        contractGuaranteePaymentLine.WtName = row["WtName"].ToString();
                        contractGuaranteePaymentLine.AbsEntry = row["AbsEntry"].ToString();
                        contractGuaranteePaymentLine.WTAmnt = row["WTAmnt"].To<decimal>();
                        // A row with measurement Id 0 is marked DocUnrelated; any other Id marks
                        // it as coming from a measurement.
                        contractGuaranteePaymentLine.OriginEnum = row["Id"].To<int>() == 0 ? ContractGuaranteePaymentLineOriginEnum.DocUnrelated : ContractGuaranteePaymentLineOriginEnum.Measurement;
                        guaranteePayment.Lines.Add(contractGuaranteePaymentLine);
                    }
                }

                using GuaranteePaymentForm guaranteePaymentForm = new GuaranteePaymentForm(guaranteePayment, Obberel.UI.BoFormMode.fm_ADD_MODE, false);
                // This form closes only when the payment dialog returns OK. The using statement
                // disposes the dialog on every path.
                if (guaranteePaymentForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Throws when no list has been loaded. It returns at the first ticked row, and throws
        /// after the loop only when every row is DBNull or false.
        /// </summary>
        private void ValidateSelectedRows()
        {
            if(grdGuaranteeList.DataSource is not DataTable dataTable) throw new Exception("É necessário listar o contrato selecionado para prosseguir".i18n());
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["sel"] == DBNull.Value)
                    continue;

                if (!row["sel"].To<bool>())
                    continue;

                return;
            }
            throw new Exception("Não há nenhuma linha selecionada para a retenção".i18n());
        }

        #endregion
        /// <summary>
        /// Localizes the form caption, the grid's group panel and the labelled controls. It needs
        /// the controls already created by InitializeComponent.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            viewGuaranteeList.SetGroupPanelText();
            chkAllGuarantees.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();
            lblDocTotal.SetText();
            cmdList.SetText();
            staticText2.SetText();
            staticText1.SetText();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// txtDocTotal is set here as read-only with an "n2" mask, so its value only changes
        /// through GetSumGuarantee. The contract and measurement id boxes use the "f0" format.
        /// </summary>
        private void InitializeComponent()
        {
            staticText1 = new StaticText();
            txtContractId = new EditText();
            txtMeasureId = new EditText();
            staticText2 = new StaticText();
            cmdList = new Button();
            lblDocTotal = new StaticText();
            txtDocTotal = new EditText();
            cmdOk = new Button();
            cmdCancel = new Button();
            chkAllGuarantees = new CheckBox();
            txtMeasureName = new EditTextButton();
            grdGuaranteeList = new DataGrid();
            viewGuaranteeList = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtContractName = new EditTextButton();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMeasureId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDocTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMeasureName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdGuaranteeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewGuaranteeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractName.Properties).BeginInit();
            SuspendLayout();
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText1.LinkedTo = txtContractId;
            staticText1.Location = new System.Drawing.Point(10, 16);
            staticText1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(82, 17);
            staticText1.TabIndex = 0;
            staticText1.Text = "Contrato";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.Location = new System.Drawing.Point(92, 16);
            txtContractId.Margin = new System.Windows.Forms.Padding(4);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseBackColor = true;
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Size = new System.Drawing.Size(117, 17);
            txtContractId.TabIndex = 0;
            // 
            // txtMeasureId
            // 
            txtMeasureId.DataSourceInformation = null;
            txtMeasureId.Location = new System.Drawing.Point(92, 40);
            txtMeasureId.Margin = new System.Windows.Forms.Padding(4);
            txtMeasureId.Name = "txtMeasureId";
            txtMeasureId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtMeasureId.Properties.Appearance.Options.UseFont = true;
            txtMeasureId.Properties.Appearance.Options.UseTextOptions = true;
            txtMeasureId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasureId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasureId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeasureId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeasureId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtMeasureId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeasureId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeasureId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasureId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeasureId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeasureId.Properties.AutoHeight = false;
            txtMeasureId.Properties.DisplayFormat.FormatString = "f0";
            txtMeasureId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasureId.Properties.EditFormat.FormatString = "f0";
            txtMeasureId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasureId.Size = new System.Drawing.Size(117, 17);
            txtMeasureId.TabIndex = 2;
            // 
            // staticText2
            // 
            staticText2.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText2.LinkedTo = txtMeasureId;
            staticText2.Location = new System.Drawing.Point(10, 40);
            staticText2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(82, 17);
            staticText2.TabIndex = 3;
            staticText2.Text = "Medição";
            // 
            // cmdList
            // 
            cmdList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cmdList.Location = new System.Drawing.Point(827, 8);
            cmdList.Margin = new System.Windows.Forms.Padding(4);
            cmdList.Name = "cmdList";
            cmdList.Size = new System.Drawing.Size(88, 31);
            cmdList.TabIndex = 4;
            cmdList.Text = "Listar";
            cmdList.Click += cmdList_Click;
            // 
            // lblDocTotal
            // 
            lblDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblDocTotal.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblDocTotal.LinkedTo = txtDocTotal;
            lblDocTotal.Location = new System.Drawing.Point(632, 569);
            lblDocTotal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblDocTotal.Name = "lblDocTotal";
            lblDocTotal.Size = new System.Drawing.Size(153, 23);
            lblDocTotal.TabIndex = 34;
            lblDocTotal.Text = "Total do pagamento";
            // 
            // txtDocTotal
            // 
            txtDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtDocTotal.DataSourceInformation = null;
            txtDocTotal.DataType = Obberel.UI.BoDataType.filter;
            txtDocTotal.Location = new System.Drawing.Point(785, 569);
            txtDocTotal.Margin = new System.Windows.Forms.Padding(4);
            txtDocTotal.Name = "txtDocTotal";
            txtDocTotal.Properties.AllowMouseWheel = false;
            txtDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtDocTotal.Properties.Appearance.Options.UseFont = true;
            txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDocTotal.Properties.AutoHeight = false;
            txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            txtDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocTotal.Properties.EditFormat.FormatString = "n2";
            txtDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocTotal.Properties.Mask.EditMask = "n2";
            txtDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtDocTotal.Properties.ReadOnly = true;
            txtDocTotal.Size = new System.Drawing.Size(128, 17);
            txtDocTotal.TabIndex = 33;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(9, 563);
            cmdOk.Margin = new System.Windows.Forms.Padding(4);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(88, 31);
            cmdOk.TabIndex = 6;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(102, 563);
            cmdCancel.Margin = new System.Windows.Forms.Padding(4);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(88, 31);
            cmdCancel.TabIndex = 7;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // chkAllGuarantees
            // 
            chkAllGuarantees.AutoSize = true;
            chkAllGuarantees.DataSourceInformation = null;
            chkAllGuarantees.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkAllGuarantees.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            chkAllGuarantees.Location = new System.Drawing.Point(9, 71);
            chkAllGuarantees.Margin = new System.Windows.Forms.Padding(4);
            chkAllGuarantees.Name = "chkAllGuarantees";
            chkAllGuarantees.Size = new System.Drawing.Size(126, 17);
            chkAllGuarantees.TabIndex = 5;
            chkAllGuarantees.Text = "Todas as Retenções";
            chkAllGuarantees.UseVisualStyleBackColor = true;
            chkAllGuarantees.CheckedChanged += chkAllGuarantees_CheckedChanged;
            // 
            // txtMeasureName
            // 
            txtMeasureName.DataSourceInformation = null;
            txtMeasureName.Location = new System.Drawing.Point(209, 40);
            txtMeasureName.Margin = new System.Windows.Forms.Padding(4);
            txtMeasureName.Name = "txtMeasureName";
            txtMeasureName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtMeasureName.Properties.Appearance.Options.UseFont = true;
            txtMeasureName.Properties.Appearance.Options.UseTextOptions = true;
            txtMeasureName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasureName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasureName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeasureName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeasureName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtMeasureName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasureName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtMeasureName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeasureName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeasureName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtMeasureName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasureName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasureName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeasureName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeasureName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtMeasureName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasureName.Properties.AutoHeight = false;
            txtMeasureName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtMeasureName.Properties.DisplayFormat.FormatString = "f0";
            txtMeasureName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasureName.Properties.EditFormat.FormatString = "f0";
            txtMeasureName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasureName.Size = new System.Drawing.Size(226, 17);
            txtMeasureName.TabIndex = 3;
            // 
            // grdGuaranteeList
            // 
            grdGuaranteeList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdGuaranteeList.DontSavePosition = false;
            // 
            // 
            // 
            grdGuaranteeList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            grdGuaranteeList.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdGuaranteeList.Location = new System.Drawing.Point(9, 95);
            grdGuaranteeList.MainView = viewGuaranteeList;
            grdGuaranteeList.Margin = new System.Windows.Forms.Padding(4);
            grdGuaranteeList.Name = "grdGuaranteeList";
            grdGuaranteeList.Size = new System.Drawing.Size(905, 455);
            grdGuaranteeList.TabIndex = 39;
            grdGuaranteeList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteeList });
            // 
            // viewGuaranteeList
            // 
            viewGuaranteeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewGuaranteeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewGuaranteeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewGuaranteeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewGuaranteeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewGuaranteeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewGuaranteeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewGuaranteeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewGuaranteeList.DetailHeight = 467;
            viewGuaranteeList.GridControl = grdGuaranteeList;
            viewGuaranteeList.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewGuaranteeList.Name = "viewGuaranteeList";
            viewGuaranteeList.OptionsDetail.EnableMasterViewMode = false;
            viewGuaranteeList.OptionsView.ShowGroupPanel = false;
            // 
            // txtContractName
            // 
            txtContractName.DataSourceInformation = null;
            txtContractName.Location = new System.Drawing.Point(209, 16);
            txtContractName.Margin = new System.Windows.Forms.Padding(4);
            txtContractName.Name = "txtContractName";
            txtContractName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractName.Properties.Appearance.Options.UseFont = true;
            txtContractName.Properties.Appearance.Options.UseTextOptions = true;
            txtContractName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtContractName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtContractName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtContractName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractName.Properties.AutoHeight = false;
            txtContractName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtContractName.Properties.DisplayFormat.FormatString = "f0";
            txtContractName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractName.Properties.EditFormat.FormatString = "f0";
            txtContractName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractName.Size = new System.Drawing.Size(226, 17);
            txtContractName.TabIndex = 40;
            // 
            // ControlGuaranteeForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(933, 640);
            Controls.Add(txtContractName);
            Controls.Add(txtContractId);
            Controls.Add(txtMeasureName);
            Controls.Add(chkAllGuarantees);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(txtDocTotal);
            Controls.Add(cmdList);
            Controls.Add(txtMeasureId);
            Controls.Add(grdGuaranteeList);
            Controls.Add(lblDocTotal);
            Controls.Add(staticText2);
            Controls.Add(staticText1);
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(5);
            Name = "ControlGuaranteeForm";
            Text = "Controle de Retenção Técnica";
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMeasureId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDocTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMeasureName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdGuaranteeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewGuaranteeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
