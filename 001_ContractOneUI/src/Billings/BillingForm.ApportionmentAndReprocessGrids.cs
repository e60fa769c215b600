/*
 * Configures the grids of the billing form: the measurement apportionment grid with its line
 * detail view, the apportionment reprocess grid and the billing reprocess grid. Each format method
 * follows the same sequence. It builds lookup format parameters from a database context, adds the
 * payment method, order or state columns by hand and applies user fields. It then calls
 * FormatGrid, passes a field list to SetVisbleOnly, and finally sets editing rules and linked
 * buttons. The apportionment grid also gets a context-menu entry that edits opening and closing
 * remarks and writes them to the contract, the apportionment record and any linked sales order.
 * The two reprocess grids share the same selection and filter-change handlers.
 */
#region

using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.UserControls;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Processes = System.Diagnostics.Process;
using System.Net.Mail;
using Obberel.DI.B1;
using ContractOne.Common;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Infra.Linq2Db;

#endregion

namespace ContractOne.UI.Billings;

public partial class BillingForm : Obberel.UI.Form, IFormLanguage
{
    /// <summary>
    /// Sets up gridViewBill as a master view whose rows expand into gridViewMsrAppLine. It takes db
    /// for the status, company and pre-invoice status lookups.
    /// </summary>
    private void FormatMeasurementApportionment(DBContractOne db)
    {
        // Each format parameter pairs a grid field with the id and description fields of a lookup
        // type, here StatusId against the apportionment status table. FormatGrid receives all of
        // them together.
        var statusForamt = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.MeasurementApportionmentStatus>(db, MeasurementApportionment.FieldsName.StatusId, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.MeasurementApportionmentStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.MeasurementApportionmentStatusEnum>.FieldsName.Description);
        var companyFormat = GridViewExtension.CreateFormatGridParam<CompanySource>(db, MeasurementApportionment.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        
        var preInvoiceStatusFormat = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.Domain.PreInvoiceStatus>(db, MeasurementApportionment.FieldsName.PreInvoiceStatusId, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.Domain.PreInvoiceStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.Domain.PreInvoiceStatusEnum>.FieldsName.Description);
        
        // The payment method column reuses the Installment field name and caption. It is added
        // before FormatGrid and SetVisbleOnly run, so both calls see it.
        var paymentMethodColumn = new GridColumn
        {
            FieldName = DI.Contracts.Billings.Domain.Installment.FieldsName.PaymentMethod,
            Caption = DI.Contracts.Billings.Domain.Installment.FieldsDescription.PaymentMethod,
        };
        gridViewBill.Columns.Add(paymentMethodColumn);

        var orderColumn = new GridColumn
        {
            FieldName = DI.Contracts.Billings.Domain.MeasurementApportionment.FieldsName.OrderNumber,
            Caption = DI.Contracts.Billings.Domain.MeasurementApportionment.FieldsDescription.OrderNumber,
        };
        gridViewBill.Columns.Add(orderColumn);

        // The state column is added to this view through the same helper the other two grids use.
        AddStateColumn(gridViewBill);

        // Unlike the other lookups, the payment method lookup reads from Program.GetCompanyDb()
        // instead of the db argument.
        var paymentMethodFormat = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), DI.Contracts.Billings.Domain.Installment.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

        // This list goes to SetVisbleOnly after FormatGrid. It names PaymentMethod and
        // OrderNumber, the two columns added by hand above, as well as the view-model
        // representative fields.
        var notAllow = new List<string>() { MeasurementApportionment.FieldsName.ContractId, MeasurementApportionment.FieldsName.AlternateNumber, MeasurementApportionment.FieldsName.InstallmentSequence, MeasurementApportionment.FieldsName.SalesOrderDocEntry, MeasurementApportionment.FieldsName.CardCode, MeasurementApportionment.FieldsName.CardName, MeasurementApportionment.FieldsName.ItemCode, MeasurementApportionment.FieldsName.ItemName, MeasurementApportionment.FieldsName.DateAdd, MeasurementApportionment.FieldsName.DueDate, MeasurementApportionment.FieldsName.DocTotal, MeasurementApportionment.FieldsName.ValueProvision, MeasurementApportionmentToBillViewModel.ModelFieldsName.RepresentativeCardCode, MeasurementApportionmentToBillViewModel.ModelFieldsName.RepresentativeCardName, MeasurementApportionment.FieldsName.Header, MeasurementApportionment.FieldsName.Footer, MeasurementApportionment.FieldsName.PreInvoiceStatusId, MeasurementApportionment.FieldsName.PaymentMethod, MeasurementApportionment.FieldsName.OrderNumber };

        // User fields are applied before FormatGrid, so FormatGrid and the SetVisbleOnly call
        // after it both act on the user field columns too.
        SetUserFieldsInGridColumns(gridViewBill);

        gridViewBill.FormatGrid<MeasurementApportionmentToBillViewModel>(db,
            statusForamt,
            companyFormat,
            preInvoiceStatusFormat,
            paymentMethodFormat
            );

        gridViewBill.SetVisbleOnly(notAllow);

        // Every column is made read-only first and Comments is opened again afterwards. Swapping
        // these two steps would lock Comments together with the rest.
        foreach (GridColumn col in gridViewBill.Columns)
        {
            col.OptionsColumn.ReadOnly = true;
        }

        gridViewBill.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.AllowEdit = true;
        gridViewBill.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.ReadOnly = false;
        // Comments is the only editable column, and its text editor caps input at 80 characters.
        gridViewBill.Columns[MeasurementApportionment.FieldsName.Comments].ColumnEdit = new RepositoryItemTextEdit
        {
            MaxLength = 80
        };
        // ContractId, CardCode and ItemCode get link buttons, to the contract, the business
        // partner and the item.
        _lnkButtonHelper.SetContract(gridViewBill, MeasurementApportionment.FieldsName.ContractId);

        gridViewBill.Columns[MeasurementApportionment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
        gridViewBill.Columns[MeasurementApportionment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);

        var toFormatReadOnly = new List<string> { MeasurementApportionment.FieldsName.ContractId, MeasurementApportionment.FieldsName.CardCode, MeasurementApportionment.FieldsName.ItemCode };

        // The three link-button columns are passed to FormatColumnsForReadOnly after the blanket
        // read-only loop.
        GridViewFormatHelper.FormatColumnsForReadOnly(gridViewBill, toFormatReadOnly);

        // The sales order column uses the ShowSalesOrder callback with false as the second
        // argument, rather than a linked object type.
        gridViewBill.Columns[MeasurementApportionment.FieldsName.SalesOrderDocEntry].SetLinkedButton(ShowSalesOrder, false);
        // DateAdd is shown as day/month/year with 24-hour hours and minutes.
        gridViewBill.Columns[MeasurementApportionment.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

        // Columns are best-fitted only after visibility, editors and formats are set, so the
        // widths match the final layout.
        gridViewBill.BestFitColumns();
        // Master-detail is enabled with tabs hidden. AllowExpandEmptyDetails lets a row expand
        // even when it has no apportionment lines.
        gridViewBill.OptionsDetail.EnableMasterViewMode = true;
        gridViewBill.OptionsDetail.ShowDetailTabs = false;
        gridViewBill.OptionsDetail.EnableMasterViewMode = true;
        gridViewBill.OptionsDetail.AllowExpandEmptyDetails = true;

        // The line view is formatted without lookup parameters. Master mode is off there, so line
        // rows do not expand any further.
        gridViewMsrAppLine.FormatGrid<MeasurementApportionmentLine>(db);
        gridViewMsrAppLine.OptionsView.ShowGroupPanel = false;
        gridViewMsrAppLine.OptionsDetail.EnableMasterViewMode = false;

        // Adds a context-menu item on the bill grid that opens openObsForm_Click for the selected
        // apportionment.
        dataGridBill.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Editar observações iniciais e finais"), null, openObsForm_Click);

        gridViewBill.CreateMenuExportLocalized();
    }
    
    /// <summary>
    /// Edits the header and footer remarks of the selected apportionment. The values are saved to
    /// the contract first, then to the apportionment, then to the sales order when one is linked.
    /// </summary>
    private void openObsForm_Click(object sender, EventArgs e)
    {
        var serviceBilling = new ServiceBilling();
        var selectedApportionment = GetSelectedApportionment();

        // The null check is passed as the condition of the status-bar call, and the handler
        // returns when that call yields true.
        if (FormHelper.SetMessageOnStatusBar(this, selectedApportionment == null, LanguageExtension.i18n("Documento não encontrado")))
            return;

        // The contract is loaded by the apportionment's ContractId, and its Header and Footer are
        // overwritten with the apportionment's values. The dialog therefore shows the
        // apportionment's remarks, not the ones stored on the contract.
        var contract = DBContractOne.GetByKey<DI.Contracts.Contract>(selectedApportionment.ContractId);
        contract.Header = selectedApportionment.Header;
        contract.Footer = selectedApportionment.Footer;

        var frmHeaderNFooter = new HeaderNFooterForm(contract);
        // The dialog edits the contract object in place, and its result value is not checked.
        frmHeaderNFooter.ShowDialog();

        // Only a StateRecord of Update or Insert after the dialog leads to any writes. In any
        // other state nothing is saved.
        if (contract.StateRecord is eState.Update or eState.Insert)
        {
            contract.Update();
            // This is called on the selected row before its fields are copied back and it is
            // updated.
            serviceBilling.RemoveTableAdapterFieldFromViewModel(selectedApportionment);
            selectedApportionment.Header = contract.Header;
            selectedApportionment.Footer = contract.Footer;
            // Auto log is turned off for this remarks-only Update and turned back on right after
            // it.
            selectedApportionment.SetAutoLog(false);
            selectedApportionment.Update();
            selectedApportionment.SetAutoLog(true);

            // A missing or zero SalesOrderDocEntry ends the handler here. The contract and the
            // apportionment are already saved at this point.
            if (selectedApportionment?.SalesOrderDocEntry is null or 0)
                return;
            
            // Obtemos o pedido de venda para atualizar as observações iniciais e finais
            var document = ContractSboService.GetDocumentSbo(SAPbobsCOM.BoObjectTypes.oOrders, (int)selectedApportionment.SalesOrderDocEntry);
            // Footer goes to ClosingRemarks and Header to OpeningRemarks.
            document.ClosingRemarks = selectedApportionment.Footer;
            document.OpeningRemarks = selectedApportionment.Header;
            // A non-zero return from document.Update is treated as failure, and the status bar
            // shows the localized error.
            FormHelper.SetMessageOnStatusBar(this, document.Update() != 0, LanguageExtension.i18n("Não foi possível atualizar as observações do pedido de venda"));
        }
    }
    
    /// <summary>
    /// Repeats the bill grid setup on viewAllowPartial without a detail view or remarks menu. The
    /// visible list adds MeasurementId and StatusId, the rows are grouped by measurement and the
    /// selection and filter handlers are attached.
    /// </summary>
    private void FormatMeasurementApportionmentReprocess(DBContractOne db)
    {
        var statusForamt = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.MeasurementApportionmentStatus>(db, MeasurementApportionment.FieldsName.StatusId, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.MeasurementApportionmentStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.MeasurementApportionmentStatusEnum>.FieldsName.Description);
        var companyFormat = GridViewExtension.CreateFormatGridParam<CompanySource>(db, MeasurementApportionment.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        var preInvoiceStatusFormat = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.Domain.PreInvoiceStatus>(db, MeasurementApportionment.FieldsName.PreInvoiceStatusId, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.Domain.PreInvoiceStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.Domain.PreInvoiceStatusEnum>.FieldsName.Description);

        var paymentMethodColumn = new GridColumn
        {
            FieldName = DI.Contracts.Billings.Domain.Installment.FieldsName.PaymentMethod,
            Caption = DI.Contracts.Billings.Domain.Installment.FieldsDescription.PaymentMethod,
        };

        viewAllowPartial.Columns.Add(paymentMethodColumn);

        var orderColumn = new GridColumn
        {
            FieldName = DI.Contracts.Billings.Domain.MeasurementApportionment.FieldsName.OrderNumber,
            Caption = DI.Contracts.Billings.Domain.MeasurementApportionment.FieldsDescription.OrderNumber,
        };

        viewAllowPartial.Columns.Add(orderColumn);

        AddStateColumn(viewAllowPartial);

        var paymentMethodFormat = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), DI.Contracts.Billings.Domain.Installment.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

        // Compared with the bill grid list, this one also contains MeasurementId and StatusId.
        // MeasurementId has to be here because the view is grouped by that column below.
        var notAllow = new List<string>() { MeasurementApportionment.FieldsName.MeasurementId, MeasurementApportionment.FieldsName.ContractId, MeasurementApportionment.FieldsName.AlternateNumber, MeasurementApportionment.FieldsName.StatusId, MeasurementApportionment.FieldsName.InstallmentSequence, MeasurementApportionment.FieldsName.SalesOrderDocEntry, MeasurementApportionment.FieldsName.CardCode, MeasurementApportionment.FieldsName.CardName, MeasurementApportionment.FieldsName.ItemCode, MeasurementApportionment.FieldsName.ItemName, MeasurementApportionment.FieldsName.DateAdd, MeasurementApportionment.FieldsName.DueDate, MeasurementApportionment.FieldsName.DocTotal, MeasurementApportionment.FieldsName.ValueProvision, MeasurementApportionmentReprocessViewModel.ModelFieldsName.RepresentativeCardCode, MeasurementApportionmentReprocessViewModel.ModelFieldsName.RepresentativeCardName, MeasurementApportionment.FieldsName.Header, MeasurementApportionment.FieldsName.Footer, MeasurementApportionment.FieldsName.PreInvoiceStatusId, MeasurementApportionment.FieldsName.PaymentMethod, MeasurementApportionment.FieldsName.OrderNumber };

        SetUserFieldsInGridColumns(viewAllowPartial);
        
        viewAllowPartial.FormatGrid<MeasurementApportionmentReprocessViewModel>(db,
            statusForamt,
            companyFormat,
            preInvoiceStatusFormat,
            paymentMethodFormat
            );

        viewAllowPartial.SetVisbleOnly(notAllow);

        // As in the bill grid, the columns are locked before Comments is opened again, and the
        // order of these steps matters the same way.
        foreach (GridColumn col in viewAllowPartial.Columns)
        {
            col.OptionsColumn.ReadOnly = true;
        }

        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.AllowEdit = true;
        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.Comments].OptionsColumn.ReadOnly = false;
        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.Comments].ColumnEdit = new RepositoryItemTextEdit
        {
            MaxLength = 80
        };

        _lnkButtonHelper.SetContract(viewAllowPartial, MeasurementApportionment.FieldsName.ContractId);

        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);

        var toFormatReadOnly = new List<string> { MeasurementApportionment.FieldsName.ContractId, MeasurementApportionment.FieldsName.CardCode, MeasurementApportionment.FieldsName.ItemCode };

        GridViewFormatHelper.FormatColumnsForReadOnly(viewAllowPartial, toFormatReadOnly);

        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.SalesOrderDocEntry].SetLinkedButton(ShowSalesOrder, false);
        viewAllowPartial.Columns[MeasurementApportionment.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

        // Grouping by MeasurementId gathers the apportionments of one measurement under a single
        // group row.
        var groupMeasurement = viewAllowPartial.Columns[MeasurementApportionment.FieldsName.MeasurementId];
        groupMeasurement.Group();

        // Best fit runs after grouping, so the widths reflect the grouped layout.
        viewAllowPartial.BestFitColumns();
        // Each call adds the handlers again. Running this method twice on the same view would make
        // each handler fire twice per event.
        viewAllowPartial.SelectionChanged += ViewAllowPartial_SelectionChanged;
        viewAllowPartial.ColumnFilterChanged += ViewAllowPartial_ColumnFilterChanged;

        viewAllowPartial.CreateMenuExportLocalized();
    }

    /// <summary>
    /// Sets up viewReprocessFat for Billing records with billing status, company and payment method
    /// lookups. It adds link buttons for invoice, order, business partner and contract.
    /// </summary>
    private void FormatBillingReprocessFat(DBContractOne db)
    {
        var billingStatusFormat = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.BillingStatus>(db, DI.Contracts.Billings.Domain.Billing.FieldsName.BillingStatusId, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.BillingStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.BillingStatusEnum>.FieldsName.Description);
        var companyFormat = GridViewExtension.CreateFormatGridParam<CompanySource>(db, DI.Contracts.Billings.Domain.Billing.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        // This payment method column takes its field name and caption from Billing, not from
        // Installment as the apportionment grids do.
        var paymentMethodColumn = new GridColumn
        {
            FieldName = DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod,
            Caption = DI.Contracts.Billings.Domain.Billing.FieldsDescription.PaymentMethod
        };
        viewReprocessFat.Columns.Add(paymentMethodColumn);

        AddStateColumn(viewReprocessFat);
        // The AlternateNumber column is added with the Contract field name and description.
        AddGridColumn(viewReprocessFat, DI.Contracts.Contract.FieldsName.AlternateNumber, DI.Contracts.Contract.FieldsDescription.AlternateNumber);

        var paymentMethodFormat = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);
                
        // Here FormatGrid runs before SetUserFieldsInGridColumns. The two apportionment grids
        // apply user fields first.
        viewReprocessFat.FormatGrid<DI.Contracts.Billings.Domain.Billing>(db,
            billingStatusFormat,
            companyFormat,
            paymentMethodFormat
            );

        // The list includes accounting fields such as TransId, Account, Series and the header
        // discount values. State1 is spelled the way the Billing field names define it.
        var notAllow = new List<string>
        {
            DI.Contracts.Billings.Domain.Billing.FieldsName.CompanyId,
            DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId,
            DI.Contracts.Billings.Domain.Billing.FieldsName.AlternateNumber,
            DI.Contracts.Billings.Domain.Billing.FieldsName.DateAdd,
            DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode,
            DI.Contracts.Billings.Domain.Billing.FieldsName.CardName,
            DI.Contracts.Billings.Domain.Billing.FieldsName.BillingStatusId,
            DI.Contracts.Billings.Domain.Billing.FieldsName.DocTotal,
            DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry,
            DI.Contracts.Billings.Domain.Billing.FieldsName.DueDate,
            DI.Contracts.Billings.Domain.Billing.FieldsName.SequenceCode,
            DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry,
            DI.Contracts.Billings.Domain.Billing.FieldsName.Comments,
            DI.Contracts.Billings.Domain.Billing.FieldsName.RepresentativeCode,
            DI.Contracts.Billings.Domain.Billing.FieldsName.RepresentativeName,
            DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod,
            DI.Contracts.Billings.Domain.Billing.FieldsName.State1,
            DI.Contracts.Billings.Domain.Billing.FieldsName.FutureDeliveyInvoice,
            DI.Contracts.Billings.Domain.Billing.FieldsName.DiscTotal,
            DI.Contracts.Billings.Domain.Billing.FieldsName.TransId,
            DI.Contracts.Billings.Domain.Billing.FieldsName.Account,
            DI.Contracts.Billings.Domain.Billing.FieldsName.HeaderDisc,
            DI.Contracts.Billings.Domain.Billing.FieldsName.HeaderDiscPerc,
            DI.Contracts.Billings.Domain.Billing.FieldsName.Series
        };

        SetUserFieldsInGridColumns(viewReprocessFat);

        viewReprocessFat.SetVisbleOnly(notAllow);
        // DocEntry opens the invoice and SalesOrderDocEntry opens the order through linked object
        // types, not through the ShowSalesOrder callback.
        viewReprocessFat.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.lf_Invoice);
        viewReprocessFat.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry].SetLinkedButton(BoLinkedObject.lf_Order);
        viewReprocessFat.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

        _lnkButtonHelper.SetContract(viewReprocessFat, DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId);

        // The four link-button columns are formatted for read-only display.
        var toFormatReadOnly = new List<string> { DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry, DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry, DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode, DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId };

        GridViewFormatHelper.FormatColumnsForReadOnly(viewReprocessFat, toFormatReadOnly);

        // These are the same handler methods that viewAllowPartial uses, so selection and filter
        // changes on both reprocess grids run the same code.
        viewReprocessFat.SelectionChanged += ViewAllowPartial_SelectionChanged;
        viewReprocessFat.ColumnFilterChanged += ViewAllowPartial_ColumnFilterChanged;
    }
}
