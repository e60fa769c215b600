/*
 * Configures the DevExpress grid views and filter controls of the billing calculation form for
 * measurements awaiting a sales report, expense apportionment, calculation type scripts,
 * measurement apportionments and billings. Most grid formatters follow the same sequence: build
 * lookup parameters from the database, call FormatGrid on the view, then narrow the visible
 * columns, lock some columns as read-only and attach linked buttons. Payment method lookups read
 * from Program.GetCompanyDb() instead of the db argument. Linked contract buttons on the
 * apportionment and billing grids go through the shared _lnkButtonHelper field. FormatControls and
 * FormatBusinessPlace build the filter choosers from a company database name.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Columns;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.PaymentMethods;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ButtonPressedEventHandler = DevExpress.XtraEditors.Controls.ButtonPressedEventHandler;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Formats viewMsrWaitingSalesReport: six lookup parameters feed FormatGrid, then link
        /// buttons, date format, visible columns and read-only columns are applied, in that order,
        /// to the columns FormatGrid set up.
        /// </summary>
        private void FormatGridMsrWaitingAllowSaleReport(DBContractOne db)
        {
            // Each parameter pairs a measurement field with a lookup type and that type's id and
            // description fields; all six are passed together to FormatGrid below.
            var status = GridViewExtension.CreateFormatGridParam<MeasurementStatus>(db, Measurement.FieldsName.StatusId, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description);
            var company = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            var source = GridViewExtension.CreateFormatGridParam<MeasurementSource>(db, Measurement.FieldsName.SourceId, TableAdapterDomain<MeasurementSourceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementSourceEnum>.FieldsName.Description);
            var statusInvoiceId = GridViewExtension.CreateFormatGridParam<MeasurementStatusInvoice>(db, Measurement.FieldsName.StatusInvoiceId, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.Description);
            // The purchase-order status column uses the same status-invoice lookup type and fields
            // as the invoice status column above.
            var statusPurchaseOrderId = GridViewExtension.CreateFormatGridParam<MeasurementStatusInvoice>(db, Measurement.FieldsName.StatusPurchaseOrderId, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.Description);
            var stautusNegativo = GridViewExtension.CreateFormatGridParam<GuaranteedNegativeStatus>(db, Measurement.FieldsName.GuaranteedNegativeStatus, TableAdapterDomain<GuaranteedNegativeStatusEnum>.FieldsName.ID, TableAdapterDomain<GuaranteedNegativeStatusEnum>.FieldsName.Description);

            // Runs after all parameters are built, because FormatGrid receives them as arguments;
            // the column lookups by field name further down rely on the columns this call sets up.
            GridViewExtension.FormatGrid<MeasurementWaitingAllowSaleReport>(viewMsrWaitingSalesReport, db, status, company, source, statusInvoiceId, statusPurchaseOrderId, stautusNegativo);

          
            // A helper created just for this method, not the _lnkButtonHelper field, attaches
            // contract and measurement link buttons to the ContractId and Id columns.
            LinkedButtonHelper _lnkButtonHelper = new LinkedButtonHelper();
            _lnkButtonHelper.SetContract(viewMsrWaitingSalesReport,Measurement.FieldsName.ContractId);
            _lnkButtonHelper.SetMeasurement(viewMsrWaitingSalesReport, Measurement.FieldsName.Id);

            // CardCode gets a business partner link button directly through GridViewExtension,
            // unlike the contract and measurement links above.
            GridViewExtension.SetLinkedButton(
             viewMsrWaitingSalesReport.Columns[Measurement.FieldsName.CardCode],
              BoLinkedObject.lf_BusinessPartner);
       

            // The DateAdd display format comes from the current thread culture name, so the same
            // grid shows a different date-time pattern under each culture.
            string cultureName = CultureInfo.CurrentCulture.Name;
            viewMsrWaitingSalesReport.Columns[Measurement.FieldsName.DateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataEHoraPara(cultureName);


            // Fields handed to SetVisbleOnly; DateAdd appears twice in the list.
            List<string> fieldsToShow = new List<string>
             {
             Measurement.FieldsName.Id,
            Measurement.FieldsName.CompanyId,
            Measurement.FieldsName.ContractId,
            Measurement.FieldsName.SequenceNumber,
            Measurement.FieldsName.CardCode,
            Measurement.FieldsName.CardName,
            Measurement.FieldsName.DateAdd,
            Measurement.FieldsName.DueDate,
            Measurement.FieldsName.StatusId,
            Measurement.FieldsName.GuaranteedNegativeStatus,
            Measurement.FieldsName.DocTotal,
            Measurement.FieldsName.DiscTotal,
            Measurement.FieldsName.DiscPrcnt,
            Measurement.FieldsName.DateAdd

              };

           GridViewExtension.SetVisbleOnly(viewMsrWaitingSalesReport, fieldsToShow);

            // Id, ContractId and CardCode are the columns that carry link buttons above, and they
            // are locked against editing.
            List<string> fieldsDisableEdit = new List<string>
            {
              Measurement.FieldsName.Id,
              Measurement.FieldsName.ContractId,
              Measurement.FieldsName.CardCode

             };
            GridViewFormatHelper.SetReadOnlyColumns(viewMsrWaitingSalesReport, fieldsDisableEdit, readOnly: true);
        }

        /// <summary>
        /// Formats viewExpApp with no lookup parameters: item code and name plus the transferred
        /// value, with a sum footer on the value column.
        /// </summary>
        private void FormatGridExpApp(DBContractOne db)
        {
            GridViewExtension.FormatGrid<BillingCalculationExpApp>(viewExpApp, db);

            List<string> fieldsToShow = new List<string>
            {
              BillingCalculationExpApp.FieldsName.ItemLineTransferValue,
              BillingCalculationExpApp.FieldsName.AppItemCode,
              BillingCalculationExpApp.FieldsName.AppItemName,

              };

            List<string> fieldsDisableEdit = new List<string>
            {
               BillingCalculationExpApp.FieldsName.AppItemCode,

            };



            // AppItemCode opens the item through a linked button and is also the only column made
            // read-only below.
            GridViewExtension.SetLinkedButton(viewExpApp.Columns[BillingCalculationExpApp.FieldsName.AppItemCode], BoLinkedObject.lf_Items);
            GridViewExtension.SetVisbleOnly(viewExpApp, fieldsToShow);
            // Sums ItemLineTransferValue with the "n2" format, so a total of 1234.5 shows as
            // 1,234.50 under en-US (separators follow the culture).
            GridViewFormatHelper.SetSummary(viewExpApp, BillingCalculationExpApp.FieldsName.ItemLineTransferValue, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetReadOnlyColumns(viewExpApp,fieldsDisableEdit, readOnly: true);

        }

        /// <summary>
        /// Formats viewCalcTypeScript with only FormatGrid and a visible-column list; it has no
        /// lookups, read-only columns or link buttons.
        /// </summary>
        private void FormatGridCalcTypeScript(DBContractOne db)
        {
            GridViewExtension.FormatGrid<BillingCalculationScript>(viewCalcTypeScript, db);

            List<string> fieldsToShow = new List<string>
            {
              BillingCalculationScript.FieldsName.CalculationTypeId,
              BillingCalculationScript.FieldsName.CalculationTypeDesc,
              BillingCalculationScript.FieldsName.DocTotal,
              BillingCalculationScript.FieldsName.BaseValue,
              };

            GridViewExtension.SetVisbleOnly(viewCalcTypeScript, fieldsToShow);

        }


        /// <summary>
        /// Public entry point for the apportionment grid. SetGridViewMsrApp must run first, because
        /// it adds columns and formats the grid that the later steps look up by field name.
        /// BestFitColumns runs last, so column widths reflect the final visible set and formats.
        /// </summary>
        public void FormatGridMsrApp(DBContractOne db)
        {
            SetGridViewMsrApp(db);
            SetMsrAppFieldsVisible();
            SetMsrAppFieldsReadOnly();
            FormatMsrAppFieldComment();
            SetMsrAppLinkedButton();

            var cultureName = CultureInfo.CurrentCulture.Name;
            // Same culture-dependent date-time format as in the waiting-sales-report grid, applied
            // after the column exists.
            viewMsrApp.Columns[MeasurementApportionment.FieldsName.DateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataEHoraPara(cultureName);

            viewMsrApp.BestFitColumns();
        }

        /// <summary>
        /// Builds four lookup parameters, adds four extra columns to viewMsrApp, then formats the
        /// grid with those parameters.
        /// </summary>
        private void SetGridViewMsrApp(DBContractOne db)
        {
            // The status and pre-invoice lookups are built through GridViewExtensionAdapter, while
            // the company and payment method lookups use GridViewExtension.
            var status = ContractOne.UI.Extensions.GridViewExtensionAdapter.CreateFormatGridParam<MeasurementApportionmentStatus>(db, MeasurementApportionment.FieldsName.StatusId, TableAdapterDomain<MeasurementApportionmentStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementApportionmentStatusEnum>.FieldsName.Description);
            var company = GridViewExtension.CreateFormatGridParam<CompanySource>(db, MeasurementApportionment.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            var preInvoice = ContractOne.UI.Extensions.GridViewExtensionAdapter.CreateFormatGridParam<PreInvoiceStatus>(db, MeasurementApportionment.FieldsName.PreInvoiceStatusId, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.ID, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.Description);
            // The payment method lookup reads from the company database returned by
            // Program.GetCompanyDb(), not from db. Its key field name comes from
            // Installment.FieldsName, not from MeasurementApportionment.
            var payat = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), Installment.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

            // PaymentMethod, State1, OrderNumber and AlternateNumber are added before FormatGrid.
            // SetMsrAppFieldsVisible later lists all four by name.
            GridViewFormatHelper.AddGridColumn(viewMsrApp, MeasurementApportionment.FieldsName.PaymentMethod, MeasurementApportionment.FieldsDescription.PaymentMethod);
            GridViewFormatHelper.AddGridColumn(viewMsrApp, MeasurementApportionment.FieldsName.State1, MeasurementApportionment.FieldsDescription.State1);
            GridViewFormatHelper.AddGridColumn(viewMsrApp, MeasurementApportionment.FieldsName.OrderNumber, MeasurementApportionment.FieldsDescription.OrderNumber);
            GridViewFormatHelper.AddGridColumn(viewMsrApp, MeasurementApportionment.FieldsName.AlternateNumber, MeasurementApportionment.FieldsDescription.AlternateNumber);

            GridViewExtension.FormatGrid<MeasurementApportionment>(viewMsrApp, db, status, company, preInvoice, payat);
        }
        /// <summary>
        /// Visible columns of the apportionment grid. These include the four columns added in
        /// SetGridViewMsrApp.
        /// </summary>
        private void SetMsrAppFieldsVisible()
        {
            List<string> fieldsToShow = new List<string>
            {
                MeasurementApportionment.FieldsName.ContractId,
                MeasurementApportionment.FieldsName.InstallmentSequence,
                MeasurementApportionment.FieldsName.CardCode,
                MeasurementApportionment.FieldsName.CardName,
                MeasurementApportionment.FieldsName.SalesOrderDocEntry,
                MeasurementApportionment.FieldsName.ItemCode,
                MeasurementApportionment.FieldsName.ItemName,
                MeasurementApportionment.FieldsName.DateAdd,
                MeasurementApportionment.FieldsName.DueDate,
                MeasurementApportionment.FieldsName.DocTotal,
                MeasurementApportionment.FieldsName.ValueProvision,
                MeasurementApportionment.FieldsName.RepresentativeCode,
                MeasurementApportionment.FieldsName.RepresentativeName,
                MeasurementApportionment.FieldsName.Header,
                MeasurementApportionment.FieldsName.Footer,
                MeasurementApportionment.FieldsName.PreInvoiceStatusId,
                MeasurementApportionment.FieldsName.PaymentMethod,
                MeasurementApportionment.FieldsName.OrderNumber,
                MeasurementApportionment.FieldsName.State1,
                MeasurementApportionment.FieldsName.AlternateNumber,
            };

            GridViewExtension.SetVisbleOnly(viewMsrApp, fieldsToShow);
        }
        /// <summary>
        /// The list is named fieldsToShow, but it holds the columns made read-only: the contract,
        /// partner, item and sales order keys, all of which carry link buttons.
        /// </summary>
        private void SetMsrAppFieldsReadOnly()
        {
            List<string> fieldsToShow = new List<string>
            {
                MeasurementApportionment.FieldsName.ContractId,
                MeasurementApportionment.FieldsName.CardCode,
                MeasurementApportionment.FieldsName.ItemCode,
                MeasurementApportionment.FieldsName.SalesOrderDocEntry,
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewMsrApp, fieldsToShow, readOnly: true);
        }
        /// <summary>
        /// Makes the Comments column editable, both AllowEdit and ReadOnly, and gives it a text
        /// editor limited to 80 characters. It must run after SetMsrAppFieldsReadOnly, so these
        /// settings are not overwritten by later column locking in this sequence.
        /// </summary>
        private void FormatMsrAppFieldComment()
        {
            viewMsrApp.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.AllowEdit = true;
            viewMsrApp.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.ReadOnly = false;
            // A fresh RepositoryItemTextEdit is assigned on each call. MaxLength 80 caps typed
            // input, so an 81st character is rejected by the editor.
            viewMsrApp.Columns[MeasurementApportionment.FieldsName.Comments].ColumnEdit = new RepositoryItemTextEdit()
            {
                MaxLength = 80
            };
        }
        /// <summary>
        /// Attaches link buttons to the apportionment grid: business partner and item through
        /// BoLinkedObject, sales order through a callback, and contract through the shared
        /// _lnkButtonHelper field.
        /// </summary>
        private void SetMsrAppLinkedButton()
        {
            GridViewExtension.SetLinkedButton(viewMsrApp.Columns[MeasurementApportionment.FieldsName.CardCode], BoLinkedObject.lf_BusinessPartner);
            GridViewExtension.SetLinkedButton(viewMsrApp.Columns[MeasurementApportionment.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            // SalesOrderDocEntry uses the form's ShowSalesOrder handler with false as the third
            // argument, instead of a BoLinkedObject target.
            GridViewExtension.SetLinkedButton(viewMsrApp.Columns[MeasurementApportionment.FieldsName.SalesOrderDocEntry], ShowSalesOrder, false);
            _lnkButtonHelper.SetContract(viewMsrApp, MeasurementApportionment.FieldsName.ContractId);
        }


        /// <summary>
        /// Formats viewBilling in four steps: build lookups, add columns and format, then set
        /// visibility, read-only columns and link buttons. The same ordering reason applies as in
        /// FormatGridMsrApp.
        /// </summary>
        private void FormatGridBilling(DBContractOne db)
        {
            SetGridViewBilling(db);
            SetBillingFieldsVisible();
            SetBillingFieldsReadOnly();
            SetBillingLinkedButton();
        }

        private void SetGridViewBilling(DBContractOne db)
        {
            // Billing status uses GridViewExtensionAdapter, and company uses GridViewExtension,
            // both against db.
            var status = GridViewExtensionAdapter.CreateFormatGridParam<BillingStatus>(db, Billing.FieldsName.BillingStatusId, TableAdapterDomain<BillingStatusEnum>.FieldsName.ID, TableAdapterDomain<BillingStatusEnum>.FieldsName.Description);
            var company = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Billing.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            // As in the apportionment grid, payment method descriptions come from the company
            // database, not db.
            var payat = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), Billing.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

            // PaymentMethod, State1 and AlternateNumber are created before FormatGrid, so
            // SetBillingFieldsVisible can include them by name.
            GridViewFormatHelper.AddGridColumn(viewBilling, Billing.FieldsName.PaymentMethod, Billing.FieldsDescription.PaymentMethod);
            GridViewFormatHelper.AddGridColumn(viewBilling, Billing.FieldsName.State1, Billing.FieldsDescription.State1);
            GridViewFormatHelper.AddGridColumn(viewBilling, Billing.FieldsName.AlternateNumber, Billing.FieldsDescription.AlternateNumber);

            GridViewExtension.FormatGrid<Billing>(viewBilling, db, status, company, payat);
        }

        /// <summary>
        /// Visible billing columns, including Comments and the three columns added in
        /// SetGridViewBilling.
        /// </summary>
        private void SetBillingFieldsVisible()
        {
            List<string> fieldsToShow = new List<string>
            {
                Billing.FieldsName.ContractId,
                Billing.FieldsName.DateAdd,
                Billing.FieldsName.CardCode,
                  Billing.FieldsName.CardName,
                Billing.FieldsName.BillingStatusId,
                Billing.FieldsName.DocTotal,
                Billing.FieldsName.DocEntry,
                Billing.FieldsName.SalesOrderDocEntry,
                Billing.FieldsName.DueDate,
                Billing.FieldsName.SequenceCode,
                Billing.FieldsName.Comments,
                Billing.FieldsName.RepresentativeCode,
                Billing.FieldsName.RepresentativeName,
                Billing.FieldsName.PaymentMethod,
                Billing.FieldsName.State1,
                Billing.FieldsName.AlternateNumber
            };
            GridViewExtension.SetVisbleOnly(viewBilling, fieldsToShow);
        }
        /// <summary>
        /// Locks the partner, invoice and sales order key columns, which are the ones given link
        /// buttons in SetBillingLinkedButton.
        /// </summary>
        private void SetBillingFieldsReadOnly()
        {
            List<string> fieldsToShow = new List<string>
            {
              Billing.FieldsName.CardCode,
              Billing.FieldsName.DocEntry,
              Billing.FieldsName.SalesOrderDocEntry
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewBilling, fieldsToShow, readOnly: true);
        }
        /// <summary>
        /// Invoice, sales order and business partner links go through GridViewExtension, and the
        /// contract link goes through the shared _lnkButtonHelper field.
        /// </summary>
        private void SetBillingLinkedButton()
        {
            GridViewExtension.SetLinkedButton(viewBilling.Columns[Billing.FieldsName.DocEntry], BoLinkedObject.lf_Invoice);
            GridViewExtension.SetLinkedButton(viewBilling.Columns[Billing.FieldsName.SalesOrderDocEntry], BoLinkedObject.lf_SalesOrder);
            GridViewExtension.SetLinkedButton(viewBilling.Columns[Billing.FieldsName.CardCode], BoLinkedObject.lf_BusinessPartner);
            _lnkButtonHelper.SetContract(viewBilling, Billing.FieldsName.ContractId);
        }


        /// <summary>
        /// Builds every filter chooser from the company database name, then fills default date
        /// parameters and hides navBarItemAttention.
        /// </summary>
        private void FormatControls(string companyDb)
        {
            FormatBusinessPlace(companyDb);
            FormatPartner(companyDb);
            FormatProject(companyDb);
            FormatRepresentative(companyDb);
            CreateChooserPaymentMethod(companyDb);
            FormatContract();
            // Default dates are filled after the choosers are set up.
            FillDateParamsDefault();
            navBarItemAttention.Visible = false;
        }
        /// <summary>
        /// Switches the start-date editor between a month/year picker and a full-date picker
        /// according to IsPatternMonthYearValid. The end date is hidden in month/year mode and
        /// shown otherwise.
        /// </summary>
        private void FormatDateFiltersByPatternMonthYear()
        {
            // In month/year mode the mask is also used as the display format and the calendar
            // opens in year view, so a chosen date displays as, for example, 03/2024 instead of a
            // full day.
            if (IsPatternMonthYearValid)
            {
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.YearView;
                ControlsHelper.FormatDateTime(txtStartDate, "MM/yyyy");
                // Only the start date is used in this mode, so the end date label and editor are
                // hidden together.
                lblEndDate.Visible = txtEndDate.Visible = false;
            }
            else
            {
                // Restores the day-level mask and default calendar, and shows the end date again,
                // so switching back from month/year mode undoes every setting changed above.
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = false;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.Default;
                ControlsHelper.FormatDateTime(txtStartDate, "dd/MM/yyyy");
                lblEndDate.Visible = txtEndDate.Visible = true;
            }
        }

        /// <summary>
        /// Builds a business place chooser over a TableQuery against the company database. It binds
        /// the id to txtBplId and the name to txtBtnBplName, and shows id, name and address
        /// columns.
        /// </summary>
        private void FormatBusinessPlace(string companyDb)
        {
            var bplRepo = new BusinessPlace(companyDb);
            var query = new TableQuery(bplRepo);

            // Filters the query to rows whose Disabled column equals "N".
            query.Where.Add(new QueryParam(bplRepo.Collumns[BusinessPlace.FieldsName.Disabled], "N"));

            // The helper is held only in a local variable after construction. The visible-column
            // additions below run on the same instance.
            ChooseFromListHelper businessPlaceSelector = new ChooseFromListHelper(
                                                                    this.txtBplId,
                                                                    this.txtBtnBplName,
                                                                    query,
                                                                    BusinessPlace.FieldsName.BPLId,
                                                                    BusinessPlace.FieldsName.BPLName,
                                                                    "Procurando Filiais".i18n());

            // Id, name and address are the columns added to the selector's VisbleColumns list.
            businessPlaceSelector.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            businessPlaceSelector.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
            businessPlaceSelector.VisbleColumns.Add(BusinessPlace.FieldsName.Address);
        }
    }
}
