/*
 * Dialog that takes a contract and a measurement and opens the measurement report for them. The
 * constructor pairs each id box with its name box through a ChooseFromListHelper lookup. Before
 * the measurement lookup queries, its filter is rebuilt from the chosen contract. OK checks that a
 * measurement was picked, builds one parameter object, fills the tax data and then the main data,
 * and shows the report in a separate window without closing this dialog.
 */
using ContractOne.UI.XtraReports.Measurements;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Reports.MeasurementReports;
using Obberel.Framework;
using System;
using System.Windows.Forms;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;

namespace ContractOne.UI.Reports.Measurements
{
    public partial class frmMeasureParam : Obberel.UI.Form
    {
        public frmMeasureParam()
        {
            // This must run first, because both helpers bind to text boxes that are created here.
            InitializeComponent();

            // Configurações de seleção de contrato
            var chooseContract = new ChooseFromListHelper(
                txtContractId, txtContractName,
                new TableQuery(DI.Factory.DBContractOne.CreateObject<Contract>(), false),
                Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos");

            // Configurações de seleção de medição
            var chooseMeasure = new ChooseFromListHelper(
                txtMeasureId, txtMeasureName,
                new TableQuery(DI.Factory.DBContractOne.CreateObject<Measurement>(), false),
                Measurement.FieldsName.Id, Measurement.FieldsName.CardName, "Medição");

            // Only the measurement lookup gets this hook, so the contract lookup stays unfiltered.
            chooseMeasure.BeforeTryGetRecord += chooseMeasure_BeforeTryGetRecord;
        }

        void chooseMeasure_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtContractId.Text))
                {
                    // Cancel is set before the throw, because the throw only reaches the catch
                    // below, which shows the message.
                    e.Cancel = true;
                    throw new Exception("Por favor, selecione o contrato.");
                }

                var query = (sender as ChooseFromListHelper).Query as TableQuery;

                // Both filter collections are cleared on every lookup, so conditions from a
                // previously chosen contract never pile up.
                query.Wheres.Clear();
                query.Where.Clear();
                query.Where.Add(new QueryParam(Measurement.FieldsName.ContractId, System.Data.DbType.Int32, txtContractId.Text));

                var wheres = new WhereCollection();

                wheres.Add(new QueryParam(Measurement.FieldsName.StatusId, System.Data.DbType.Int32, 4));
                wheres.Add(new QueryParam(Measurement.FieldsName.StatusId, System.Data.DbType.Int32, 5));

                // The group's Relation is OR while each parameter's Relationship is AND.
                // TableQuery decides how these combine with the contract condition.
                wheres.Relation = eRelationship.OR;
                wheres.ForEach(c => c.Relationship = eRelationship.AND);

                query.Wheres.Add(wheres);
            }
            catch (Exception ex)
            {

                ShowMessageError(ex);
            }
        }


        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // An id with no resolved name is rejected as well as an empty id.
                if (string.IsNullOrEmpty(txtMeasureId.Text) ||
                    string.IsNullOrEmpty(txtMeasureName.Text))
                    throw new Exception("Selecione uma medição por favor");

                string companyDb = Program.GetCompanyDb();

                var rptParam = new MeasurementRptParam
                {
                    CompanyDb = companyDb,
                    MeasurementID = txtMeasureId.Text.To<int>(),
                    ContractID = txtContractId.Text.To<int>()
                };

                var rptService = new MeasurementRptService();
                var rptTaxService = new MeasurementTaxRptService();

                // Tax data is filled first, since the subreport built from it goes into the main
                // report's constructor.
                var dataTax = rptTaxService.FillReports<MeasurementTaxRpt>(rptParam);

                var subReport = new MeasurementXtraReportSub(dataTax);

                var data = rptService.FillReports<MeasurementRpt>(rptParam);

                var report = new MeasurementXtraReport(data, subReport);

                var form = new ReportModelManagerForm(report);
                // Show is modeless, so this dialog stays open for another selection.
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error raised while closing is shown in a message rather than propagated.
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
