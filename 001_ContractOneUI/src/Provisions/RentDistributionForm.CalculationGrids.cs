/*
 * Sets up the grid views of the rent distribution form, with one method per view. Most methods
 * follow the same steps. FormatGrid<T> builds the view's columns from an entity type and the given
 * database, sometimes with lookup parameters that pair a grid field with a source's key and
 * description fields. A list of FieldsName constants then goes to SetVisbleOnly, and further calls
 * mark read-only columns, attach linked buttons to handlers or linked objects, add summaries and
 * set numeric or date formats. Single columns are reached by field name through the Columns
 * indexer, so those calls come after FormatGrid.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm
    {
        /// <summary>
        /// Unlike the other methods here, this one calls no FormatGrid, so it only filters the
        /// columns viewLine already has. The sixteen listed fields are the ones left visible.
        /// </summary>
        void SetGridLineFieldsVisible()
        {    
            var visibleFields = new List<string>
            {
                BillingCalculation.FieldsName.DocId,
                BillingCalculation.FieldsName.ItemCode,
                BillingCalculation.FieldsName.ItemName,
                BillingCalculation.FieldsName.DueDate,
                BillingCalculation.FieldsName.NegotiationType,
                BillingCalculation.FieldsName.BaseValue,
                BillingCalculation.FieldsName.NegotiatedValue,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DocTotalAfterDiscount,
                BillingCalculation.FieldsName.CalculationTypeId,
                BillingCalculation.FieldsName.BillingType,
                BillingCalculation.FieldsName.RecurrenceType,
                BillingCalculation.FieldsName.SourceId,
                BillingCalculation.FieldsName.ReferenceDateInitial,
                BillingCalculation.FieldsName.ReferenceDateFinal,
                BillingCalculation.FieldsName.Guaranteed,
            };

            viewLine.SetVisbleOnly(visibleFields);
        }

        /// <summary>
        /// Builds viewCntLine from BillingCalculation and keeps only quantity, unit price, total
        /// and due date visible.
        /// </summary>
        void FormatGridCntLine(DBContractOne db)
        {  
            viewCntLine.FormatGrid<BillingCalculation>(db);

            var visibleFields = new List<string>
            { 
                BillingCalculation.FieldsName.Quantity,
                BillingCalculation.FieldsName.PriceUnit,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate,
            };

            viewCntLine.SetVisbleOnly(visibleFields);
        }

        /// <summary>
        /// Builds the expense grid from BillingCalculationExpense rather than BillingCalculation,
        /// so its field names come from that type's FieldsName.
        /// </summary>
        void FormatGridExpense(DBContractOne db)
        {   
            viewExpense.FormatGrid<BillingCalculationExpense>(db);

            var visibleFields = new List<string>
            {
                BillingCalculationExpense.FieldsName.Quantity,
                BillingCalculationExpense.FieldsName.PriceUnit,
                BillingCalculationExpense.FieldsName.DocTotal,
                BillingCalculationExpense.FieldsName.Period,
            };

            viewExpense.SetVisbleOnly(visibleFields);

            // The summary is placed on DocTotal, which is one of the four fields kept visible just
            // above.
            viewExpense.SetSummary(BillingCalculationExpense.FieldsName.DocTotal);
        }

        /// <summary>
        /// Builds the expression grid, where ExpLineSourceId is tied to a lookup source instead of
        /// shown as a raw value.
        /// </summary>
        void FormatGridExpression(DBContractOne db)
        {  
            // The parameter pairs the grid field ExpLineSourceId with the line-source table's ID
            // and Description fields. It has to exist before FormatGrid because it is passed into
            // that call.
            var gridLists = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Settings.DocumentExpressions.DocumentExpressionLineSource>(
                db,
                BillingCalculationExpression.FieldsName.ExpLineSourceId,
                TableAdapterDomain<ContractOne.DI.Settings.DocumentExpressions.DocumentExpressionLineSourceEnum>.FieldsName.ID,
                TableAdapterDomain<ContractOne.DI.Settings.DocumentExpressions.DocumentExpressionLineSourceEnum>.FieldsName.Description);
            
            viewExpression.FormatGrid<BillingCalculationExpression>(db, gridLists);

            var visibleFields = new List<string>
            {
                BillingCalculationExpression.FieldsName.DocFieldDescription,
                BillingCalculationExpression.FieldsName.DocValue,
                BillingCalculationExpression.FieldsName.ExpLineSourceId,
            };

            viewExpression.SetVisbleOnly(visibleFields);

            // n4 is the .NET numeric format with group separators and four decimals, so a DocValue
            // of 1234.5 shows as 1,234.5000 under an en-US culture.
            viewExpression.FormatNumericColumn("n4", BillingCalculationExpression.FieldsName.DocValue);
        }

        /// <summary>
        /// Builds the installment grid, where GuaranteedMinimumTotal carries a link.
        /// </summary>
        void FormatGridInstallment(DBContractOne db)
        {
            viewInstallment.FormatGrid<BillingCalculation>(db);

            var visibleFields = new List<string>
            {
                BillingCalculation.FieldsName.Sequence,
                BillingCalculation.FieldsName.BaseValue,
                BillingCalculation.FieldsName.GuaranteedMinimumTotal,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate,
                BillingCalculation.FieldsName.DateBilling,
            };

            var readOnlyFields = new List<string>
            {
                BillingCalculation.FieldsName.GuaranteedMinimumTotal,
            };

            viewInstallment.SetVisbleOnly(visibleFields);
            // A click on GuaranteedMinimumTotal goes to lnkGuaranteedMinimumTotal_OnClick. The
            // same column is then the only entry in the list passed to SetReadOnlyColumns.
            viewInstallment.Columns[BillingCalculation.FieldsName.GuaranteedMinimumTotal].SetLinkedButton(lnkGuaranteedMinimumTotal_OnClick);
            viewInstallment.SetReadOnlyColumns(readOnlyFields);
        }

        /// <summary>
        /// Builds the measurement grid, whose DocId column gets a custom caption and a link.
        /// </summary>
        void FormatGridMeasurement(DBContractOne db)
        {
            viewMeasurement.FormatGrid<BillingCalculation>(db);

            var visibleFields = new List<string>
            {
                BillingCalculation.FieldsName.DocId,
                BillingCalculation.FieldsName.TaxTotal,
                BillingCalculation.FieldsName.DiscTotal,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate,
            };

            // Only the header text changes. The column keeps its DocId field name, which the
            // linked button, the visible list and the read-only list all still use.
            viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].Caption = "Medição";
            viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].SetLinkedButton(lnkMeasurement_OnClick);
            viewMeasurement.SetVisbleOnly(visibleFields);
            // After the visible set is fixed, SetAllEditable(false) is applied to the whole view,
            // and DocId is then also passed to SetReadOnlyColumns.
            viewMeasurement.SetAllEditable(false);

            // Campos somente leitura
            var readOnlyFields = new List<string>
            {
                BillingCalculation.FieldsName.DocId,
            };

            viewMeasurement.SetReadOnlyColumns(readOnlyFields);
        }

        /// <summary>
        /// Unlike the other formatters, this one also takes a GridViewExtensionsHelper. Two lookup
        /// parameters come from it, for the sale report value source and the range type, and are
        /// forwarded to FormatGrid.
        /// </summary>
        void FormatGridCalcSaleReport(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            var saleRepValueSource = extensions.GetSaleRepValueSource();
            var saleRepRangeType = extensions.GetSaleRepRangeType();

            viewCalcSaleReport.FormatGrid<BillingCalculation>(
                db,
                saleRepValueSource,
                saleRepRangeType);
            
            var visibleFields = new List<string>
            {
                BillingCalculation.FieldsName.SaleReportTotal,
                BillingCalculation.FieldsName.Quantity,
                BillingCalculation.FieldsName.GuaranteedTotal,
                BillingCalculation.FieldsName.DocTotal,
            };

            var editableFields = new List<string>
            {
                BillingCalculation.FieldsName.SaleReportTotal,
                BillingCalculation.FieldsName.GuaranteedTotal,
                BillingCalculation.FieldsName.DocTotal,
            };

            // Each of the three columns gets its own click handler: report total, guaranteed
            // total, and DocTotal, which opens the report range.
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.SaleReportTotal].SetLinkedButton(lnkSaleReportTotal_OnClick);
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.GuaranteedTotal].SetLinkedButton(lnkGuaranteedTotal_OnClick);
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.DocTotal].SetLinkedButton(lnkReportRange_OnClick);           

            viewCalcSaleReport.SetVisbleOnly(visibleFields);
            // The list named editableFields is the one handed to SetReadOnlyColumns here. It
            // covers the same three columns that carry linked buttons.
            viewCalcSaleReport.SetReadOnlyColumns(editableFields);
        }

        /// <summary>
        /// Builds the expense application grid from BillingCalculationExpApp.
        /// </summary>
        void FormatGridExpApp(DBContractOne db)
        {  
            viewExpApp.FormatGrid<BillingCalculationExpApp>(db);

            var visibleFields = new List<string>
            {
                BillingCalculationExpApp.FieldsName.ItemLineTransferValue,
                BillingCalculationExpApp.FieldsName.AppItemCode,
                BillingCalculationExpApp.FieldsName.AppItemName,
            };

            var readOnlyFields = new List<string>
            {
                BillingCalculationExpApp.FieldsName.AppItemCode,
            };

            // AppItemCode links to BoLinkedObject.Item rather than to a form handler, and it is
            // also the only read-only column. The summary goes on ItemLineTransferValue.
            viewExpApp.Columns[BillingCalculationExpApp.FieldsName.AppItemCode].SetLinkedButton(BoLinkedObject.Item);
            viewExpApp.SetVisbleOnly(visibleFields);
            viewExpApp.SetSummary(BillingCalculationExpApp.FieldsName.ItemLineTransferValue);
            viewExpApp.SetReadOnlyColumns(readOnlyFields);
        }

        /// <summary>
        /// Builds the rent distribution grid with thirteen visible fields, two linked columns and
        /// rows grouped by product.
        /// </summary>
        void FormatGridRentDist(DBContractOne db)
        {
            viewRentDist.FormatGrid<RentDistribution>(db);

            var visibleFields = new List<string>
            {
                RentDistribution.FieldsName.UndertakingCode,
                RentDistribution.FieldsName.UndertakingName,
                RentDistribution.FieldsName.DistributionPrct,
                RentDistribution.FieldsName.DistributionValue,
                RentDistribution.FieldsName.ProductCode,
                RentDistribution.FieldsName.ProductName,
                RentDistribution.FieldsName.Weight,
                RentDistribution.FieldsName.TransferValue,
                RentDistribution.FieldsName.BeneficiaryCardCode,
                RentDistribution.FieldsName.BeneficiaryCardName,
                RentDistribution.FieldsName.PercentageParticipationRent,
                RentDistribution.FieldsName.RentTotal,
                RentDistribution.FieldsName.TaxSum,
            };

            var readOnlyFields = new List<string>
            {
                RentDistribution.FieldsName.BeneficiaryCardCode,
                RentDistribution.FieldsName.TaxSum,
            };

            // BeneficiaryCardCode links to BoLinkedObject.Bp, while TaxSum opens
            // lnkTaxValueRange_OnClick. Both are listed as read-only below.
            viewRentDist.Columns[RentDistribution.FieldsName.BeneficiaryCardCode].SetLinkedButton(BoLinkedObject.Bp);
            viewRentDist.Columns[RentDistribution.FieldsName.TaxSum].SetLinkedButton(lnkTaxValueRange_OnClick);
            viewRentDist.SetVisbleOnly(visibleFields);
            viewRentDist.SetReadOnlyColumns(readOnlyFields);

            // n6 shows six decimals with group separators, so a Weight of 0.125 displays as
            // 0.125000. RentTotal gets the same format and also the summary.
            viewRentDist.FormatNumericColumn("n6", RentDistribution.FieldsName.Weight);
            viewRentDist.FormatNumericColumn("n6", RentDistribution.FieldsName.RentTotal);
            viewRentDist.SetSummary(RentDistribution.FieldsName.RentTotal);
            // Group() runs last, on a column that is in the visible list. Rows are therefore shown
            // grouped by product code, with the settings above already in place.
            viewRentDist.Columns[RentDistribution.FieldsName.ProductCode].Group();
        }

        #region RentMeasurementFormatGrid

        /// <summary>
        /// Public entry point for the rent measurement grid. The four helpers run in this order
        /// because each of the last three addresses columns by field name, and those columns exist
        /// only after SetGridViewRentMeasurement.
        /// </summary>
        public void FormatGridRentMeasurementPartial(DBContractOne db)
        {
            SetGridViewRentMeasurement(db);
            RentMeasurementFieldsVisible();
            RentMeasurementFieldsReadOnly();
            SetRentMeasurementLinkedButton();

            // dd/MM/yyyy shows a two-digit day, a two-digit month and a four-digit year separated
            // by slashes. It is applied to the three date columns, which are all in the visible
            // list.
            viewRentMsrPartialAllow.Columns[RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateInitial].DisplayFormat.FormatString = "dd/MM/yyyy";

            viewRentMsrPartialAllow.Columns[RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateFinal].DisplayFormat.FormatString = "dd/MM/yyyy";

            viewRentMsrPartialAllow.Columns[RentMeasurementPartial.FieldsName.RentMeasurementDueDate].DisplayFormat.FormatString = "dd/MM/yyyy";

            // Runs after visibility and formats are set, so column widths fit the final visible
            // set.
            viewRentMsrPartialAllow.BestFitColumns();
        }

        /// <summary>
        /// Builds five lookup parameters and passes them all to a single FormatGrid call.
        /// </summary>
        private void SetGridViewRentMeasurement(DBContractOne db)
        {
            // Each parameter names the grid field on RentMeasurementPartial, then the source's key
            // field and display field, here company Id and CompanyName.
            var companyParam = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Settings.CompanySource>(
                db,
                RentMeasurementPartial.FieldsName.RentMeasurementCompanyId,
                ContractOne.DI.Settings.CompanySource.FieldsName.Id,
                ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName);

            // The classification provision type uses the ID and Description fields of the
            // enum-backed table.
            var classificationTypeParam = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.ClassificationProvisionType>(
                db,
                RentMeasurementPartial.FieldsName.RentMeasurementClassificationProvisionType,
                TableAdapterDomain<ContractOne.DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.ID,
                TableAdapterDomain<ContractOne.DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.Description);

            var contractClassParam = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.Classification>(
                db,
                RentMeasurementPartial.FieldsName.ContractClassificationId,
                ContractOne.DI.Contracts.Classification.FieldsName.Id,
                ContractOne.DI.Contracts.Classification.FieldsName.Name);

            // The payment method and project lookups read from Program.GetCompanyDb() instead of
            // the form's db. Their sources are therefore looked up in that database.
            var contractPaymMethParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(
                Program.GetCompanyDb(),
                RentMeasurementPartial.FieldsName.ContractPaymentMethod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            var contractProjParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(
                Program.GetCompanyDb(),
                RentMeasurementPartial.FieldsName.ContractProjectId,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            // The order of the parameters after db is the order they were built above. All five go
            // into this one call.
            viewRentMsrPartialAllow.FormatGrid<RentMeasurementPartial>(
                db,
                companyParam,
                classificationTypeParam,
                contractClassParam,
                contractPaymMethParam,
                contractProjParam);
        }

        /// <summary>
        /// Keeps fifteen fields visible, including the three date columns that
        /// FormatGridRentMeasurementPartial formats afterwards.
        /// </summary>
        private void RentMeasurementFieldsVisible()
        {
            var visibleFields = new List<string>
            {
                RentMeasurementPartial.FieldsName.RentMeasurementContractId,
                RentMeasurementPartial.FieldsName.RentMeasurementClassificationProvisionType,
                RentMeasurementPartial.FieldsName.RentMeasurementCompanyId,
                RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateInitial,
                RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateFinal,
                RentMeasurementPartial.FieldsName.RentMeasurementDueDate,
                RentMeasurementPartial.FieldsName.RentMeasurementStatus,
                RentMeasurementPartial.FieldsName.ContractAlternateNumber,
                RentMeasurementPartial.FieldsName.ContractClassificationId,
                RentMeasurementPartial.FieldsName.ContractProjectId,
                RentMeasurementPartial.FieldsName.ContractPaymentMethod,
                RentMeasurementPartial.FieldsName.BusinessPlaceId,
                RentMeasurementPartial.FieldsName.BusinessPlaceName,
                RentMeasurementPartial.FieldsName.DocTotalToAllow,
                RentMeasurementPartial.FieldsName.DocTotalAllowed,
            };

            viewRentMsrPartialAllow.SetVisbleOnly(visibleFields);
        }

        /// <summary>
        /// RentMeasurementContractId is the only read-only column in this grid.
        /// </summary>
        private void RentMeasurementFieldsReadOnly()
        {
            var readOnlyFields = new List<string>
            {
                RentMeasurementPartial.FieldsName.RentMeasurementContractId,
            };

            viewRentMsrPartialAllow.SetReadOnlyColumns(readOnlyFields);
        }

        private void SetRentMeasurementLinkedButton()
        {
            // The contract link is attached to RentMeasurementContractId through _lnkButtonHelper.
            // This is the same column made read-only just before.
            _lnkButtonHelper.SetContract(viewRentMsrPartialAllow, RentMeasurementPartial.FieldsName.RentMeasurementContractId);
        }
        #endregion
    }
}
