/*
 * Shows the history rows for one installment in a read-only style grid, with an OK button that
 * closes the dialog. The constructor lays out the controls and applies localized text. It then
 * uses a DBContractOne instance to set up the grid columns, and finally loads the rows that match
 * the given installment id.
 */
using System.Globalization;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.UI.ExtentionsUI.LanguageExtensionUI;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Billings;

public partial class InstallmentHistForm : Obberel.UI.Form
{
    public InstallmentHistForm(int installmentId)
    {
        InitializeComponent();
        SetAllText();

        var db = new DBContractOne();
        FormatGridInstallmentHist(db);
        FillGridInstallmentHist(installmentId);
    }

    private void FormatGridInstallmentHist(DBContractOne db)
    {
        viewInstallmentHist.FormatGrid<InstallmentHist>(db);
        // Only the id, installment id, creation time and history text columns stay visible.
        viewInstallmentHist.SetVisbleOnly(new List<string>
        {
            InstallmentHist.FieldsName.Id
            , InstallmentHist.FieldsName.InstallmentId
            , InstallmentHist.FieldsName.CreatedAt
            , InstallmentHist.FieldsName.Hist
        });
        // The creation timestamp uses the date-and-time pattern chosen for the current culture's
        // name.
        viewInstallmentHist.Columns[InstallmentHist.FieldsName.CreatedAt].DisplayFormat.FormatString =
            ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataEHoraPara(CultureInfo.CurrentCulture.Name);

        viewInstallmentHist.CreateMenuExportLocalized();
        viewInstallmentHist.FormatColumnMessage(InstallmentHist.FieldsName.Hist, true);
    }

    private void FillGridInstallmentHist(int installmentId)
    {
        // Rows are filtered on InstallmentId equal to the argument and sorted by Id descending, so
        // the highest Id appears first.
        gridInstallmentHist.DataSource = DBContractOne.GetAll<InstallmentHist>(new KeyValuePair<string, object>(InstallmentHist.FieldsName.InstallmentId, installmentId)).OrderByDescending(c => c.Id);
        // Column widths are fitted after binding, so they reflect the loaded content.
        viewInstallmentHist.BestFitColumns();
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
            // Setting OK lets a ShowDialog caller see the result, and any exception is shown to
            // the user rather than rethrown.
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }
}
