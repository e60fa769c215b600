/*
 * Lists the history rows of one measurement, highest Id first, using the same order of steps as
 * the apportionment history form (build, format, then load) but without a payload menu. The
 * visible columns mix keys from HistoricAbstract and MeasurementHist.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using System.Collections.Generic;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.Helpers.Extentions;
namespace ContractOne.UI.Billings
{
    using ContractOne.Common.Localizations;
    using ContractOne.UI.Extensions;
    using ContractOne.UI.Helpers;

    public partial class MeasurementHistForm : Obberel.UI.Form
    {
        public MeasurementHistForm(int measurementId)
        {
            InitializeComponent();

            SetAllText();

            // This instance is used only for formatting; FillGridMeasurementHist reads through the
            // static DBContractOne.GetAll.
            var db = new DBContractOne();
            FormatGridMeasurementHist(db);
            // Loading runs after formatting, so the column setup, date format and export menu are
            // already in place when the rows arrive.
            FillGridMeasurementHist(measurementId);
        }

        private void FormatGridMeasurementHist(DBContractOne db)
        {
            viewMeasurementHist.FormatGrid<MeasurementHist>(db);
            viewMeasurementHist.SetVisbleOnly(new List<string> {
                HistoricAbstract.FieldsName.Id,
                MeasurementHist.FieldsName.MeasurementId,
                HistoricAbstract.FieldsName.DateAdd,
                HistoricAbstract.FieldsName.Hist,
            });

            // This key comes from HistoricAbstract and must equal
            // HistoricAbstract.FieldsName.DateAdd in the list above, or the column lookup fails.
            viewMeasurementHist.Columns[HistoricAbstract.FieldsName.DateAdd].DisplayFormat.FormatString = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataEHoraPara(System.Globalization.CultureInfo.CurrentCulture.Name);
            viewMeasurementHist.CreateMenuExportLocalized();

            GridViewFormatHelper.FormatColumnMessage(viewMeasurementHist, HistoricAbstract.FieldsName.Hist);
        }
        private void FillGridMeasurementHist(int measurementId)
        {
            // Rows are filtered on MeasurementId and ordered by Id descending; for example, ids
            // 10, 12 and 11 show as 12, 11 and 10.
            gridMeasurementHist.DataSource = DBContractOne.GetAll<MeasurementHist>(new KeyValuePair<string, object>[]{
                new KeyValuePair<string, object>(MeasurementHist.FieldsName.MeasurementId, measurementId),
            }).OrderByDescending(c => c.Id);

            // This runs after DataSource is set so that column widths fit the loaded rows.
            viewMeasurementHist.BestFitColumns();
        }

        private void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so that a ShowDialog caller receives OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
    }
}
