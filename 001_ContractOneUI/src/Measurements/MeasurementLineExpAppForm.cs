/*
 * Shows, in a grid, the expense apportionment rows of one measurement line, and closes as a dialog
 * through its OK button. The constructor runs in a fixed order: the designer layout first, then
 * the localized texts, then the grid columns and helpers from the view-model type, and only then
 * the data loaded by the line's Id. The grid is formatted before it is filled, so the columns,
 * summaries and linked buttons are in place when the rows are bound.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineExpAppForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Of the line, only its Id is used; the rows come from a query, not from the line object.
        /// The database object and helper are used only to set up the grid.
        /// </summary>
        public MeasurementLineExpAppForm(MeasurementLine line)
        {
            InitializeComponent();
            var db = new DBContractOne();
            var lkButtonHelper = new LinkedButtonHelper();
            SetAllText();
            FormatGrid(db, lkButtonHelper);
            FillGrid(line.Id);
        }

        private void FormatGrid(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            var visibleFields = new List<string>()
            {
                MsrLineExpAppViewModel.FieldsName.ExpApportionmentId,
                MsrLineExpAppViewModel.FieldsName.PeriodInitial,
                MsrLineExpAppViewModel.FieldsName.PeriodFinal,
                MsrLineExpAppViewModel.FieldsName.ItemCode,
                MsrLineExpAppViewModel.FieldsName.ItemName,
                MsrLineExpAppViewModel.FieldsName.TransferTotal,
                MsrLineExpAppViewModel.FieldsName.TransferPercent,
                MsrLineExpAppViewModel.FieldsName.TransferValue,
            };


            // Only these two columns are set read-only here. The other visible columns keep
            // whatever editability FormatGrid gives them.
            var readOnlyColumns = new List<string>()
            {
                MsrLineExpAppViewModel.FieldsName.ExpApportionmentId,
                MsrLineExpAppViewModel.FieldsName.ItemCode,
            };

            viewExpApp.FormatGrid<MsrLineExpAppViewModel>(db);
            viewExpApp.SetVisbleOnly(visibleFields);
            // Item codes get a linked button to items. The apportionment id gets its link through
            // the helper on the next line.
            viewExpApp.Columns[MsrLineExpAppViewModel.FieldsName.ItemCode].SetLinkedButton( Obberel.UI.BoLinkedObject.lf_Items );
            lkButtonHelper.SetExpApportionment(viewExpApp, MsrLineExpAppViewModel.FieldsName.ExpApportionmentId);
            GridViewFormatHelper.SetReadOnlyColumns(viewExpApp, readOnlyColumns, true);
            // Totals are added only for the three transfer columns.
            GridViewFormatHelper.SetSummary(viewExpApp, MsrLineExpAppViewModel.FieldsName.TransferTotal);
            GridViewFormatHelper.SetSummary(viewExpApp, MsrLineExpAppViewModel.FieldsName.TransferPercent);
            GridViewFormatHelper.SetSummary(viewExpApp, MsrLineExpAppViewModel.FieldsName.TransferValue);
            viewExpApp.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Binds the list that GetMsrLineExpAppViewModels returns for the line id. BestFitColumns
        /// runs after binding, so column widths follow the loaded values.
        /// </summary>
        private void FillGrid(int msrLineId)
        {
            MeasurementQuerys querys = new MeasurementQuerys();

            this.gridExpApp.DataSource = querys.GetMsrLineExpAppViewModels(msrLineId);
            viewExpApp.BestFitColumns();
        }

        /// <summary>
        /// Only sets an OK result and closes; nothing is saved here. Any exception from closing is
        /// shown through ShowMessageError.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Localizes the form caption and the OK button. The constructor calls it right after
        /// InitializeComponent.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
        }
    }
}
