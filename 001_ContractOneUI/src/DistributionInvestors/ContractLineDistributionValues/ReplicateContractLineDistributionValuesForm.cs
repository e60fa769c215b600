/*
 * Lets the user pick other contracts and replicate one contract line's distribution values and
 * distribution accounting onto them. The constructor resolves two services, fills the
 * classification combo, configures the contract grid, and then stores the source line and its two
 * lists. Filter loads contracts for the chosen classification, leaving out the source line's own
 * contract. Changing the classification empties the grid, so the user has to filter again. OK
 * takes the checked rows, asks for confirmation, and passes everything to the distribution value
 * service with the current user name.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.DistributionInvestors.ContractLineDistributionValues
{
    public class ReplicateContractLineDistributionValuesForm : Form, IFormLanguage
    {
        private readonly IDistributionCalculationService _distributionCalculationService;
        private readonly IContractLineDistributionValueService _contractLineDistributionValueService;
        private readonly ContractLine _contractLine;
        private readonly List<ContractLineDistributionValue> _listContractLineDistributionValues;
        private readonly List<ContractLineDistributionAccounting> _listContractLineDistributionAccounting;
        private Button cmdOk;
        private Button btnCancel;
        private StaticText staticText7;
        private ComboBox cboClassification;
        private DataGrid grdContract;
        private GridView viewContract;
        private Button cmdFilter;

        public IDistributionCalculationParam DistributionCalculationParam { get; set; }

        private IContainer components = null;

        public ReplicateContractLineDistributionValuesForm(ContractLine contractLine, List<ContractLineDistributionValue> listContractLineDistributionValues
            , List<ContractLineDistributionAccounting> listContractLineDistributionAccounting)
        {
            InitializeComponent();

            // Both services must be resolved before FormatControls runs, because it builds the
            // classification query through _distributionCalculationService.
            _contractLineDistributionValueService = DependencyInjection.AppContractOneKernel.Resolve<IContractLineDistributionValueService>(this);
            _distributionCalculationService = DependencyInjection.AppContractOneKernel.Resolve<IDistributionCalculationService>(this);

            FormatControls();
            SetAllText();
            UpdateFormMode(cmdOk, BoFormMode.fm_ADD_MODE);

            // These values are stored after the controls are set up. Only the Filter and OK
            // handlers read them, and those handlers cannot run before the constructor returns.
            _contractLine = contractLine; 
            _listContractLineDistributionValues = listContractLineDistributionValues;
            _listContractLineDistributionAccounting = listContractLineDistributionAccounting;
        }

        /// <summary>
        /// Wires the Filter button here rather than in InitializeComponent, loads the
        /// classifications into the combo, and sets the contract grid's lookup columns and its
        /// visible column set.
        /// </summary>
        private void FormatControls()
        {
            cmdFilter.Click += CmdFilterOnClick;

            var queryClassification = _distributionCalculationService.GetClassificationQueryByDistributionCalculation();

            var classification = DBContractOne.CreateObject<Classification>();

            var listClassification = classification.FillCollection<Classification>(queryClassification);

            // Key 0 is the "all classifications" entry and is listed ahead of the loaded
            // classifications. CmdFilterOnClick also falls back to 0 when nothing is selected.
            cboClassification.ValidValues.Add(0, "Todas as Classificações".i18n());
            listClassification.ForEach(t =>
            {
                cboClassification.ValidValues.Add(t.Id, t.Name);
            });

            cboClassification.Select(0);
            // The handler is subscribed after Select(0), so the initial selection does not trigger
            // it and clear the grid during setup.
            cboClassification.SelectedValueChanged += CboClassificationOnSelectedValueChanged;

            var collectionContract = DBContractOne.CreateObject<Contract>().Collumns;

            var contractAdapter = new DBContractOne();
                
            // Each parameter pairs a contract foreign-key column with a lookup type's id and text
            // fields.
            var paramClassification = contractAdapter.CreateFormatGridParam<Classification>(Contract.FieldsName.ClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);
            var paramContractStatus = contractAdapter.CreateFormatGridParam<ContractStatus>(Contract.FieldsName.ContractStatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);
            var paramContractType = contractAdapter.CreateFormatGridParam<ContractType>(Contract.FieldsName.ContractTypeId, TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);

            viewContract.FormatGrid(collectionContract, paramClassification, paramContractStatus, paramContractType);

            viewContract.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.False;

            // Every formatted column outside this list is hidden.
            viewContract.SetVisbleOnly(new List<string>()
            {
                Contract.FieldsName.Id,
                Contract.FieldsName.AlternateNumber,
                Contract.FieldsName.ContractStatusId,
                Contract.FieldsName.ContractTypeId,
                Contract.FieldsName.ClassificationId,
                Contract.FieldsName.CardCode,
                Contract.FieldsName.CardName,
                Contract.FieldsName.DateStart,
                Contract.FieldsName.DateEnd,
            });
        }

        private void CmdFilterOnClick(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
  

                // A null selection becomes 0 and is converted to int. So having no selection
                // produces the same classification key as the "all" entry.
                var classification = (cboClassification.Selected?.Value ?? 0M.To<int>()).To<int>();
                
                var queryContract = _distributionCalculationService.GetContractQueryByDistributionCalculation(null,classification,0, false);

                var contractAll = DBContractOne.CreateObject<Contract>();

                // The source line's own contract is removed from the list, so it can never be
                // checked as a replication target.
                var listContract = contractAll.FillCollection<Contract>(queryContract).Where(x=> x.Id != _contractLine.ContractId).ToList();

                // Binding a new list replaces any earlier result, and the earlier row selections
                // go with it.
                viewContract.GridControl.DataSource = listContract;

                viewContract.BestFitColumns();

            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void CboClassificationOnSelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Binding an empty list discards rows, and their checked state, that were loaded
                // under the previous classification. Without this, contracts from another
                // classification could still be submitted.
                viewContract.GridControl.DataSource = new List<Contract>();
             
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// The dialog closes with OK only when ReplicateValues completes the replication. An exception keeps the
        /// dialog open and shows the error.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ReplicateValues();

                // ReplicateValues returns without setting OK when the user declines the
                // confirmation. The form therefore stays open so the user can change the
                // selection.
                if (DialogResult != DialogResult.OK) return;

                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void ReplicateValues()
        {
             var listContractsSelected = GetContractsSelected();

            // An empty selection throws, and cmdOk_Click catches the exception and shows it. The
            // confirmation question is never asked in that case.
            if (!listContractsSelected.Any())
            {
                throw new Exception("Nenhum contrato selecionado!".i18n());
            }


            // The message's {0} placeholders are filled with Environment.NewLine, which splits the
            // prompt into separate lines.
            if (!this.ConfirmQuertion("Deseja replicar os valores para distribuição para os contratos selecionados?{0}Atenção: Todos os valores de distribuição existentes nos contratos serão susbstituidos!{0}Deseja continuar mesmo assim?".i18n(Environment.NewLine)))
            {
                return;
            }

            // The service receives the checked contracts, the source line, both lists passed to
            // the constructor, and the current user name. If it throws, DialogResult stays unset.
            _contractLineDistributionValueService.ReplicateDistributionValuesByContracts(listContractsSelected, _contractLine, _listContractLineDistributionValues, _listContractLineDistributionAccounting, Program.GetUserName());

            DialogResult = DialogResult.OK;
        }

        private List<Contract> GetContractsSelected()
        {
            // Returns the rows checked in the grid's checkbox column. This works because
            // InitializeComponent enables CheckBoxRowSelect multi-select.
            var listContractSelected = viewContract.GetRowsSelected<Contract>();

            return listContractSelected;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is set before Close, so the caller sees Cancel even if closing raises
                // an error that is then shown.
                DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// When the form is first shown, focus goes to the classification combo, the first control
        /// the user is expected to use.
        /// </summary>
        private void DistributionCalculationParamForm_Shown(object sender, EventArgs e)
        {
            try
            {
                cboClassification.Focus();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Localizes the form caption, the Filter, OK and Cancel buttons, and the combo's label.
        /// The combo entries and grid headers are not included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdFilter.SetText();
            staticText7.SetText();
            btnCancel.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// Releases the designer components container, if one exists, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the combo and Filter button on top, the grid in the middle, and OK/Cancel at
        /// the bottom. The grid is anchored on every side, so it is the control that grows when the
        /// form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new Button();
            this.btnCancel = new Button();
            this.staticText7 = new StaticText();
            this.cboClassification = new ComboBox();
            this.grdContract = new DataGrid();
            this.viewContract = new GridView();
            this.cmdFilter = new Button();
            ((ISupportInitialize)(this.cboClassification.Properties)).BeginInit();
            ((ISupportInitialize)(this.grdContract)).BeginInit();
            ((ISupportInitialize)(this.viewContract)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 375);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(93, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // staticText7
            // 
            this.staticText7.LinkedTo = this.cboClassification;
            this.staticText7.Location = new System.Drawing.Point(9, 22);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(132, 17);
            this.staticText7.TabIndex = 2;
            this.staticText7.Text = "Classificação de Contrato";
            // 
            // cboClassification
            // 
            this.cboClassification.DataSourceInformation = null;
            this.cboClassification.Location = new System.Drawing.Point(141, 22);
            this.cboClassification.Name = "cboClassification";
            this.cboClassification.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboClassification.Properties.Appearance.Options.UseFont = true;
            this.cboClassification.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboClassification.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboClassification.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboClassification.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboClassification.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboClassification.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboClassification.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboClassification.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboClassification.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboClassification.Properties.AutoHeight = false;
            this.cboClassification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboClassification.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboClassification.ShowTextCombo = eShowTextCombo.Description;
            this.cboClassification.Size = new System.Drawing.Size(303, 17);
            this.cboClassification.TabIndex = 3;
            this.cboClassification.ValueAlign = eValueAlign.Left;
            // 
            // grdContract
            // 
            this.grdContract.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.grdContract.DontSavePosition = false;
            this.grdContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdContract.Location = new System.Drawing.Point(8, 48);
            this.grdContract.MainView = this.viewContract;
            this.grdContract.Name = "grdContract";
            this.grdContract.Size = new System.Drawing.Size(576, 306);
            this.grdContract.TabIndex = 5;
            this.grdContract.ViewCollection.AddRange(new BaseView[] {
            this.viewContract});
            // 
            // viewContract
            // 
            this.viewContract.GridControl = this.grdContract;
            this.viewContract.Name = "viewContract";
            this.viewContract.OptionsSelection.MultiSelect = true;
            this.viewContract.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            this.viewContract.OptionsView.ColumnAutoWidth = false;
            this.viewContract.OptionsView.ShowDetailButtons = false;
            this.viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // cmdFilter
            // 
            this.cmdFilter.Location = new System.Drawing.Point(469, 19);
            this.cmdFilter.Name = "cmdFilter";
            this.cmdFilter.Size = new System.Drawing.Size(75, 23);
            this.cmdFilter.TabIndex = 4;
            this.cmdFilter.Text = "Filtrar";
            // 
            // ReplicateContractLineDistributionValuesForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 411);
            this.Controls.Add(this.grdContract);
            this.Controls.Add(this.cboClassification);
            this.Controls.Add(this.staticText7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdFilter);
            this.Controls.Add(this.cmdOk);
            this.Name = "ReplicateContractLineDistributionValuesForm";
            this.Text = "Parametros para Replicar Valores para Distribuição";
            this.Shown += new EventHandler(this.DistributionCalculationParamForm_Shown);
            ((ISupportInitialize)(this.cboClassification.Properties)).EndInit();
            ((ISupportInitialize)(this.grdContract)).EndInit();
            ((ISupportInitialize)(this.viewContract)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
