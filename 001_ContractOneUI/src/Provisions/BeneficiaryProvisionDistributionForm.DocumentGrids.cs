/*
 * Sets up the grid views of this form: installment lines in viewLine, beneficiary distributions in
 * viewDist, and purchase-order and invoice documents in viewOrder and viewInvoice. Order and
 * invoice rows are both BeneficiaryProvisionDocMarketing. Each section decides which columns are
 * visible, editable, read-only or removed, and attaches linked buttons to code columns. It also
 * sets grouping, number and date formats and summaries. The order and invoice grids bind lookup
 * parameters that turn stored ids into display names. Three of those lookups read from the db
 * passed in, and two read from Program.GetCompanyDb(). In the Distribution and order/invoice
 * sections FormatGrid runs first, and every later step looks columns up by field name in the
 * view's Columns collection.
 */
#region

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Reporting.Viewer;
using DevExpress.XtraGrid.Columns;
using Obberel.DI.B1.PaymentMethods;

#endregion

namespace ContractOne.UI.Provisions;

public partial class BeneficiaryProvisionDistributionForm : Form
{
    #region Installment
    /// <summary>
    /// Only due date, billing date and document total are named as editable on installment lines,
    /// so any change to what a user may edit there belongs in this list.
    /// </summary>
    private void SetGridInstallmentFieldsEditable()
    {
        viewLine.SetEditableOnly(new List<string>
        {
            InstallmentProvision.FieldsName.DueDate,
            InstallmentProvision.FieldsName.DateBilling,
            InstallmentProvision.FieldsName.DocTotal,
        });
    }

    private void SetGridInstallmentFieldsVisible()
    {
        // The visible list includes the three editable fields and the three read-only linked
        // columns, so those columns must stay in this list for their settings to be seen.
        viewLine.SetVisbleOnly(new List<string>
        {
            InstallmentProvision.FieldsName.ContractId,
            InstallmentProvision.FieldsName.ItemCode,
            InstallmentProvision.FieldsName.ItemName,
            InstallmentProvision.FieldsName.CardCode,
            InstallmentProvision.FieldsName.CardName,
            InstallmentProvision.FieldsName.DueDate,
            InstallmentProvision.FieldsName.DateBilling,
            InstallmentProvision.FieldsName.DocTotal,
            InstallmentProvision.FieldsName.ReferenceDateInitial,
            InstallmentProvision.FieldsName.ReferenceDateFinal,
            InstallmentProvision.FieldsName.Sequence,
            InstallmentProvision.FieldsName.BillingTypeId,
            InstallmentProvision.FieldsName.RecurrenceType,
            InstallmentProvision.FieldsName.InstallmentStatusId,
            InstallmentProvision.FieldsName.SourceId,
            InstallmentProvision.FieldsName.Currency,
            InstallmentProvision.FieldsName.PaymentMethod,
            InstallmentProvision.FieldsName.PrjCode,
        });

        // These four fields are removed from viewLine after the visible set is applied, rather
        // than just left out of the visible list.
        GridViewFormatHelper.RemoveColumns(viewLine, new List<string>
        {
            InstallmentProvision.FieldsName.BusinessPlaceId,
            InstallmentProvision.FieldsName.ClassificationId,
            InstallmentProvision.FieldsName.ClassificationProvisionType,
            InstallmentProvision.FieldsName.UseMarketingDocNumbering,
        });
    }

    private void SetGridInstallmentFieldsReadOnly()
    {
        // ContractId, ItemCode and CardCode are the same three columns that get linked buttons in
        // SetGridInstallmentLinkedButton, so read-only formatting and navigation go together.
        GridViewFormatHelper.FormatColumnsForReadOnly(viewLine, new List<string>
        {
            InstallmentProvision.FieldsName.ContractId,
            InstallmentProvision.FieldsName.ItemCode,
            InstallmentProvision.FieldsName.CardCode,
        });
    }

    private void SetGridInstallmentLinkedButton()
    {
        // The contract link goes through the shared _lnkButtonHelper. Item and card code call
        // SetLinkedButton directly with the object type to open, and the indexer expects those
        // columns to exist in viewLine.
        _lnkButtonHelper.SetContract(viewLine, InstallmentProvision.FieldsName.ContractId);
        viewLine.Columns[InstallmentProvision.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);
        viewLine.Columns[InstallmentProvision.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BusinessPartner);
    }
    #endregion

    #region Distribution
    /// <summary>
    /// Formats the distribution grid from the BeneficiaryProvisionDistribution entity against db,
    /// then narrows and decorates its columns.
    /// </summary>
    private void FormatGridDist(DBContractOne db)
    {
        viewDist.FormatGrid<BeneficiaryProvisionDistribution>(db);

        // Sixteen fields stay visible, covering undertaking, product, owner and beneficiary data
        // plus the percentage and value columns and DocTotal.
        var colunas = new List<string>()
        {
            BeneficiaryProvisionDistribution.FieldsName.UndertakingCode,
            BeneficiaryProvisionDistribution.FieldsName.UndertakingName,
            BeneficiaryProvisionDistribution.FieldsName.DistributionPrct,
            BeneficiaryProvisionDistribution.FieldsName.DistributionValue,
            BeneficiaryProvisionDistribution.FieldsName.ProductCode,
            BeneficiaryProvisionDistribution.FieldsName.ProductName,
            BeneficiaryProvisionDistribution.FieldsName.Weight,
            BeneficiaryProvisionDistribution.FieldsName.TransferValue,
            BeneficiaryProvisionDistribution.FieldsName.OwnerCode,
            BeneficiaryProvisionDistribution.FieldsName.OwnerName,
            BeneficiaryProvisionDistribution.FieldsName.OwnerPercentageParticipation,
            BeneficiaryProvisionDistribution.FieldsName.OwnerValueParticipation,
            BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardCode,
            BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardName,
            BeneficiaryProvisionDistribution.FieldsName.BeneficiaryPercentageParticipation,
            BeneficiaryProvisionDistribution.FieldsName.DocTotal,
        };

        // The two code columns made read-only here are the same two that receive business-partner
        // linked buttons just below.
        var readOnlyColumns = new List<string>
        {
            BeneficiaryProvisionDistribution.FieldsName.OwnerCode,
            BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardCode,
        };

        // The column collection is read once into a local and reused for the two linked buttons
        // and the grouping at the end.
        var viewDistColumns = viewDist.Columns;
        viewDistColumns[BeneficiaryProvisionDistribution.FieldsName.OwnerCode].SetLinkedButton(BoLinkedObject.BusinessPartner);
        viewDistColumns[BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardCode].SetLinkedButton(BoLinkedObject.BusinessPartner);

        viewDist.SetVisbleOnly(colunas);
        GridViewFormatHelper.SetReadOnlyColumns(viewDist, readOnlyColumns);
        // Cells show DocTotal with six decimals, while the summary below uses two. For example, a
        // selected row of 1234.5678 shows as 1,234.567800 in the cell and 1,234.57 in the summary,
        // with separators following the current culture.
        GridViewFormatHelper.FormatNumericColumn(viewDist, "n6", BeneficiaryProvisionDistribution.FieldsName.DocTotal);
        // DocTotal is summed with SummaryMode.Selection, so the total covers the selected rows
        // rather than the whole grid.
        GridViewFormatHelper.SetSummary(viewDist, BeneficiaryProvisionDistribution.FieldsName.DocTotal, SummaryItemType.Sum, SummaryMode.Selection, "{0:n2}");

        // Groups distribution rows by product code, so all lines for one product appear together
        // under one group row.
        viewDistColumns[BeneficiaryProvisionDistribution.FieldsName.ProductCode].Group();
    }
    #endregion

    #region BeneficiaryProvisionOrder
    /// <summary>
    /// Public entry for the order grid. It formats with lookups first, then applies the visible,
    /// read-only, removed and linked-button settings, and the date formats and grouping after that.
    /// BestFitColumns runs last, so widths reflect the final columns and formats.
    /// </summary>
    public void FormatGridBenefProvOrder(DBContractOne db)
    {
        SetGridViewBeneficiaryProvisionOrder(db);
        BeneficiaryProvisionOrderFieldsVisible();
        BeneficiaryProvisionOrderFieldsReadOnly();
        RemoveColumnsBeneficiaryProvisionOrder();
        SetBeneficiaryProvisionOrderLinkedButton();

        // The current culture's name, such as "pt-BR", is passed to LocalizedDateFormat. The
        // format it returns is set on both the due date column and the order date-added column.
        string culture = CultureInfo.CurrentCulture.Name;
        viewOrder.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(culture);
        viewOrder.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(culture);

        // Groups order rows by ContractId, so documents of one contract are shown together.
        viewOrder.Columns[BeneficiaryProvisionDocMarketing.FieldsName.ContractId].Group();

        viewOrder.BestFitColumns();
    }

    /// <summary>
    /// Builds five lookup parameters that map a BeneficiaryProvisionDocMarketing field to a key
    /// field and a display field in a lookup table. Company, classification provision type and
    /// classification read from db, while payment method and project read from the company database
    /// returned by Program.GetCompanyDb().
    /// </summary>
    private void SetGridViewBeneficiaryProvisionOrder(DBContractOne db)
    {
        var companySourceParam = GridViewExtension.CreateFormatGridParam<CompanySource>(db, BeneficiaryProvisionDocMarketing.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        // The key and display fields for this lookup come from
        // TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName rather than from
        // ClassificationProvisionType itself.
        var classificationProvisionTypeParam = GridViewExtension.CreateFormatGridParam<ClassificationProvisionType>(db, BeneficiaryProvisionDocMarketing.FieldsName.ClassificationProvisionType, Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description);
        var classficationParam = GridViewExtension.CreateFormatGridParam<Classification>(db, BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);
        var paymentParam = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);
        var projectParam = GridViewExtension.CreateFormatGridParam<ProjectCode>(Program.GetCompanyDb(), BeneficiaryProvisionDocMarketing.FieldsName.ContractProjectId, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);

        // All five parameters are passed in one FormatGrid call, so adding or dropping a lookup
        // means changing this argument list as well.
        viewOrder.FormatGrid<BeneficiaryProvisionDocMarketing>(db, companySourceParam, classificationProvisionTypeParam, classficationParam, paymentParam, projectParam);
    }

    private void BeneficiaryProvisionOrderFieldsVisible()
    {
        // Fourteen order-side fields stay visible, including both date columns that
        // FormatGridBenefProvOrder later formats and the ContractId column it groups by.
        var colunas = new List<string>
        {
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId,
            BeneficiaryProvisionDocMarketing.FieldsName.ContractId,
            BeneficiaryProvisionDocMarketing.FieldsName.ContractAlternateNumber,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardName,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDateAdd,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocTotal,
            BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId,
            BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod,
            BeneficiaryProvisionDocMarketing.FieldsName.CompanyId,
            BeneficiaryProvisionDocMarketing.FieldsName.ReferenceDateInitial,
            BeneficiaryProvisionDocMarketing.FieldsName.ReferenceDateFinal,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate
        };

        viewOrder.SetVisbleOnly(colunas);
    }

    private void BeneficiaryProvisionOrderFieldsReadOnly()
    {
        // Id, contract, card code and document entry are read-only. Card code and document entry
        // are also the columns given linked buttons.
        var colunas = new List<string>
        {
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId,
            BeneficiaryProvisionDocMarketing.FieldsName.ContractId,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry
        };

        GridViewFormatHelper.SetReadOnlyColumns(viewOrder, colunas);
    }

    private void RemoveColumnsBeneficiaryProvisionOrder()
    {
        // Removes the invoice-side fields, contact person and bank columns from viewOrder. The
        // same entity type also feeds the invoice grid, which keeps its own settings.
        var colunas = new List<string>
        {
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderId,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocStatus,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceId,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardName,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDateAdd,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocStatus,
            BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocTotal,
            BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnCode,
            BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnName,
            BeneficiaryProvisionDocMarketing.FieldsName.BankAbsEntry,
            BeneficiaryProvisionDocMarketing.FieldsName.BankCode,
            BeneficiaryProvisionDocMarketing.FieldsName.BankAccount,
            BeneficiaryProvisionDocMarketing.FieldsName.BankAccountName,
            BeneficiaryProvisionDocMarketing.FieldsName.BankBranch,
        };

        GridViewFormatHelper.RemoveColumns(viewOrder, colunas);
    }

    private void SetBeneficiaryProvisionOrderLinkedButton()
    {
        // Besides the contract link, the card code opens a business partner and the document entry
        // opens a purchase order.
        _lnkButtonHelper.SetContract(viewOrder, BeneficiaryProvisionDocMarketing.FieldsName.ContractId);
        viewOrder.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode]
                 .SetLinkedButton(BoLinkedObject.BusinessPartner);
        viewOrder.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry]
                 .SetLinkedButton(BoLinkedObject.PurchaseOrder);
    }
    #endregion

    #region BeneficiaryProvisionInvoice
    /// <summary>
    /// Invoice counterpart of FormatGridBenefProvOrder, in the same step order. The date formats go
    /// on the due date and the invoice date-added column, and rows are grouped by ContractId.
    /// </summary>
    private void FormatGridBenefProvInvoice(DBContractOne db)
    {
        SetGridViewBeneficiaryProvisionInvoice(db);
        SetBeneficiaryProvisionInvoiceFieldsVisible();
        SetBeneficiaryProvisionInvoiceFieldsReadOnly();
        RemoveColumnsBeneficiaryProvisionInvoice();
        SetBeneficiaryProvisionInvoiceLinkedButton();

        string culture = CultureInfo.CurrentCulture.Name;
        viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(culture);
        viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataParaGrid(culture);

        viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.ContractId].Group();

        viewInvoice.BestFitColumns();
    }

    /// <summary>
    /// Uses the same five lookups and sources as SetGridViewBeneficiaryProvisionOrder but applies
    /// them to viewInvoice. A change to one lookup here needs the matching change in the order
    /// version to keep both grids consistent.
    /// </summary>
    private void SetGridViewBeneficiaryProvisionInvoice(DBContractOne db)
    {
        var companySourceParam = GridViewExtension.CreateFormatGridParam<CompanySource>(db, BeneficiaryProvisionDocMarketing.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        var classificationProvisionTypeParam = GridViewExtension.CreateFormatGridParam<ClassificationProvisionType>(db, BeneficiaryProvisionDocMarketing.FieldsName.ClassificationProvisionType, Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description);
        var classficationParam = GridViewExtension.CreateFormatGridParam<Classification>(db, BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);
        var paymentParam = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);
        var projectParam = GridViewExtension.CreateFormatGridParam<ProjectCode>(Program.GetCompanyDb(), BeneficiaryProvisionDocMarketing.FieldsName.ContractProjectId, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);

        viewInvoice.FormatGrid<BeneficiaryProvisionDocMarketing>(db, companySourceParam, classificationProvisionTypeParam, classficationParam, paymentParam, projectParam);
    }
    #endregion
}
