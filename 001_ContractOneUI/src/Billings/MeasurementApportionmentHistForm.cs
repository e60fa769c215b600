/*
 * Lists the history rows of one measurement apportionment, highest Id first, and lets the user
 * open a row's payload file. The constructor formats the grid before loading rows. A "Visualizar"
 * context-menu entry added during formatting calls ShowPayload_Click, which joins the selected
 * row's PayloadPath and PayloadName and passes the resulting path to DefaultAppFileLauncherHelper.
 * Both click handlers catch exceptions and show them with ShowMessageError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.Helpers.Extentions;
namespace ContractOne.UI.Billings
{
    using ContractOne.Common.Localizations;
    using ContractOne.Domain.Settings.Exceptions;
    using ContractOne.UI.Extensions;
    using ContractOne.UI.Helpers;
    using DevExpress.XtraGrid.Views.Grid;

    public partial class MeasurementApportionmentHistForm : Obberel.UI.Form
    {
        public MeasurementApportionmentHistForm(int measurementApportionmentId)
        {
            InitializeComponent();

            SetAllText();

            // This instance is used only for formatting; loading goes through the static
            // DBContractOne.GetAll.
            var db = new DBContractOne();
            FormatGridMeasurementApportionmentHist(db);
            FillGridMeasurementApportionmentHist(measurementApportionmentId);
        }

        private void FormatGridMeasurementApportionmentHist(DBContractOne db)
        {
            viewMeasurementApportionmentHist.FormatGrid<MeasurementApportionmentHist>(db);
            viewMeasurementApportionmentHist.SetVisbleOnly(new List<string> {
                MeasurementApportionmentHist.FieldsName.Id,
                MeasurementApportionmentHist.FieldsName.DocEntry,
                MeasurementApportionmentHist.FieldsName.CreatedAt,
                MeasurementApportionmentHist.FieldsName.Hist,
                MeasurementApportionmentHist.FieldsName.PayloadName,
                MeasurementApportionmentHist.FieldsName.PayloadPath,
                MeasurementApportionmentHist.FieldsName.PayloadExtension,
            });

            // The date pattern is chosen from the current culture's name, for example "pt-BR", so
            // CreatedAt shows date and time in that culture's style.
            viewMeasurementApportionmentHist.Columns[MeasurementApportionmentHist.FieldsName.CreatedAt].DisplayFormat.FormatString = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataEHoraPara(System.Globalization.CultureInfo.CurrentCulture.Name);

            viewMeasurementApportionmentHist.CreateMenuExportLocalized();

            // The designer sets no ContextMenuStrip, so this line relies on the export-menu call
            // above having supplied one; moving it earlier would dereference null.
            gridMeasurementApportionmentHist.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Visualizar"), null, ShowPayload_Click);

            GridViewFormatHelper.FormatColumnMessage(viewMeasurementApportionmentHist, MeasurementApportionmentHist.FieldsName.Hist);
        }

        private void ShowPayload_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedDelivery = viewMeasurementApportionmentHist.GetSelected<MeasurementApportionmentHist>();

                // Having no selection, or selecting a row without a payload name, does nothing
                // rather than raising an error.
                if (selectedDelivery == null || string.IsNullOrWhiteSpace(selectedDelivery.PayloadName))
                    return;

                string exportPath = selectedDelivery.PayloadPath;

                // Checking the folder first gives a missing or null PayloadPath its own error,
                // because Directory.Exists returns false for null, before Path.Combine could throw
                // on it.
                if (!Directory.Exists(exportPath))
                    throw new InvalidExportDirectoryException();

                string filePath = Path.Combine(exportPath, selectedDelivery.PayloadName);

                if (!File.Exists(filePath))
                    throw new FileNotFoundException(LanguageExtension.i18n("Arquivo não encontrado"));

                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(filePath);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
        private void FillGridMeasurementApportionmentHist(int measurementApportionmentId)
        {
            // Only rows whose MeasurementApportionmentId matches are loaded. They are then sorted
            // by Id descending, so ids 3, 7 and 5 display as 7, 5 and 3.
            gridMeasurementApportionmentHist.DataSource = DBContractOne.GetAll<MeasurementApportionmentHist>(new KeyValuePair<string, object>[]{
                new KeyValuePair<string, object>(MeasurementApportionmentHist.FieldsName.MeasurementApportionmentId, measurementApportionmentId),
            }).OrderByDescending(c => c.Id);

            // Sizing the columns after binding fits their widths to the loaded values.
            viewMeasurementApportionmentHist.BestFitColumns();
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
                // Setting DialogResult before Close lets a caller that used ShowDialog read OK.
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
