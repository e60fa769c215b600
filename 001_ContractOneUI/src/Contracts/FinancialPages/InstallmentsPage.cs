/*
 * Formats the form's installments grid and fills it with the rows returned by
 * GetInstallmentsToAllow for one contract. The constructor formats the view once and hooks its
 * EndGrouping event to save the view's layout. FillGrid can then run repeatedly to rebind the
 * data, and the financial totals are read back from that same view.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using FieldsName = ContractOne.DI.Contracts.Billings.Domain.Installment.FieldsName;
using ContractOne.DI.Contracts.Billings;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;

namespace ContractOne.UI.Contracts.FinancialPages;

/// <summary>
/// Implements IFinancialPage for the installments tab. The constructor formats the shared view and
/// subscribes to its events, so the factory builds one instance and reuses it.
/// </summary>
public class InstallmentsPage : IFinancialPage
{
    private readonly ContractForm _contractForm;

    public InstallmentsPage(ContractForm contractForm)
    {
        _contractForm = contractForm;
        FormatGrid();
        _contractForm.gridViewAllowInstallments.EndGrouping += GridViewAllowInstallments_EndGrouping;
    }

    /// <summary>
    /// Saves the view layout to the registry after grouping ends, but only while the form is
    /// visible, so grouping done while the form is hidden is not written. Errors are shown instead
    /// of propagating out of the event.
    /// </summary>
    private void GridViewAllowInstallments_EndGrouping(object sender, EventArgs e)
    {
        try
        {
            if (_contractForm.Visible)
            {
                GridViewFormatHelper.SaveLayoutToRegistry(
                    _contractForm.gridViewAllowInstallments,
                    _contractForm
                );
            }
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Wraps the column setup in BeginUpdate and EndUpdate, with EndUpdate in finally so a failure
    /// in FormatGridColumns still ends the update. The exception still propagates in that case, and
    /// BestFitColumns is skipped. When setup succeeds, the best fit runs after EndUpdate on the
    /// finished columns.
    /// </summary>
    public void FormatGrid()
    {
        var view = _contractForm.gridViewAllowInstallments;
        view.BeginUpdate();

        try { FormatGridColumns(); }
        finally { view.EndUpdate(); }

        view.BestFitColumns();
    }

    private void FormatGridColumns()
    {
        // One database adapter serves all four lookup formats and the grid formatting. Each format
        // pairs an Installment id column with the ID and Description fields of a lookup domain,
        // and FormatGrid<Installment> receives all four together.
        var databaseAdapter = new DBContractOne();

        var installmentStatusFormat =
            GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(
                databaseAdapter,
                FieldsName.InstallmentStatusId,
                TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID,
                TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description
            );

        var billingTypeFormat =
            GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(
                databaseAdapter,
                FieldsName.BillingTypeId,
                TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                TableAdapterDomain<BillingTypeEnum>.FieldsName.Description
            );

        var recurrenceTypeFormat =
            GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(
                databaseAdapter,
                FieldsName.RecurrenceType,
                TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
                TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description
            );

        var sourceTypeFormat =
            GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
                databaseAdapter,
                FieldsName.SourceId,
                TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                TableAdapterDomain<LineSourceNum>.FieldsName.Description
            );

        _contractForm.gridViewAllowInstallments.FormatGrid<Installment>(
            databaseAdapter,
            installmentStatusFormat,
            billingTypeFormat,
            recurrenceTypeFormat,
            sourceTypeFormat
        );

        // These twelve fields are passed to SetVisbleOnly. Every column looked up by name below is
        // in this list.
        var patternVisible = new List<String>
        {
            FieldsName.ItemCode,
            FieldsName.ItemName,
            FieldsName.CardCode,
            FieldsName.CardName,
            FieldsName.BillingTypeId,
            FieldsName.RecurrenceType,
            FieldsName.Sequence,
            FieldsName.DueDate,
            FieldsName.InstallmentStatusId,
            FieldsName.DocTotal,
            FieldsName.DateBilling,
            FieldsName.SourceId
        };

        _contractForm.gridViewAllowInstallments.SetVisbleOnly(patternVisible);

        _contractForm.gridViewAllowInstallments.Columns[FieldsName.ItemCode]
            .SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);

        _contractForm.gridViewAllowInstallments.Columns[FieldsName.CardCode]
            .SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);

        _contractForm.gridViewAllowInstallments.Columns[FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
        _contractForm.gridViewAllowInstallments.Columns[FieldsName.ItemName].OptionsColumn.ReadOnly = true;

        // Uses a numeric mask with the standard fixed-point "f" format, also applied for display,
        // so DocTotal shows in fixed-point form.
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fotmatDocTotal = new();
        fotmatDocTotal.Mask.UseMaskAsDisplayFormat = true;
        fotmatDocTotal.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        fotmatDocTotal.Mask.EditMask = "f";

        _contractForm.gridViewAllowInstallments.Columns[FieldsName.DocTotal].ColumnEdit = fotmatDocTotal;

    }

    /// <summary>
    /// Builds the filter from the contract's id, type and status, and passes it with the DueDate
    /// field name and the company database. The result is bound as the grid control's DataSource,
    /// and the factory's GetTotal reads that source back as IDocumentTotal items.
    /// </summary>
    public void FillGrid(DI.Contracts.Contract contract)
    {
        var filter = new global::ContractOne.DI.Contracts.Billings.BillingFilters
        {
            ContractId = contract.Id,
            ContractType = contract.ContractTypeEnum,
            ContractStatus = contract.ContractStatusEnum
        };

        _contractForm.dataGridAllowInstallments.DataSource =
            BillingQueryService.GetInstallmentsToAllow(
                filter,
                DI.Contracts.Billings.Domain.Installment.FieldsName.DueDate,
                Program.GetCompanyDb()
            );
    }
}
