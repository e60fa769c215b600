/*
 * Sets up the part of the billing form that filters and opens records. It shapes the
 * viewMsrInvoice grid: lookup formatting, visible, read-only and removed columns, and link
 * buttons. It also wires each filter text box to a choose-from-list helper built on a TableQuery.
 * The Show methods open detail windows for the row selected in one of the calculation grids. The
 * grid and the filter controls are shared state owned by the rest of the partial class. The
 * linked-button columns are not among the removed columns, so the link setup still finds them
 * after removal.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        //Condominio
        private void SetGridViewCondominiumMsrInvoice(DBContractOne db)
        {
            // Each parameter pairs a grid column with a lookup table: the stored key is matched on
            // the key field, and the listed description field is shown instead. For example, a
            // CompanyId cell shows CompanyName.
            var cpnEntityFormatParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<CompanySource>
                (db, CondominiumMeasurementDocMarketing.FieldsName.CompanyId,
                CompanySource.FieldsName.Id, new[] { CompanySource.FieldsName.CompanyName });

            var classProvTypeFormatParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<ClassificationProvisionType>
                (db, CondominiumMeasurementDocMarketing.FieldsName.ClassificationProvisionType,
                TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID, new[] { TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description });

            var contractClassParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Classification>
                (db, CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId,
                Classification.FieldsName.Id, new[] { Classification.FieldsName.Name });

            // Payment methods and projects are looked up in the company database from
            // Program.GetCompanyDb(), not the db argument, because those tables are read through
            // the Obberel.DI.B1 adapters.
            var paymentMethodParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>
                (Program.GetCompanyDb(), CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod, new[] { Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript });

            var projectParam = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>
                (Program.GetCompanyDb(), CondominiumMeasurementDocMarketing.FieldsName.ContractProjectId,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, new[] { Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName });

            // All five lookup parameters are applied to viewMsrInvoice together in one formatting
            // pass over the CondominiumMeasurementDocMarketing fields.
            Obberel.UI.Helpers.Extentions.GridViewExtension.FormatGrid<CondominiumMeasurementDocMarketing>(viewMsrInvoice, db,
                cpnEntityFormatParam, classProvTypeFormatParam, contractClassParam, paymentMethodParam, projectParam);
        }

        //Condominio
        private void SetCondominiumMsrInvoiceFieldsVisible()
        {
            // Only these fields stay visible, in the invoice-centred view of each row. The
            // order-side card, status and total fields are left out here and dropped by
            // RemoveColumnsCondominiumMsrInvoice.
            var visibleFiels = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractAlternateNumber,

                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardCode,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardName,

                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry,

                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocTotal,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDateAdd,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate,
                CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod,
                CondominiumMeasurementDocMarketing.FieldsName.CompanyId,
                CondominiumMeasurementDocMarketing.FieldsName.ReferenceDateInitial,
                CondominiumMeasurementDocMarketing.FieldsName.ReferenceDateFinal,
            };
            // Every column not named in the list is hidden, so a new field added to
            // CondominiumMeasurementDocMarketing stays invisible until it is listed here.
            Obberel.UI.Helpers.Extentions.GridViewExtension.SetVisbleOnly(viewMsrInvoice, visibleFiels);
        }

        /// <summary>
        /// Locks the key and document-entry columns, so users can follow their links but cannot
        /// edit the identifiers.
        /// </summary>
        private void SetMsrInvoiceFieldsReadOnly()
        {
            var readOnlyFields = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId,
                CondominiumMeasurementDocMarketing.FieldsName.ContractId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry,
            };
            // The true argument marks the listed columns read-only. The remaining visible columns
            // keep their editing state.
            GridViewFormatHelper.SetReadOnlyColumns(viewMsrInvoice, readOnlyFields, true);
        }

        //Condominio
        private void RemoveColumnsCondominiumMsrInvoice()
        {
            // These order and invoice fields are removed from the grid, not just hidden. None of
            // them may be a column that SetCondominiumMsrInvoiceLinkedButton looks up by name.
            var removedColumns = new List<string>()
            {
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardName,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDateAdd,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocStatus,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocTotal,

                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceId,
                CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocStatus,

            };
            GridViewFormatHelper.RemoveColumns(viewMsrInvoice, removedColumns);
        }

        //Condominio
        private void SetCondominiumMsrInvoiceLinkedButton()
        {
            // The contract link is built by the shared _lnkButtonHelper, while the other links are
            // set column by column below.
            _lnkButtonHelper.SetContract(viewMsrInvoice, CondominiumMeasurementDocMarketing.FieldsName.ContractId);

            // The invoice card code opens the business partner, so the link points to the invoiced
            // partner, not the order's partner.
            var costumerColumn = viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardCode];
            costumerColumn.SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);

            // The order and invoice document entries open their own documents. Both columns are
            // read-only, so clicking the link is the only action on them.
            var ordColumn = viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry];
            ordColumn.SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Order);

            var invColumn = viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry];
            invColumn.SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Invoice);

            // The measurement id column opens the condominium measurement through
            // lnkCondominiumMeasurement_OnClick rather than a built-in linked object.
            var msrColumn = viewMsrInvoice.Columns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId];
            msrColumn.SetLinkedButton(lnkCondominiumMeasurement_OnClick, false);
        }

        /// <summary>
        /// Wires every filter control to its data source. companyDb is passed to the choosers that
        /// read company tables, while classification and contract choosers use the application
        /// database.
        /// </summary>
        private void FormatControls(string companyDb)
        {
            FormatBusinessPlace(companyDb);
            FormatPartner(companyDb);
            FormatProject(companyDb);
            FormatRepresentative(companyDb);
            CreateChooserPaymentMethod(companyDb);
            CreateChooserClassification();
            FormatContract();
            // Defaults are filled after the choosers exist, so the date filters start on the
            // current month.
            FillDateParamsDefault();

            // Both attention navigation items start hidden whenever the controls are formatted.
            navBarItemAttention.Visible = false;
            navBarItemAttentionPartial.Visible = false;
        }

        /// <summary>
        /// Switches the start-date editor between month/year entry and full-date entry, depending
        /// on IsPatternMonthYearValid.
        /// </summary>
        private void FormatDateFiltersByPatternMonthYear()
        {
            if (IsPatternMonthYearValid)
            {
                // In month/year mode the mask doubles as display format and the calendar opens on
                // the year view, so a user picks a month, which displays as MM/yyyy.
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.YearView;
                txtStartDate.FormatDateTime("MM/yyyy");

                // With only a month picked, the end date has no role, so its label and editor are
                // hidden together.
                lblEndDate.Visible = txtEndDate.Visible = false;
            }
            else
            {
                // Full-date mode restores the default calendar and dd/MM/yyyy format and shows the
                // end date again, giving a start-to-end range.
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = false;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.Default;
                txtStartDate.FormatDateTime("dd/MM/yyyy");

                lblEndDate.Visible = txtEndDate.Visible = true;
            }
        }

        private void FormatBusinessPlace(string companyDb)
        {
            // The business-place adapter is built on the company database passed in, and its
            // columns feed the query filter.
            var businessPlace = new Obberel.DI.B1.BusinessPlaces.BusinessPlace(companyDb);

            var bplQuery = new TableQuery(businessPlace, false);
            // Only business places whose Disabled field equals "N" are offered in the list.
            bplQuery.Where.Add(new QueryParam(businessPlace.Collumns[Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.Disabled],
                "N"));

            // The helper links the id box txtBplId to the name box txtBtnBplName. Picking a row
            // fills BPLId into the first and BPLName into the second.
            var bplChoose = new Obberel.UI.Helpers.ChooseFromListHelper
            (
                txtBplId, txtBtnBplName, bplQuery,
                Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLId,
                Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLName,
                i18n("Procurando Filiais")
            );

            // The three columns added here are the ones shown in the search dialog; id and name
            // match the two fields the helper fills.
            bplChoose.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLId);
            bplChoose.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLName);
            bplChoose.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.Address);
        }

        private void FormatPartner(string companyDb)
        {
            // The adapter is created only to reach the validFor column for the filter; the query
            // itself comes from BusinessPartnerService.
            var bp = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);
            // The customer card type limits the list to customers, while FormatRepresentative uses
            // the supplier type.
            var partnerQuery = new BusinessPartnerService().GetBusinessPartner(Obberel.DI.B1.BusinessPartners.eCardType.cCustomer, companyDb);
            // Restricts the list to partners whose validFor flag is the yes value.
            partnerQuery.Where.Add(new QueryParam(bp.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.validFor],
                Obberel.DI.B1.eYesNo.yY.ToYesNoString()));

            var chooseBp = new Obberel.UI.Helpers.ChooseFromListHelper
                (
                     txtCardCode, txtBtnCardCode, partnerQuery,
                    Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
                    Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
                    i18n("Parceiros de Negócios")
                );

            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
            // Tax ids and county fields come from other adapters' field names, so the service
            // query is expected to join those tables.
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.Name);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.City);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.State);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Block);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Address);
        }

        private void FormatProject(string companyDb)
        {
            var project = new Obberel.DI.B1.Projects.ProjectCode(companyDb);
            // The project query has no filter, so every project is listed, locked ones included;
            // the Locked column lets the user see which.
            var projectQuery = new TableQuery(project, true, "T0");
            var chooseBp = new Obberel.UI.Helpers.ChooseFromListHelper
                (
                    txtProjectId, txtBtnProjectId, projectQuery,
                    Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                    Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName,
                    i18n("Projetos")
                );
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.Locked);
        }

        /// <summary>
        /// Representatives are suppliers, filtered on validFor the same way as customers, but the
        /// dialog shows only code and name.
        /// </summary>
        private void FormatRepresentative(string companyDb)
        {
            var bp = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);
            var partnerQuery = new BusinessPartnerService().GetBusinessPartner(Obberel.DI.B1.BusinessPartners.eCardType.cSupplier, companyDb);
            partnerQuery.Where.Add(new QueryParam(bp.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.validFor], 
                Obberel.DI.B1.eYesNo.yY.ToYesNoString()));

            // Unlike the other choosers, both target controls here are text boxes named for code
            // and name, so the name box is filled directly.
            var chooseBp = new Obberel.UI.Helpers.ChooseFromListHelper
                (
                     txtRepresentativeCode, txtRepresentativeName, partnerQuery,
                    Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
                    Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
                    i18n("Representantes")
                );

            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            chooseBp.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
        }

        private void CreateChooserPaymentMethod(string companyDb)
        {
            var tableAdapter = new Obberel.DI.B1.PaymentMethods.PaymentMethod(companyDb);

            // Column captions are set on the adapter before the query is built, so the search
            // dialog shows these localized headers.
            tableAdapter.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod].Description = i18n("Código");
            tableAdapter.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript].Description = i18n("Descrição");

            var query = new TableQuery(tableAdapter, true, "T0");

            // The chosen PayMethCod goes into txtPaymentMethodCode and its description into
            // txtBtnPaymentMethod.
            var choose = new Obberel.UI.Helpers.ChooseFromListHelper(txtPaymentMethodCode, txtBtnPaymentMethod, query,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript,
                i18n("Procurar Forma de pagamento"));

            choose.VisbleColumns.AddRange(new List<string>()
            {
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript
            });
        }

        private void CreateChooserClassification()
        {
            // Classification is created through DBContractOne, so it reads the application
            // database, not companyDb.
            var tableAdapter = DBContractOne.CreateObject<Classification>();
            var query = new TableQuery(tableAdapter, true, "T0");
            // Only classifications of the condominium type are offered, which matches the
            // classification column on the invoice grid.
            query.Where.Add(new QueryParam(tableAdapter.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Condominium));
            // The chosen Id fills txtClassificationId and the Name fills txtClassificationDesc.
            var choose = new Obberel.UI.Helpers.ChooseFromListHelper(txtClassificationId, txtClassificationDesc, query,
                    Classification.FieldsName.Id, Classification.FieldsName.Name, i18n("Procurar Classificação"));
            choose.VisbleColumns.AddRange(new List<string>() { Classification.FieldsName.Id, Classification.FieldsName.Name });
        }

        private void FormatContract()
        {
            var adapter = DBContractOne.CreateObject<Contract>();
            // The false argument matches FormatBusinessPlace, where filters are then added to the
            // Where list.
            var query = new TableQuery(adapter, false);

            // Both filters apply: only active customer (condominium) contracts
            // can be picked.
            query.Where.Add(new QueryParam(adapter.Collumns[Contract.FieldsName.ContractTypeId],
                ContractTypeEnum.Customer));

            query.Where.Add(new QueryParam(adapter.Collumns[Contract.FieldsName.ContractStatusId],
                ContractStatusEnum.Active));

            // Picking a contract fills its Id and its partner CardName. CardCode is shown in the
            // dialog only.
            var chooseBp = new Obberel.UI.Helpers.ChooseFromListHelper
                (
                    txtContractId, txtBtnContract, query,
                    Contract.FieldsName.Id, Contract.FieldsName.CardName, i18n("Contratos")
                );

            chooseBp.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseBp.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseBp.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Sets the default date range to the current month, for example day 1 through day 30 in a
        /// 30-day month.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            // Document date and tax date for the calculation both default to the last day of the
            // month.
            dtCalculationDocDate.EditValue = dtCalculationTaxDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        //Report
        private void ShowProductSaleReports()
        {
            // Reads the selected BillingCalculation from the sale-report grid; null means no row
            // is selected.
            var selected = viewCalcSaleReport.GetSelected<BillingCalculation>();

            // Returns without opening anything when nothing is selected or the calculation has no
            // sale reports.
            if (selected == null || selected.Reports.IsEmpty())
                return;

            List<ProductSaleReport> productSaleReports = new List<ProductSaleReport>();

            // Each report is loaded by its DocId, one lookup per report, and kept in the order of
            // selected.Reports.
            foreach (var saleRep in selected.Reports)
            {
                var entity = DBContractOne.GetByKey<ProductSaleReport>(saleRep.DocId);
                productSaleReports.Add(entity);
            }

            // The form is shown modeless, so the user can return to this form while it stays open.
            var form = new ProductSaleReportForm(productSaleReports);

            form.Show();
        }

        private void ShowGuaranteeds()
        {
            var selected = viewCalcSaleReport.GetSelected<BillingCalculation>();

            // The guarantee window opens only when the calculation carries at least one guarantee
            // entry.
            if (selected == null || selected.Guarannteeds.IsEmpty())
                return;

            var form = new BillingCalculationGuaranteedForm(selected);

            form.Show();
        }

        private void ShowGuaranteedsMinimum()
        {
            // Unlike the other Show methods, this one reads the installment grid, not the
            // sale-report grid.
            var selected = viewInstallment.GetSelected<BillingCalculation>();

            if (selected == null || selected.GuaranteedsMinimum.IsEmpty())
                return;

            var form = new BillingCalculationGuaranteedMinimumForm(selected);

            form.Show();
        }

        /// <summary>
        /// Opens the range window for any selected calculation; the ranges are passed in together
        /// with the calculation itself.
        /// </summary>
        private void ShowSaleRepRanges()
        {
            var selected = viewCalcSaleReport.GetSelected<BillingCalculation>();

            if (selected == null)
                return;

            var form = new BillingCalculationSaleRepRangeForm(selected.ReportRanges, selected);

            form.Show();
        }

        private void ShowMeasurement()
        {
            // Reads the selected calculation from the measurement grid, where DocId holds the
            // measurement key.
            var selected = viewMeasurement.GetSelected<BillingCalculation>();
            if (selected == null) return;

            // The localized label names the entity for the lookup. A null result ends the method
            // without opening a form.
            var msrEntity = DBContractOne.GetByKey<Measurement>(selected.DocId, i18n("medição"));

            if (msrEntity == null) return;

            // The measurement opens in view mode, so it cannot be edited from here.
            var form = new MeasurementForm(msrEntity, Obberel.UI.BoFormMode.fm_VIEW_MODE);

            form.Show();
        }

        //Condomínio
        private void ShowCondominiumMeasurement(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // The focused value is read as the condominium measurement id; with no value, a
            // localized not-found exception is raised instead of opening a form.
            var condMsrId = view.GetFocusedValue();
            if (condMsrId == null) throw new Exception(i18n("Registro não encontrado"));

            // The value is converted with To<int> and handed to the integer overload, which builds
            // the form.
            ShowCondominiumMeasurement(condMsrId.To<int>());
        }

        //Condomínio
        private void ShowCondominiumMeasurement(int condMsrId)
        {
            // The form is built from the id alone and shown modeless.
            var form = new CondominiumMeasurementForm(condMsrId);

            form.Show();
        }
    }
}
