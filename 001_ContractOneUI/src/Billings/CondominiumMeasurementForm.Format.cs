/*
 * Sets up the display of the form's DevExpress grid views: date formats and linked buttons for
 * viewDist, and full layouts for the measurement detail view, its line view and its undertaking
 * distribution view. Each of the three Format entry methods runs a fixed sequence on one view
 * field of the form. It binds lookup columns through FormatGrid, picks the visible columns, locks
 * read-only ones and sets number and date formats. It then attaches linked buttons, removes
 * invisible columns, groups, adds the localized menu and best-fits the widths. The helpers share
 * no state except those view fields, so each entry method must run after its view and columns
 * exist.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;
using System.Globalization;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumMeasurementForm
    {
        /// <summary>
        /// Gives the six date columns of viewDist one pattern, looked up once from the current UI
        /// culture name. All six columns share the same pattern, so the dates look alike across the
        /// grid.
        /// </summary>
        private void FormatDisplayColumns()
        {
            // The culture is read here, not cached, so a culture change before this call is
            // honored; the date pattern is not updated after it.
            var culture = CultureInfo.CurrentCulture.Name;
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.DateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDueDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.ReferenceDateInitial].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.ReferenceDateFinal].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        /// <summary>
        /// Wires the navigation buttons on viewDist. Contract and measurement links go through the
        /// shared LinkedButtonHelper, while the card-code and document-entry columns get library
        /// link targets directly.
        /// </summary>
        private void SetLinkedButtons(LinkedButtonHelper buttonHelper)
        {
            buttonHelper.SetContract(viewDist, CondominiumMeasurementViewModel.FieldsName.ContractId);
            buttonHelper.SetMeasurement(viewDist, CondominiumMeasurementViewModel.FieldsName.MeasurementId);
            // All three card-code columns (owner, order and invoice) point to the same business
            // partner link object.
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.OwnerCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
            // Document-entry columns link to the document type their field refers to: order
            // entries to lf_Order and invoice entries to lf_Invoice.
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Order);
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Invoice);
        }

        /// <summary>
        /// Builds the measurement detail grid. The setup steps run in this order for a reason:
        /// field-name lookups in the earlier helpers reach columns outside the visible list, such
        /// as ReferenceDateInitial. Grouping and best fit act on the final column set.
        /// </summary>
        private void FormatGridCondMsr(DBContractOne db, string companyDb, LinkedButtonHelper buttonHelper)
        {
            // This step comes first because it passes the two lookup parameters to FormatGrid,
            // which prepares the view's columns for the model type. Later steps address those
            // columns by field name.
            SetFormatGridCondMsr(db, companyDb);
            SetColumnsVisibleCondMsr();
            SetColumnsReadOnlyCondMsr();
            FormatNumericColumnsCondMsr();
            FormatDisplayColumnsCondMsr();
            SetLinkedButtonsCondMsr(buttonHelper);

            // The removal comes after every name-based lookup above, so none of those lookups runs
            // against a column that has already been dropped.
            GridViewFormatHelper.RemoveInvisibleColumns(viewCondMsrDetail);

            // Grouping by ContractId gathers the measurement rows under one group row per
            // contract. ContractId is in the visible list, so it survives the removal above.
            viewCondMsrDetail.Columns[CondominiumMeasurementDetail.FieldsName.ContractId].Group();

            viewCondMsrDetail.CreateMenuLocalized();

            // Best fit runs last, so the widths account for the final formats, grouping and
            // remaining columns.
            viewCondMsrDetail.BestFitColumns();
        }

        /// <summary>
        /// Turns the status and provision-type columns into lookups. Each parameter pairs a grid
        /// field with the ID and Description field names of its domain table type, and FormatGrid
        /// receives both together with the model type.
        /// </summary>
        private void SetFormatGridCondMsr(DBContractOne db, string companyDb)
        {
            var formatParamMsrStatus = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementStatus>(db, CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementStatus, TableAdapterDomain<CondominiumMeasurementStatusEnum>.FieldsName.ID, TableAdapterDomain<CondominiumMeasurementStatusEnum>.FieldsName.Description);
            var formatParamProvType = GridViewExtensionAdapter.CreateFormatGridParam<ClassificationProvisionType>(db, CondominiumMeasurementDetail.FieldsName.ClassificationProvisionType, TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID, TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description);

            // Both parameters go to FormatGrid in a single call, so one FormatGrid call formats
            // both lookup columns.
            viewCondMsrDetail.FormatGrid<CondominiumMeasurementDetail>(db, formatParamMsrStatus, formatParamProvType);

        }

        /// <summary>
        /// Only these nine fields stay visible in the measurement grid. A column used elsewhere in
        /// this setup but missing here, such as ReferenceDateInitial, still gets formatted before
        /// the removal step.
        /// </summary>
        private void SetColumnsVisibleCondMsr()
        {
            var columnsVisible = new List<string>()
            {
                CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementStatus,
                CondominiumMeasurementDetail.FieldsName.ContractId,
                CondominiumMeasurementDetail.FieldsName.ClassificationProvisionType,
                CondominiumMeasurementDetail.FieldsName.MeasurementId,
                CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDocTotal,
                CondominiumMeasurementDetail.FieldsName.DateAdd,
                CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDueDate,
                CondominiumMeasurementDetail.FieldsName.BusinessPlaceId,
                CondominiumMeasurementDetail.FieldsName.BusinessPlaceName
            };

            viewCondMsrDetail.SetVisbleOnly(columnsVisible);
        }

        /// <summary>
        /// ContractId and MeasurementId are locked, and they are the same two fields that
        /// SetLinkedButtonsCondMsr turns into links.
        /// </summary>
        private void SetColumnsReadOnlyCondMsr()
        {
            List<string> columnsReadOnly = new()
            {
                CondominiumMeasurementDetail.FieldsName.ContractId,
                CondominiumMeasurementDetail.FieldsName.MeasurementId
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewCondMsrDetail, columnsReadOnly, true);
        }

        /// <summary>
        /// The document total uses the "n6" numeric format. For example, 1234.5 shows as
        /// 1,234.500000 under an en-US culture, with group separators and six decimals.
        /// </summary>
        private void FormatNumericColumnsCondMsr()
        {
            var currencyColumns = new List<string>() { CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDocTotal };

            GridViewFormatHelper.FormatNumericColumn(viewCondMsrDetail, "n6", currencyColumns);
        }

        /// <summary>
        /// Applies the culture's date pattern to the four date columns of the detail model,
        /// following the same approach as FormatDisplayColumns does for viewDist.
        /// </summary>
        private void FormatDisplayColumnsCondMsr()
        {
            var culture = CultureInfo.CurrentCulture.Name;
            viewCondMsrDetail.Columns[CondominiumMeasurementDetail.FieldsName.DateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewCondMsrDetail.Columns[CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDueDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewCondMsrDetail.Columns[CondominiumMeasurementDetail.FieldsName.ReferenceDateInitial].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewCondMsrDetail.Columns[CondominiumMeasurementDetail.FieldsName.ReferenceDateFinal].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        /// <summary>
        /// The contract and measurement links use the same helper calls as viewDist, here applied
        /// to the detail model's field names.
        /// </summary>
        private void SetLinkedButtonsCondMsr(LinkedButtonHelper buttonHelper)
        {
            buttonHelper.SetContract(viewCondMsrDetail, CondominiumMeasurementDetail.FieldsName.ContractId);
            buttonHelper.SetMeasurement(viewCondMsrDetail, CondominiumMeasurementDetail.FieldsName.MeasurementId);
        }

        /// <summary>
        /// Builds the line grid using the same step order as FormatGridCondMsr, without date
        /// formatting or grouping. Lines stay a flat list, and linked buttons need no helper here.
        /// </summary>
        private void FormatGridCondMsrLine(DBContractOne db, string companyDb)
        {
            SetFormatGridCondMsrLine(db, companyDb);
            SetColumnsVisibleCondMsrLine();
            SetColumnsReadOnlyCondMsrLine();
            FormatNumericColumnsCondMsrLine();
            // The item link is the only button on this view, so this step takes no
            // LinkedButtonHelper.
            SetLinkedButtonsCondMsrLine();

            GridViewFormatHelper.RemoveInvisibleColumns(viewCondMsrLineDetail);

            viewCondMsrLineDetail.CreateMenuLocalized();

            viewCondMsrLineDetail.BestFitColumns();
        }

        private void SetFormatGridCondMsrLine(DBContractOne db, string companyDb)
        {
            // Only the index type column is a lookup here. Its parameter pairs
            // CondominiumIndexTypeId with the ID and Description fields of the index type domain
            // table.
            var formatParamIndexType = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumIndexType>(db, CondominiumMeasurementLineDetail.FieldsName.CondominiumIndexTypeId, TableAdapterDomain<CondominiumIndexTypeEnum>.FieldsName.ID, TableAdapterDomain<CondominiumIndexTypeEnum>.FieldsName.Description);

            viewCondMsrLineDetail.FormatGrid<CondominiumMeasurementLineDetail>(db, formatParamIndexType);

        }

        /// <summary>
        /// Four columns stay visible. PriceUnit is formatted in FormatNumericColumnsCondMsrLine but
        /// is not in this list.
        /// </summary>
        private void SetColumnsVisibleCondMsrLine()
        {
            var columnsVisible = new List<string>()
            {
                CondominiumMeasurementLineDetail.FieldsName.ItemCode,
                CondominiumMeasurementLineDetail.FieldsName.ItemName,
                CondominiumMeasurementLineDetail.FieldsName.MeasurementValue,
                CondominiumMeasurementLineDetail.FieldsName.CondominiumIndexTypeId
            };

            viewCondMsrLineDetail.SetVisbleOnly(columnsVisible);
        }

        /// <summary>
        /// Only ItemCode is locked. MeasurementValue and the index type stay editable in this view.
        /// </summary>
        private void SetColumnsReadOnlyCondMsrLine()
        {
            List<string> columnsReadOnly = new()
            {
                CondominiumMeasurementLineDetail.FieldsName.ItemCode,
            };
            GridViewFormatHelper.SetReadOnlyColumns(viewCondMsrLineDetail, columnsReadOnly, true);
        }

        /// <summary>
        /// Unit price and measurement value both use six decimals. For example, 0.125 shows as
        /// 0.125000.
        /// </summary>
        private void FormatNumericColumnsCondMsrLine()
        {
            var currencyColumns = new List<string>() { CondominiumMeasurementLineDetail.FieldsName.PriceUnit, CondominiumMeasurementLineDetail.FieldsName.MeasurementValue };

            GridViewFormatHelper.FormatNumericColumn(viewCondMsrLineDetail, "n6", currencyColumns);
        }

        /// <summary>
        /// ItemCode is both read-only and linked, so the item can be opened from the grid but not
        /// changed there.
        /// </summary>
        private void SetLinkedButtonsCondMsrLine()
        {
            viewCondMsrLineDetail.Columns[CondominiumMeasurementLineDetail.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);
        }

        /// <summary>
        /// Builds the undertaking distribution grid using the same step order as the other views.
        /// The CondDist helpers act on viewCondMsrUndkDetail even though their names point to a
        /// distribution.
        /// </summary>
        private void FormatGridCondMsrUndertakingDetail(DBContractOne db, string companyDb)
        {
            SetFormatGridCondDist(db, companyDb);
            SetColumnsVisibleCondDist();
            SetColumnsReadOnlyCondDist();
            FormatNumericColumnsCondDist();
            FormatDisplayColumnsCondDist();
            SetLinkedButtonsCondDist();

            GridViewFormatHelper.RemoveInvisibleColumns(viewCondMsrUndkDetail);

            // Rows are grouped by undertaking code. UndertakingCode is the first visible field,
            // and this call makes it the group level.
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.UndertakingCode].Group();

            viewCondMsrUndkDetail.CreateMenuLocalized();

            viewCondMsrUndkDetail.BestFitColumns();
        }

        private void SetFormatGridCondDist(DBContractOne db, string companyDb)
        {
            // Three lookup columns are set up: owner status, order document status and invoice
            // document status. Each one gets its own parameter, even when two of them share a
            // domain type.
            var formatParamOwnerStatus = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementOwnerStatus>(db, CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerStatus, TableAdapterDomain<CondominiumMeasurementOwnerStatusEnum>.FieldsName.ID, TableAdapterDomain<CondominiumMeasurementOwnerStatusEnum>.FieldsName.Description);
            var formatParamOrderDocStatus = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementDocStatus>(db, CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocStatus, TableAdapterDomain<CondominiumMeasurementDocStatusEnum>.FieldsName.ID, TableAdapterDomain<CondominiumMeasurementDocStatusEnum>.FieldsName.Description);
            // Order and invoice status both resolve through CondominiumMeasurementDocStatus, but
            // each parameter is bound to its own field name.
            var formatParamInvoiceDocStatus = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementDocStatus>(db, CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocStatus, TableAdapterDomain<CondominiumMeasurementDocStatusEnum>.FieldsName.ID, TableAdapterDomain<CondominiumMeasurementDocStatusEnum>.FieldsName.Description);

            viewCondMsrUndkDetail.FormatGrid<CondominiumMeasurementUndertakingDetail>(db, formatParamOwnerStatus, formatParamOrderDocStatus, formatParamInvoiceDocStatus);

        }

        /// <summary>
        /// These sixteen fields stay visible. CondominiumMeasurementInvoiceDocTotal is formatted
        /// later but is not listed here.
        /// </summary>
        private void SetColumnsVisibleCondDist()
        {
            var columnsVisible = new List<string>()
            {
                CondominiumMeasurementUndertakingDetail.FieldsName.UndertakingCode,
                CondominiumMeasurementUndertakingDetail.FieldsName.UndertakingName,
                CondominiumMeasurementUndertakingDetail.FieldsName.DistributionPrct,
                CondominiumMeasurementUndertakingDetail.FieldsName.DistributionValue,
                CondominiumMeasurementUndertakingDetail.FieldsName.ProductCode,
                CondominiumMeasurementUndertakingDetail.FieldsName.ProductName,
                CondominiumMeasurementUndertakingDetail.FieldsName.ProductTypeDesc,
                CondominiumMeasurementUndertakingDetail.FieldsName.CalculationIndex,
                CondominiumMeasurementUndertakingDetail.FieldsName.TransferValue,
                CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardCode,
                CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardName,
                CondominiumMeasurementUndertakingDetail.FieldsName.PercentageParticipation,
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerDocTotal,
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerStatus,
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocEntry,
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocEntry,
            };

            viewCondMsrUndkDetail.SetVisbleOnly(columnsVisible);
        }

        /// <summary>
        /// The order and invoice document entries and the owner card code are locked. These are the
        /// columns whose values point to other records.
        /// </summary>
        private void SetColumnsReadOnlyCondDist()
        {
            List<string> columnsReadOnly = new()
            {
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocEntry,
                CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocEntry,
                CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardCode
            };
            GridViewFormatHelper.SetReadOnlyColumns(viewCondMsrUndkDetail, columnsReadOnly, true);
        }

        /// <summary>
        /// Money and index values get six decimals, and percentage fields get two decimals. The "n"
        /// format adds no percent sign.
        /// </summary>
        private void FormatNumericColumnsCondDist()
        {
            var quantityColumns = new List<string>() { CondominiumMeasurementUndertakingDetail.FieldsName.DistributionValue, CondominiumMeasurementUndertakingDetail.FieldsName.CalculationIndex, CondominiumMeasurementUndertakingDetail.FieldsName.TransferValue, CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerDocTotal, CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocTotal };
            var percialColumn = new List<string>() { CondominiumMeasurementUndertakingDetail.FieldsName.DistributionPrct, CondominiumMeasurementUndertakingDetail.FieldsName.PercentageParticipation };

            // For example, a transfer value of 250 shows as 250.000000 under an en-US culture.
            GridViewFormatHelper.FormatNumericColumn(viewCondMsrUndkDetail, "n6", quantityColumns);
            // For example, a participation of 12.5 shows as 12.50, without scaling by 100, unlike
            // the "p" format.
            GridViewFormatHelper.FormatNumericColumn(viewCondMsrUndkDetail, "n2", percialColumn);

        }

        /// <summary>
        /// Only the order and invoice creation dates are formatted on this view. Both take the
        /// pattern for the current culture name.
        /// </summary>
        private void FormatDisplayColumnsCondDist()
        {
            var culture = CultureInfo.CurrentCulture.Name;
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }
    }
}
