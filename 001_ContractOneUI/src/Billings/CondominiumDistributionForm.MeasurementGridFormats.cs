/*
 * Sets up the grid views of the condominium distribution form: the measurement allowance grid, the
 * distribution grid, and the order and invoice grids. Each grid setup first calls FormatGrid on
 * the view, passing lookup parameters that pair an id column with a source type and its
 * descriptive field. It then restricts visible, read-only or editable columns, removes unwanted
 * ones and attaches linked buttons to id columns. In the distribution grid, a business-partner
 * choose-from-list writes the picked partner back into the selected row. Contract links go through
 * the shared _lnkButtonHelper.
 */
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.Helpers;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.Infra;
using ContractOne.DI.Settings;
using DevExpress.XtraEditors.Controls;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.UserFields;
using Obberel.UI.Grid;
using ContractOne.UI.Extensions;
using Obberel.UI;
using ContractOne.DI.Contracts;
using Obberel.UI.Reports;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Data;
using System.Text.Json;
using Obberel.UI.FormBase.ContentEditor.Bases;
using ContractOne.DI.Contracts.Billings.Exceptions;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Form
    {
        /// <summary>
        /// Builds five lookup parameters for the measurement allowance grid and applies them in a
        /// single FormatGrid call. Company, provision type and classification lookups read from the
        /// db argument. Payment method and project lookups read from the database returned by
        /// Program.GetCompanyDb().
        /// </summary>
        private void SetGridViewCondominiumMeasurement(DBContractOne db)
        {
            // Each parameter names the grid field holding the key, the key field in the source
            // type, and the source fields used as its description; here CompanyId is matched to
            // CompanySource.Id and described by CompanyName.
            var param1 = GridViewExtension.CreateFormatGridParam<CompanySource>(db,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementCompanyId,
                CompanySource.FieldsName.Id,
                new string[] { CompanySource.FieldsName.CompanyName });

            var param2 = GridViewExtensionAdapter.CreateFormatGridParam<ClassificationProvisionType>(db,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementClassificationProvisionType,
                ClassificationProvisionType.FieldsName.ID,
                new string[] { ClassificationProvisionType.FieldsName.Description });

            var param4 = GridViewExtension.CreateFormatGridParam<Classification>(db,
                CondominiumMeasurementPartial.FieldsName.ContractClassificationId,
                Classification.FieldsName.Id,
                new string[] { Classification.FieldsName.Name });

            // Payment methods and projects are looked up in the company database rather than in
            // db, so these two lookups depend on Program.GetCompanyDb().
            var param5 = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(),
                CondominiumMeasurementPartial.FieldsName.ContractPaymentMethod,
                PaymentMethod.FieldsName.PayMethCod,
                new string[] { PaymentMethod.FieldsName.Descript });

            var param6 = GridViewExtension.CreateFormatGridParam<ProjectCode>(Program.GetCompanyDb(),
                CondominiumMeasurementPartial.FieldsName.ContractProjectId,
                ProjectCode.FieldsName.PrjCode,
                new string[] { ProjectCode.FieldsName.PrjName });

            // The lookups take effect only when they are passed here; a parameter built above but
            // left out of this call has no effect on the grid.
            viewMsrPartialAllow.FormatGrid<CondominiumMeasurementPartial>(db,
                param1,
                param2,
                param4,
                param5,
                param6);
        }

        /// <summary>
        /// Passes the sixteen measurement columns the allowance grid should show, including both
        /// document totals, to SetVisbleOnly.
        /// </summary>
        private void CondominiumMeasurementFieldsVisible()
        {
            var lstColumnsName = new List<string>()
            {
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementContractId,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementClassificationProvisionType,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementCompanyId,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateInitial,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateFinal,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementDueDate,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementStatus,
                CondominiumMeasurementPartial.FieldsName.ContractAlternateNumber,
                CondominiumMeasurementPartial.FieldsName.ContractClassificationId,
                CondominiumMeasurementPartial.FieldsName.ContractProjectId,
                CondominiumMeasurementPartial.FieldsName.ContractPaymentMethod,
                CondominiumMeasurementPartial.FieldsName.BusinessPlaceId,
                CondominiumMeasurementPartial.FieldsName.BusinessPlaceName,
                CondominiumMeasurementPartial.FieldsName.DocTotalToAllow,
                CondominiumMeasurementPartial.FieldsName.DocTotalAllowed
            };

            viewMsrPartialAllow.SetVisbleOnly(lstColumnsName);
        }

        /// <summary>
        /// Marks the measurement id and contract id as read-only so the keys that tie each row to
        /// its measurement and contract cannot be edited in the grid.
        /// </summary>
        private void CondominiumMeasurementFieldsReadOnly()
        {
            var lstColumnsName = new List<string>()
            {
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementContractId
            };

            viewMsrPartialAllow.SetReadOnlyColumns(lstColumnsName);
        }

        /// <summary>
        /// Attaches the contract link button to the contract id column through the shared link
        /// helper, the same helper the order grid uses.
        /// </summary>
        private void SetCondominiumMeasurementLinkedButton()
        {
            _lnkButtonHelper.SetContract(viewMsrPartialAllow, CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementContractId);
        }

        /// <summary>
        /// Formats the distribution grid with no lookup parameters, wires the owner
        /// choose-from-list, then sets visibility, editability, number format, the DocTotal sum and
        /// grouping.
        /// </summary>
        private void FormatGridDistPartial(DBContractOne db)
        {
            viewDistPartial.FormatGrid<CondominiumDistribution>(db);

            // Runs after FormatGrid because it reads the OwnerCode and OwnerName columns from
            // viewDistPartial.
            FormatBusinesPartnerOwner();

            var columnVisibleNames = new List<string>()
            {
                CondominiumDistribution.FieldsName.UndertakingCode,
                CondominiumDistribution.FieldsName.UndertakingName,
                CondominiumDistribution.FieldsName.DistributionPrct,
                CondominiumDistribution.FieldsName.DistributionValue,
                CondominiumDistribution.FieldsName.ProductCode,
                CondominiumDistribution.FieldsName.ProductName,
                CondominiumDistribution.FieldsName.TransferValue,
                CondominiumDistribution.FieldsName.OwnerCode,
                CondominiumDistribution.FieldsName.OwnerName,
                CondominiumDistribution.FieldsName.PercentageParticipation,
                CondominiumDistribution.FieldsName.DocTotal
            };

            // Only the owner code and name are editable; a new owner is normally set through the
            // choose-from-list, whose handler fills both fields together.
            var columnsEditable = new List<string>()
            {
                CondominiumDistribution.FieldsName.OwnerCode,
                CondominiumDistribution.FieldsName.OwnerName
            };

            // Gives the owner code a business partner link button, so the code can open its
            // partner record as well as be edited.
            viewDistPartial.Columns[CondominiumDistribution.FieldsName.OwnerCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            viewDistPartial.SetVisbleOnly(columnVisibleNames);
            viewDistPartial.SetEditableOnly(columnsEditable);
            // Row totals show six decimals while the group footer sum below uses two; for example
            // 10.1234565 shows as 10.123457 in the row (n6 rounds), and a sum of 10.1234565 + 5.5
            // shows as 15.62.
            viewDistPartial.FormatNumericColumn("n6", CondominiumDistribution.FieldsName.DocTotal);
            viewDistPartial.SetSummary(CondominiumDistribution.FieldsName.DocTotal, SummaryItemType.Sum, "{0:n2}");

            // Grouping by product code makes the footer sum appear per product group as well as
            // for the whole grid.
            viewDistPartial.Columns[CondominiumDistribution.FieldsName.ProductCode].Group();
        }

        /// <summary>
        /// Builds a choose-from-list over business partners of card type cLid from the company
        /// database, bound to the owner code and owner name columns.
        /// </summary>
        private void FormatBusinesPartnerOwner()
        {
            var dbName = Program.GetCompanyDb();

            var queryBP = new BusinessPartnerService().GetBusinessPartner(Obberel.DI.B1.BusinessPartners.eCardType.cLid, dbName);
            // The helper binds the partner's CardCode to OwnerCode and CardName to OwnerName; the
            // last argument is the translated search title.
            var choose = new ChooseFromListHelper(viewDistPartial.Columns[CondominiumDistribution.FieldsName.OwnerCode],
                viewDistPartial.Columns[CondominiumDistribution.FieldsName.OwnerName],
                queryBP,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
                "Procurar por Parceiros de Negócios".i18n());
            // Limits the list shown to the user to the partner code and name columns.
            choose.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            choose.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);

            // Subscribes the handler that copies the chosen partner into the selected distribution
            // row.
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Copies CardCode and CardName from the chosen record into the selected
        /// CondominiumDistribution, then refreshes the grid.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var distribution = viewDistPartial.GetSelected<CondominiumDistribution>();

                // With no selected row the chosen record is discarded and nothing is marked.
                if (distribution == null) return;
                // The row is marked through SetModifyState before its owner fields are
                // overwritten.
                distribution.SetModifyState();

                distribution.OwnerCode = e.Record.Field<string>(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
                distribution.OwnerName = e.Record.Field<string>(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);

                // Redraws the grid so the new owner code and name appear in the row.
                viewDistPartial.RefreshData();
            }
            catch (Exception ex)
            {
                // Errors are shown as a long error message on the status bar and are not rethrown,
                // so the event source carries on.
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Long, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }


        /// <summary>
        /// Formats the order grid: FormatGrid with lookups comes first, then visibility, read-only
        /// columns, column removal and link buttons, then culture-based date formats, grouping and
        /// column widths.
        /// </summary>
        public void FormatGridMsrOrder(DBContractOne db)
        {
            SetGridViewCondominiumMsrOrder(db);
            CondominiumMsrOrderFieldsVisible();
            CondominiumMsrOrderFieldsReadOnly();
            RemoveColumnsCondominiumMsrOrder();
            SetCondominiumMsrOrderLinkedButton();

            // Only the culture name is passed on; LocalizedDateFormat returns the date pattern for
            // the due date and the date-and-time pattern for the order add date.
            string culturaCorrente = System.Globalization.CultureInfo.CurrentCulture.Name;

            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate].DisplayFormat.FormatString =
                               LocalizedDateFormat.ObterFormatoDeDataPara(culturaCorrente);

            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDateAdd].DisplayFormat.FormatString =
                LocalizedDateFormat.ObterFormatoDeDataEHoraPara(culturaCorrente);

            // Groups orders by contract, then fits column widths last so they reflect the formats
            // and columns set above.
            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.ContractId].Group();
            viewMsrOrder.BestFitColumns();
        }

        /// <summary>
        /// Uses the same five lookups as the measurement grid, keyed on the
        /// CondominiumMeasurementDocMarketing field names, with payment method and project again
        /// read from the company database.
        /// </summary>
        private void SetGridViewCondominiumMsrOrder(DBContractOne db)
        {
            var param1 = GridViewExtension.CreateFormatGridParam<CompanySource>(db,
                CondominiumMeasurementDocMarketing.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                new string[] { CompanySource.FieldsName.CompanyName });

            var param2 = GridViewExtension.CreateFormatGridParam<ClassificationProvisionType>(db,
                CondominiumMeasurementDocMarketing.FieldsName.ClassificationProvisionType,
                ClassificationProvisionType.FieldsName.ID,
                new string[] { ClassificationProvisionType.FieldsName.Description });

            var param4 = GridViewExtension.CreateFormatGridParam<Classification>(db,
                CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId,
                Classification.FieldsName.Id,
                new string[] { Classification.FieldsName.Name });

            var param5 = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(),
                CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod,
                PaymentMethod.FieldsName.PayMethCod,
                new string[] { PaymentMethod.FieldsName.Descript });

            var param6 = GridViewExtension.CreateFormatGridParam<ProjectCode>(Program.GetCompanyDb(),
                CondominiumMeasurementDocMarketing.FieldsName.ContractProjectId,
                ProjectCode.FieldsName.PrjCode,
                new string[] { ProjectCode.FieldsName.PrjName });

            viewMsrOrder.FormatGrid<CondominiumMeasurementDocMarketing>(db, param1, param2, param4, param5, param6);
        }

        /// <summary>
        /// Shows fourteen columns: measurement and contract keys, the order's partner, entry, add
        /// date and total, contract classification and payment method, company, and the reference
        /// and due dates.
        /// </summary>
        private void CondominiumMsrOrderFieldsVisible()
        {
            var lstColumnsName = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractAlternateNumber,

                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardName,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDateAdd,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocTotal,

                CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod,
                CondominiumMeasurementDocMarketing.FieldsName.CompanyId,

                CondominiumMeasurementDocMarketing.FieldsName.ReferenceDateInitial,
                CondominiumMeasurementDocMarketing.FieldsName.ReferenceDateFinal,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate
            };

            viewMsrOrder.SetVisbleOnly(lstColumnsName);
        }

        /// <summary>
        /// Locks the measurement, contract, order partner code and order entry columns, which are
        /// shown with link buttons rather than as editable values.
        /// </summary>
        private void CondominiumMsrOrderFieldsReadOnly()
        {
            var lstColumnsName = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry
            };

            viewMsrOrder.SetReadOnlyColumns(lstColumnsName);
        }

        /// <summary>
        /// Both the order and invoice grids use CondominiumMeasurementDocMarketing field names, so
        /// the order grid drops the invoice fields plus the order id and order status.
        /// </summary>
        private void RemoveColumnsCondominiumMsrOrder()
        {
            var lstColumnsRemove = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocStatus,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardCode,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardName,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDateAdd,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocStatus,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocTotal
            };

            viewMsrOrder.RemoveColumns(lstColumnsRemove);
        }

        /// <summary>
        /// Contract ids link through the shared helper, while the partner code and order entry
        /// columns link to their records.
        /// </summary>
        private void SetCondominiumMsrOrderLinkedButton()
        {
            _lnkButtonHelper.SetContract(viewMsrOrder, CondominiumMeasurementDocMarketing.FieldsName.ContractId);

            // Link para o SBO.
            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode]
                .SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            // Links the order entry to the marketing order; the measurement id column below gets a
            // click handler instead of a linked object type.
            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry]
                .SetLinkedButton(BoLinkedObject.lf_OrderMarketing);

            // Link para revisão da medição.
            viewMsrOrder.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId]
                .SetLinkedButton(lnkCondominiumMeasurement_OnClick, false);
        }

        /// <summary>
        /// Formats the invoice grid in the same order as the order grid, but uses fixed date
        /// patterns instead of culture-based ones.
        /// </summary>
        private void FormatGridMsrInvoice(DBContractOne db)
        {
            SetGridViewCondominiumMsrInvoice(db);
            SetCondominiumMsrInvoiceFieldsVisible();
            SetMsrInvoiceFieldsReadOnly();
            RemoveColumnsCondominiumMsrInvoice();
            SetCondominiumMsrInvoiceLinkedButton();

            // These patterns are fixed and do not follow the current culture, unlike the order
            // grid: day, month and four-digit year, and 24-hour time for the invoice add date.
            viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate].DisplayFormat.FormatString = "dd/MM/yyyy";
            viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

            // Groups invoices by contract, as in the order grid.
            viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.ContractId].Group();

            // Fitting column widths comes last so it measures the columns after their formats and
            // grouping are set.
            viewMsrInvoice.BestFitColumns();
        }
    }
}
