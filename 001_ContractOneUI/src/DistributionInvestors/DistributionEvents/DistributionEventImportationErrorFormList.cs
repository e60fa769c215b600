/*
 * Shows the imported distribution event parameters that failed processing as read-only rows in a
 * grid, ending with each row's error log. The constructor builds the controls, declares the grid
 * columns, then binds the caller's list. That order matters because the column setup needs the
 * view that InitializeComponent creates, and binding comes after columns exist. The OK button
 * closes the form with an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.UI.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;

namespace ContractOne.UI.DistributionInvestors.DistributionEvents
{
    public class DistributionEventImportationErrorFormList : Obberel.UI.Form
    {
        /// <summary>
        /// The same list instance the caller passes in becomes the grid's data source.
        /// </summary>
        private readonly List<IDistributionEventParameter> _distributionEventParameters;

        private Obberel.UI.Button cmdOk;
        private System.Windows.Forms.GroupBox grbErrors;
        private Obberel.UI.DataGrid grdEventError;
        private GridView viewEventError;
        private IContainer components = null;

        public DistributionEventImportationErrorFormList(List<IDistributionEventParameter> distributionEventParameters)
        {
            InitializeComponent();

            _distributionEventParameters = distributionEventParameters;

            // Must follow InitializeComponent, since viewEventError is null until then, and
            // precede FillGrid so columns are defined before rows are bound.
            FormatGrid();
            FillGrid();
        }

        private void FormatGrid()
        {
            viewEventError
               .DefinirColunasCom<IDistributionEventParameter>()
               .IncluirCampo(c => c.ContractId, "Contrato Nº", false)
               .IncluirCampo(c => c.ContractNumber, "Contrato Nº Alternativo", false)
               .IncluirCampo(c => c.ReleaseTypeId, "Cod.Tipo Lançamento", false)
               .IncluirCampo(c => c.UndertakingCode, "Cod.Empreencimento", false)
               .IncluirCampo(c => c.EventValue, "Valor", false)
               .ComoDecimal(2)
               .IncluirCampo(c => c.ReferenceDate, "Data Referência", false)
               .ComoData()
               .IncluirCampo(c => c.Installments, "Qtde Parcelas", false)
               .IncluirCampo(c => c.LineObservation, "Observação", false)
               .IncluirCampo(c => c.ProcessError, "Log de Erro", false);

            viewEventError.CreateMenuExportLocalized();
        }

        private void FillGrid()
        {
            grdEventError.DataSource = _distributionEventParameters;
            // Runs after binding so widths fit the loaded cell text; with ColumnAutoWidth off,
            // columns keep these widths and the grid scrolls horizontally instead.
            viewEventError.BestFitColumns();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // A caller using ShowDialog receives OK from this.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception erro)
            {
                ShowMessageError(erro, false);
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmdOk = new Obberel.UI.Button();
            grbErrors = new System.Windows.Forms.GroupBox();
            grdEventError = new Obberel.UI.DataGrid();
            viewEventError = new GridView();
            grbErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdEventError).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewEventError).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(7, 368);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // grbErrors
            // 
            grbErrors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grbErrors.Controls.Add(grdEventError);
            grbErrors.Location = new Point(12, 12);
            grbErrors.Name = "grbErrors";
            grbErrors.Size = new Size(731, 338);
            grbErrors.TabIndex = 5;
            grbErrors.TabStop = false;
            grbErrors.Text = "Erros na Importação";
            // 
            // grdEventError
            // 
            grdEventError.Dock = DockStyle.Fill;
            grdEventError.DontSavePosition = false;
            grdEventError.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdEventError.Location = new Point(3, 16);
            grdEventError.MainView = viewEventError;
            grdEventError.Name = "grdEventError";
            grdEventError.Size = new Size(725, 319);
            grdEventError.TabIndex = 1;
            grdEventError.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewEventError });
            // 
            // viewEventError
            // 
            viewEventError.GridControl = grdEventError;
            viewEventError.Name = "viewEventError";
            viewEventError.OptionsView.ColumnAutoWidth = false;
            viewEventError.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            viewEventError.OptionsView.ShowDetailButtons = false;
            viewEventError.OptionsView.ShowGroupPanel = false;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(755, 403);
            Controls.Add(grbErrors);
            Controls.Add(cmdOk);
            Name = "DistributionEventImportationErrorFormList";
            Text = "Importação de Eventos";
            grbErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdEventError).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewEventError).EndInit();
            ResumeLayout(false);
        }
    }
}
