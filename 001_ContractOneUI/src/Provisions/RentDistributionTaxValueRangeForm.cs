/*
 * Shows one tax value range and the rent distribution rows it covers, as a view-only dialog whose
 * header editors are all disabled by the designer. The constructor maps range fields to editors,
 * sets up the grid's columns, wires the classification chooser, copies the range into the header
 * and then binds the rows. SetBinds has to run before FillControls, because FillControls fills
 * only the editors registered in _binds.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionTaxValueRangeForm : Form
    {
        public RentDistributionTaxValueRangeForm(List<RentDistribution> rentDistributions, RentDistributionTaxValueRange taxValueRange)
        {
            InitializeComponent();

            var companyDb = Program.GetCompanyDb();
            var db = new ContractOne.DI.Factory.DBContractOne();

            SetBinds();
            FormatGridRentDist(db);
            CreateChooserClassification();

            _binds.FillControls(taxValueRange);

            FillGrid(rentDistributions);
        }

        private void FormatGridRentDist(ContractOne.DI.Factory.DBContractOne db)
        {
            // FormatGrid builds the view's columns from the RentDistribution type; the lookups by
            // field name below depend on those columns existing.
            viewRentDist.FormatGrid<RentDistribution>(db);

            var visibleColumns = new List<string>
            {
                RentDistribution.FieldsName.UndertakingCode,
                RentDistribution.FieldsName.UndertakingName,
                RentDistribution.FieldsName.ProductCode,
                RentDistribution.FieldsName.ProductName,
                RentDistribution.FieldsName.Weight,
                RentDistribution.FieldsName.TransferValue,
                RentDistribution.FieldsName.PercentageParticipationRent,
                RentDistribution.FieldsName.RentTotal,
                RentDistribution.FieldsName.TaxSum,
                RentDistribution.FieldsName.BeneficiaryCardCode
            };

            var readOnlyColumns = new List<string>
            {
                RentDistribution.FieldsName.BeneficiaryCardCode
            };

            viewRentDist.Columns[RentDistribution.FieldsName.BeneficiaryCardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            // Only the listed fields stay visible. ContractId is not in the list, yet it is
            // grouped at the end, so rows cluster by contract without showing that column.
            viewRentDist.SetVisbleOnly(visibleColumns);

            viewRentDist.SetReadOnlyColumns(readOnlyColumns, true);

            // Weight and RentTotal show six decimals, while the other numeric columns keep their
            // default format.
            viewRentDist.FormatNumericColumn("n6", RentDistribution.FieldsName.Weight);
            viewRentDist.FormatNumericColumn("n6", RentDistribution.FieldsName.RentTotal);
           
            viewRentDist.Columns[RentDistribution.FieldsName.ContractId].Group();
        }

        private void CreateChooserClassification()
        {
            var classification = DBContractOne.CreateObject<Classification>();

            var query = new TableQuery(classification);
            // The chooser lists only classifications whose TypeId is Buy (the rent contracts are provider contracts).
            query.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));

            // The chooser writes the picked Id into txtClassificationId and the Name into
            // txtClassificationDesc. It lists only those two columns.
            var chooserProduct = new ChooseFromListHelper(this.txtClassificationId, this.txtClassificationDesc, query, Classification.FieldsName.Id, Classification.FieldsName.Name, "Procurar Classificação");
            chooserProduct.VisbleColumns.AddRange(new List<string>() { Classification.FieldsName.Id, Classification.FieldsName.Name });
        }

        private void SetBinds()
        {
            // Keys are RentDistributionTaxValueRange field names. Dictionary.Add throws on a
            // duplicate key, so SetBinds can run only once per form.
            _binds.Add(RentDistributionTaxValueRange.FieldsName.BusinessPlaceId, txtBplId);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.BusinessPlaceName, txtBplName);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.CardCode, txtCardCode);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.CardName, txtCardName);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.ClassificationId, txtClassificationId);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.ValueFrom, txtValueFrom);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.Deduct, txtDeduct);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.Rate, txtRate);
            _binds.Add(RentDistributionTaxValueRange.FieldsName.TaxBase, txtTaxBase);
        }

        private void FillGrid(List<RentDistribution> rentDistributions)
        {
            // The list is bound as is, and BestFitColumns runs after binding so widths follow the
            // loaded values. Groups are expanded so every contract's rows show at once.
            gridRentDist.DataSource = rentDistributions;
            viewRentDist.BestFitColumns();
            viewRentDist.ExpandAllGroups();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing on the form is read back here; the caller only learns that the dialog
                // ended with OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
