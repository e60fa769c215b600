/*
 * Lets the user pick installments of one disagreement contract line and returns the picks in
 * Installments. The constructor keeps the line and its existing installment links, sets up the
 * grid columns with description lookups, then loads the line's installments with the requested
 * status and preselects those already linked. On OK, the summed DocTotal of the selected rows is
 * checked against the line's remaining balance plus a tolerance from the settings. Only if the
 * check passes are the selections stored and the dialog closed with OK; closing any other way
 * leaves Installments null.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Contracts
{
    public class InstallmentSelectionForm: Form, IFormLanguage
    {
        #region Public variables
        /// <summary>
        /// Assigned only in cmdOk_Click after the balance check passes; null until then.
        /// </summary>
        public List<Installment> Installments { get; private set; }

        private DI.Contracts.DisagreementContractLine _disagreementContractLine;
        /// <summary>
        /// Installment links already recorded on the line; entries whose StateRecord is Delete are
        /// ignored when preselecting rows.
        /// </summary>
        private List<DI.Contracts.DisagreementContractLineInstallment> _disagreementInstallments;

        #endregion

        #region Constructor

        public InstallmentSelectionForm(DI.Contracts.DisagreementContractLine disagreementContractLine, DI.Contracts.Billings.InstallmentStatusEnum status)
        {
            _disagreementContractLine = disagreementContractLine;
            _disagreementInstallments = _disagreementContractLine.Installments;
            InitializeComponent();
            SetAllText();
            // Columns are formatted before data is bound; FillInstallment runs last because
            // SelectRows needs the rows already loaded into the view.
            FormatInstallment();
            FillInstallment(_disagreementContractLine.ContractLineId, status);
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// For each link not marked Delete, scans the loaded list and selects the row whose Id
        /// equals the link's InstallmentId. The list index is passed as the view's row handle, so
        /// the match holds while the view shows rows in list order. With no links (null), nothing
        /// is preselected.
        /// </summary>
        private void SelectRows(List<Installment> installments)
        {
            if (_disagreementInstallments == null) return;

            foreach (var contractLineInstallment in _disagreementInstallments.Where(c => c.StateRecord != eState.Delete))
            {
                for (int i = 0; i < installments.Count; i++)
                {
                    var cInstallment = installments[i];
                    if (cInstallment.Id == contractLineInstallment.InstallmentId)
                        viewInstallments.SelectRow(i);
                }
            }
        }

        /// <summary>
        /// Builds four lookups that show a description from a domain table in place of the status,
        /// billing type, recurrence and source id columns. It then hides every column except the
        /// twelve listed and adds linked buttons on the item and card code columns.
        /// </summary>
        private void FormatInstallment()
        {
            var dataBaseAdapter = new DBContractOne();
            var installmentStatusFormat = GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(dataBaseAdapter, Installment.FieldsName.InstallmentStatusId, TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID, TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description);
            var billingTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(dataBaseAdapter, Installment.FieldsName.BillingTypeId, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var recurrenceTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(dataBaseAdapter, Installment.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
            var lineSourceFormat = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.LineSource>(dataBaseAdapter, Installment.FieldsName.SourceId, TableAdapterDomain<DI.Contracts.LineSourceNum>.FieldsName.ID, TableAdapterDomain<DI.Contracts.LineSourceNum>.FieldsName.Description);
            viewInstallments.FormatGrid<Installment>(dataBaseAdapter, installmentStatusFormat, billingTypeFormat, recurrenceTypeFormat, lineSourceFormat);

            var viewFields = new List<string>(){
                    Installment.FieldsName.ItemCode
                , Installment.FieldsName.ItemName
                , Installment.FieldsName.CardCode
                , Installment.FieldsName.CardName
                , Installment.FieldsName.BillingTypeId
                , Installment.FieldsName.RecurrenceType
                , Installment.FieldsName.Sequence
                , Installment.FieldsName.DueDate
                , Installment.FieldsName.InstallmentStatusId
                , Installment.FieldsName.DocTotal
                , Installment.FieldsName.DateBilling
                , Installment.FieldsName.SourceId
                };
            GridViewExtension.SetVisbleOnly(viewInstallments, viewFields);
            GridViewExtension.SetLinkedButton(viewInstallments.Columns[Installment.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            GridViewExtension.SetLinkedButton(viewInstallments.Columns[Installment.FieldsName.CardCode], BoLinkedObject.lf_BusinessPartner);

            // Sized after the visible set is fixed so hidden columns do not affect the widths.
            viewInstallments.BestFitColumns();
        }

        /// <summary>
        /// Loads only the installments matching both this contract line id and the given status,
        /// binds them to the grid and preselects those already linked.
        /// </summary>
        private void FillInstallment(int contractLineId, ContractOne.DI.Contracts.Billings.InstallmentStatusEnum status)
        {
            var list = DBContractOne.GetAll<Installment>(
                    new(Installment.FieldsName.ContractLineId, contractLineId)
                    , new(Installment.FieldsName.InstallmentStatusId, status));

            gridInstallments.DataSource = list;
            SelectRows(list);
        }

        private List<Installment> GetSelecteds()
        {
            return GetSelectedsHelper.GetSelectedList<Installment>(viewInstallments);
        }

        /// <summary>
        /// Rejects the selection when its DocTotal sum exceeds the balance plus the tolerance.
        /// Example: with balance 100 and tolerance 0.01, picks of 60 and 40.005 (100.005) pass, but
        /// 60 and 41 (101) throw. An empty selection sums to 0.
        /// </summary>
        private void ValidBalance()
        {
            Setting setting = Setting.GetSetting();
            var installments = GetSelecteds();
            var selectedDocTotal = installments.Sum(c => c.DocTotal);
            if (selectedDocTotal > _disagreementContractLine.LineTotalBalance + setting.ValueToConsiderLowOfDecimalBalance)
                throw new Exception(LanguageExtension.i18n("Não há saldo suficiente para o distrato do item [{0}]-[{1}]", _disagreementContractLine.ItemCode, _disagreementContractLine.ItemName));
        }
        #endregion

        #region Events

        /// <summary>
        /// ValidBalance runs before Installments is assigned, so a failed check leaves Installments
        /// unchanged, shows the message and keeps the form open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                ValidBalance();
                Installments = GetSelecteds();
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch(Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Implements interfaces
        /// <summary>
        /// Localizes the caption, OK button, group panel prompt and label through the language
        /// extension methods.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
            this.viewInstallments.SetGroupPanelText();
            this.staticText1.SetText();
        }
        #endregion

        #region Code generate automatic form

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing
                    && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            staticText1 = new Obberel.UI.StaticText();
            gridInstallments = new Obberel.UI.DataGrid();
            viewInstallments = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)gridInstallments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView10).BeginInit();
            SuspendLayout();
            // 
            // staticText1
            // 
            staticText1.LinkedTo = null;
            staticText1.Location = new System.Drawing.Point(12, 4);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(102, 12);
            staticText1.TabIndex = 14;
            staticText1.Text = "Selecionar parcelas";
            // 
            // gridInstallments
            // 
            gridInstallments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridInstallments.DontSavePosition = false;
            gridInstallments.Font = new System.Drawing.Font("Tahoma", 7.25f);
            gridInstallments.Location = new System.Drawing.Point(12, 19);
            gridInstallments.MainView = viewInstallments;
            gridInstallments.Name = "gridInstallments";
            gridInstallments.Size = new System.Drawing.Size(601, 251);
            gridInstallments.TabIndex = 13;
            gridInstallments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInstallments, gridView5, gridView10 });
            // 
            // viewInstallments
            // 
            viewInstallments.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)((byte)244)), ((int)((byte)231)), ((int)((byte)156)));
            viewInstallments.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewInstallments.Appearance.FocusedCell.Options.UseBackColor = true;
            viewInstallments.Appearance.FocusedCell.Options.UseForeColor = true;
            viewInstallments.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)((byte)244)), ((int)((byte)231)), ((int)((byte)156)));
            viewInstallments.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewInstallments.Appearance.FocusedRow.Options.UseBackColor = true;
            viewInstallments.Appearance.FocusedRow.Options.UseForeColor = true;
            viewInstallments.Appearance.HeaderPanel.Options.UseImage = true;
            viewInstallments.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)((byte)244)), ((int)((byte)231)), ((int)((byte)156)));
            viewInstallments.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewInstallments.Appearance.HideSelectionRow.Options.UseBackColor = true;
            viewInstallments.Appearance.HideSelectionRow.Options.UseForeColor = true;
            viewInstallments.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)((byte)244)), ((int)((byte)231)), ((int)((byte)156)));
            viewInstallments.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewInstallments.Appearance.SelectedRow.Options.UseBackColor = true;
            viewInstallments.Appearance.SelectedRow.Options.UseForeColor = true;
            viewInstallments.GridControl = gridInstallments;
            viewInstallments.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewInstallments.Name = "viewInstallments";
            viewInstallments.OptionsDetail.EnableMasterViewMode = false;
            viewInstallments.OptionsSelection.MultiSelect = true;
            viewInstallments.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            viewInstallments.OptionsSelection.UseIndicatorForSelection = false;
            viewInstallments.OptionsView.ColumnAutoWidth = false;
            viewInstallments.OptionsView.ShowGroupPanel = false;
            // 
            // gridView5
            // 
            gridView5.GridControl = gridInstallments;
            gridView5.Name = "gridView5";
            // 
            // gridView10
            // 
            gridView10.GridControl = gridInstallments;
            gridView10.Name = "gridView10";
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(12, 276);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 21);
            cmdOk.TabIndex = 12;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // InstallmentSelectionForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(625, 309);
            Controls.Add(staticText1);
            Controls.Add(gridInstallments);
            Controls.Add(cmdOk);
            Name = "InstallmentSelectionForm";
            Text = "Seleção de Parcelas";
            ((System.ComponentModel.ISupportInitialize)gridInstallments).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallments).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView10).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Code generate automatic form
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.DataGrid gridInstallments;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInstallments;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private Obberel.UI.Button cmdOk;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
