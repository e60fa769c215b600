/*
 * A dialog that lists the installments of one disagreement contract line and lets the user lower
 * each installment's new value or add installments to the line. The constructor stores the line,
 * the contract status, the disagreement type and the form mode in fields, then sets the texts,
 * configures the grid, binds it and enables the selection button. Edits to the new value are
 * checked in the cell-changed handler, and values that pass go with the line to an installment
 * service. Installments picked in a separate selection window are handed to the same service when
 * that window closes with OK, and the grid is then rebound.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public class DisagreementContractInstallmentForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Line whose installments are shown; the grid binds to its Installments and both service
        /// calls receive it.
        /// </summary>
        private DisagreementContractLine _disagreementLine;
        /// <summary>
        /// Status copied from the contract at construction and read only by IsEditable, so later
        /// status changes on the contract are not seen here.
        /// </summary>
        private ContractStatusEnum _disagreementContractStatusEnum;
        private DisagreementContractTypeEnum _disagreementType;
        /// <summary>
        /// Only Display mode skips making the new-value column editable.
        /// </summary>
        private BoFormMode _formMode;
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.DataGrid gridDisagreementInstallment;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDisagreementInstallment;
        private Obberel.UI.Button btnSelectionInstallments;
        private IContainer components = null;

        public DisagreementContractInstallmentForm(DisagreementContract disagreementContract, DisagreementContractLine disagreementLine, DisagreementContractTypeEnum disagreementContractType, BoFormMode formMode)
        {
            // InitializeComponent must come first because the setup calls below use the controls
            // it creates.
            InitializeComponent();

            _formMode = formMode;
            _disagreementLine = disagreementLine;
            _disagreementContractStatusEnum = disagreementContract.StatusEnum;
            _disagreementType = disagreementContractType;

            // The setup steps read the fields assigned above, so they must run after them.
            SetAllText();
            FormatGrid();
            FillGrid();
            EnableButtons();
        }

        private void EnableButtons()
        {
            // Enabled only for a partial disagreement whose line is newly inserted or whose
            // contract is a draft; a line that is not partial stays locked even on a draft
            // contract.
            btnSelectionInstallments.Enabled = IsEditable() && (DisagreementPartial());
        }

        private void FormatGrid()
        {
            // Columns are cleared so FormatGrid builds them from the installment type instead of
            // adding to existing ones.
            viewDisagreementInstallment.Columns.Clear();

            viewDisagreementInstallment.FormatGrid<DisagreementContractLineInstallment>(new DBContractOne(), []);

            if (_formMode != BoFormMode.Display)
                viewDisagreementInstallment.SetEditableOnly([DisagreementContractLineInstallment.FieldsName.InstallmentNewValue]);

            List<string> visible =
            [
                DisagreementContractLineInstallment.FieldsName.InstallmentId,
                DisagreementContractLineInstallment.FieldsName.InstallmentDueDate,
                DisagreementContractLineInstallment.FieldsName.InstallmentValue,
                DisagreementContractLineInstallment.FieldsName.InstallmentNewValue
            ];

            // Limits the shown columns to id, due date, current value and new value.
            viewDisagreementInstallment.SetVisbleOnly(visible);

            // FormatGrid runs once, from the constructor, so this handler is attached once; a
            // second call would check each edit twice.
            viewDisagreementInstallment.CellValueChanged += ViewDisagreementInstallment_CellValueChanged;

            viewDisagreementInstallment.FormatNumericColumn("n",
                DisagreementContractLineInstallment.FieldsName.InstallmentNewValue);

            viewDisagreementInstallment.BestFitColumns();
        }

        private void ViewDisagreementInstallment_CellValueChanged(object? sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // The row read here is the selected row, not one taken from the event arguments.
                var selectedInstallment = viewDisagreementInstallment.GetSelected<DisagreementContractLineInstallment>();
                if (selectedInstallment == null)
                    return;

                // A new value of zero or less is reset to the current value. For example, with a current
                // value of 100, entering 0 puts 100 back.
                if (selectedInstallment.InstallmentNewValue <= decimal.Zero)
                {
                    selectedInstallment.InstallmentNewValue = selectedInstallment.InstallmentValue;
                    this.SetTextOnStatusBar(LanguageExtension.i18n("Informe um valor maior que zero"), BoMessageTime.Seconds5, BoStatusBarMessageType.Error);
                    return;
                }
                else if (selectedInstallment.InstallmentNewValue > selectedInstallment.InstallmentValue)
                {
                    selectedInstallment.InstallmentNewValue = selectedInstallment.InstallmentValue;
                    this.SetTextOnStatusBar(LanguageExtension.i18n("Novo valor da parcela não pode ser maior que valor atual da parcela"), BoMessageTime.Seconds5, BoStatusBarMessageType.Error);
                    return;
                }

                // Only values with 0 < new <= current get here, e.g. 80 against 100, and the
                // service then updates the line from that installment.
                DisagreementContractLineInstallmentService disagreementContractLineInstallmentService = new();
                disagreementContractLineInstallmentService.SetFieldsDisagreementLine(_disagreementLine, selectedInstallment);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillGrid()
        {
            // Deleted installments stay in the line's collection but are filtered out; Where is
            // evaluated lazily, so the grid enumerates the collection as it is at binding time.
            gridDisagreementInstallment.DataSource = _disagreementLine.Installments.Where(i => i.StateRecord != eState.Deleted);
            gridDisagreementInstallment.RefreshDataSource();
        }

        private void btnSelectionInstallments_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection window offers the line's installments with the open status.
                InstallmentSelectionForm installmentSelectionForm = new(_disagreementLine, InstallmentStatusEnum.Open);

                // The window is modeless, so this method returns at once and the real work runs in
                // the FormClosed handler.
                installmentSelectionForm.Show();
                installmentSelectionForm.FormClosed += (s, args) =>
                {
                    try
                    {
                        // Acts only on an OK close, and not if this form is already disposed,
                        // since FillGrid would touch its disposed grid.
                        if (installmentSelectionForm.DialogResult != DialogResult.OK || this.IsDisposed)
                            return;

                        var service = new DisagreementContractLineInstallmentService();

                        // The chosen installments are added to the line by the service, then the
                        // grid is rebound to show them.
                        service.CreateDisagreementInstallment(_disagreementLine, installmentSelectionForm.Installments);

                        FillGrid();
                    }
                    catch (Exception ex)
                    {
                        // Errors in the close handler go to the status bar, unlike the message box
                        // used elsewhere.
                        SetTextOnStatusBar(ex.Message, BoMessageTime.Seconds5, BoStatusBarMessageType.Error);
                    }
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so a caller that shows this form as a dialog
                // receives OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private bool IsEditable()
        {
            // Either condition alone is enough: a newly inserted line, or a contract still in
            // draft.
            return _disagreementLine.StateRecord == eState.Inserted || _disagreementContractStatusEnum == ContractStatusEnum.Draft;
        }

        private bool DisagreementPartial()
        {
            return _disagreementType == DisagreementContractTypeEnum.Partial;
        }

        public void SetAllText()
        {
            this.SetText();
            btnSelectionInstallments.SetText();
            buttonOK.SetText();
        }

        /// <summary>
        ///  Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, o false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        ///  Método necessário para suporte ao Designer - não modifique 
        ///  o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Obberel.UI.Button();
            this.gridDisagreementInstallment = new Obberel.UI.DataGrid();
            this.viewDisagreementInstallment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnSelectionInstallments = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)this.gridDisagreementInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.viewDisagreementInstallment).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.buttonOK.Location = new System.Drawing.Point(12, 278);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 76;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += buttonOK_Click;
            // 
            // gridDisagreementInstallment
            // 
            this.gridDisagreementInstallment.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.gridDisagreementInstallment.DontSavePosition = false;
            this.gridDisagreementInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDisagreementInstallment.Location = new System.Drawing.Point(12, 12);
            this.gridDisagreementInstallment.MainView = this.viewDisagreementInstallment;
            this.gridDisagreementInstallment.Name = "gridDisagreementInstallment";
            this.gridDisagreementInstallment.Size = new System.Drawing.Size(567, 260);
            this.gridDisagreementInstallment.TabIndex = 75;
            this.gridDisagreementInstallment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDisagreementInstallment});
            // 
            // viewDisagreementInstallment
            // 
            this.viewDisagreementInstallment.GridControl = this.gridDisagreementInstallment;
            this.viewDisagreementInstallment.Name = "viewDisagreementInstallment";
            this.viewDisagreementInstallment.OptionsDetail.EnableMasterViewMode = false;
            this.viewDisagreementInstallment.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.viewDisagreementInstallment.OptionsView.ShowGroupPanel = false;
            // 
            // btnSelectionInstallments
            // 
            this.btnSelectionInstallments.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnSelectionInstallments.Location = new System.Drawing.Point(472, 278);
            this.btnSelectionInstallments.Name = "btnSelectionInstallments";
            this.btnSelectionInstallments.Size = new System.Drawing.Size(107, 23);
            this.btnSelectionInstallments.TabIndex = 78;
            this.btnSelectionInstallments.Text = "Selecionar Parcela";
            this.btnSelectionInstallments.Click += new System.EventHandler(this.btnSelectionInstallments_Click);
            //
            // DisagreementContractInstallmentForm
            //
            this.Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 313);
            this.Controls.Add(this.btnSelectionInstallments);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridDisagreementInstallment);
            this.Name = "DisagreementContractInstallmentForm";
            this.Text = "Parcelas da linha contratual";
            ((System.ComponentModel.ISupportInitialize)this.gridDisagreementInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.viewDisagreementInstallment).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
