/*
 * Asks for one contract and, on OK, loads that contract's delivery rows, binds them to the
 * delivery report and opens a print preview. ChooseFromListHelper ties the id box and the name box
 * to a query over Contract records. Any error, including no contract chosen, is shown by
 * ShowMessageError and the dialog stays open.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Reports.DeliveryReports;
using ContractOne.UI.Reports.ImportReports;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Reports.DeliveryReports
{
    /// <summary>
    /// Delivery report: for the contract chosen, the quantities contracted, ordered, released,
    /// returned and still to return of each item, in the delivery report file.
    /// </summary>
    public class DeliveryReportParamForm : Obberel.UI.Form
    {
        private StaticText staticText1;
        private EditText txtContractId;
        private EditTextButton txtContractName;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private IContainer components = null;

        public DeliveryReportParamForm()
        {
            InitializeComponent();

            // The helper is not kept in a field; the id and name boxes are passed in the same
            // order as Contract's Id and CardName fields.
            new ChooseFromListHelper(
                txtContractId, txtContractName,
                new TableQuery(DI.Factory.DBContractOne.CreateObject<Contract>(), false),
                Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos");
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtContractId.Text))
                    throw new Exception("Por favor, selecione o contrato.");

                // The id text is converted with To<int>; an empty box never gets here because of
                // the check above.
                var deliveries = new DeliveryReportService().FillReports<Delivery>(new DeliveryParam { ContractId = txtContractId.Text.To<int>() });

                // The parameter dictionary is empty; the rows reach the report through
                // SetDataSource instead of report parameters.
                var report = new ReportEngine().GenerateReport(Properties.Resources.DliveryReport, new SortedDictionary<string, object>(), false, false);
                report.SetDataSource(deliveries);

                // Show opens the preview without blocking, so this dialog stays open and can open
                // more previews for other contracts.
                new PrintPreviewForm(report) { Text = i18n("Relatório de Entrega") }.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtContractId = new Obberel.UI.EditText();
            this.txtContractName = new Obberel.UI.EditTextButton();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtContractId;
            this.staticText1.Location = new System.Drawing.Point(12, 15);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(66, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Contrato";
            // 
            // txtContractId
            // 
            this.txtContractId.Location = new System.Drawing.Point(81, 15);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Size = new System.Drawing.Size(70, 17);
            this.txtContractId.TabIndex = 1;
            // 
            // txtContractName
            // 
            this.txtContractName.Location = new System.Drawing.Point(154, 15);
            this.txtContractName.Name = "txtContractName";
            this.txtContractName.Properties.AutoHeight = false;
            this.txtContractName.Size = new System.Drawing.Size(250, 17);
            this.txtContractName.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(12, 50);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.Location = new System.Drawing.Point(93, 50);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // DeliveryReportParamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 85);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.txtContractId);
            this.Controls.Add(this.txtContractName);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Name = "DeliveryReportParamForm";
            this.Text = i18n("Relatório de Entrega");
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
