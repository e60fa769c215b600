/*
 * Sets up how each grid view on the condominium distribution form looks. Each method calls
 * FormatGrid on one view for one domain type, then shows only a chosen list of fields, makes some
 * columns read-only, attaches link buttons and may add a summary, numeric format or grouping.
 * Coded columns are given lookup parameters so that stored ids show as descriptions. These come
 * from CreateFormatGridParam, which reads an enumeration table's ID and Description fields, or
 * from the query object and helper. In most methods, FormatGrid runs before the column-level calls
 * that look up columns by field name.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.UI.Helpers;
using Obberel.DI.Expressions;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.UI.Extensions.GridViewExtensionAdapter;

namespace ContractOne.UI.Billings;
public partial class CondominiumDistributionForm : Obberel.UI.Form
{
    /// <summary>
    /// Builds the lookup parameters for the coded columns of the contract-line grid and passes them
    /// all to viewLine in one FormatGrid call.
    /// </summary>
    private void SetGridViewLine(DBContractOne db, GridViewExtensionsHelper extensions)
    {
        // Each CreateFormatGridParam call takes the line field to decorate first, then the ID and
        // Description field names of the generic table type that supplies the display text.
        var colSource = CreateFormatGridParam<LineSource>(db, ContractLineAbstract.FieldsName.SourceId, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);
        var colBillingType = CreateFormatGridParam<BillingType>(db, ContractLineAbstract.FieldsName.BillingType, Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
        var colRecurrenceType = CreateFormatGridParam<RecurrenceType>(db, ContractLineAbstract.FieldsName.RecurrenceType, Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
        // The calculation-type lookup comes from the extensions helper rather than from an
        // enumeration table.
        var colCalculationType = extensions.CalculationTypeExprension();
        // This shows the lookup shape directly: the field name paired with a dictionary from
        // stored value (typed object) to display text. The dictionary is fetched from
        // _billCalcQuery each time this method runs.
        var colAllowBillType = new KeyValuePair<string, Dictionary<object, string>>(BillingCalculation.FieldsName.AllowBillType, _billCalcQuery.GetBillTypeDic());
        var colCondominiumMeasurementLineSource = new KeyValuePair<string, Dictionary<object, string>>(BillingCalculation.FieldsName.CondominiumMeasurementLineSource, _billCalcQuery.GetCondMsrLineSource());
        var colExtraCostType = CreateFormatGridParam<ProductExtraCostType>(db, BillingCalculation.FieldsName.ExtraCostType, Obberel.DI.TableAdapterDomain<ProductExtraCostTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ProductExtraCostTypeEnum>.FieldsName.Description);
        // The negotiation-type column key comes from ContractLineNegotiation's field names, not
        // from ContractLineAbstract like the others.
        var colNegotiationType = CreateFormatGridParam<ExpParamNegotiationType>(db, ContractLineNegotiation.FieldsName.NegotiationType, Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.Description);
        var colGuaranteedMinimumType = CreateFormatGridParam<GuaranteedMinimumType>(db, ContractLineAbstract.FieldsName.GuaranteedMinimumType, Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);

        // The db argument comes first and is followed by the lookups; a lookup left out of this
        // call leaves its column showing raw ids.
        viewLine.FormatGrid<BillingCalculation>(
            db,
            colSource,
            colBillingType,
            colRecurrenceType,
            colCalculationType,
            colAllowBillType,
            colCondominiumMeasurementLineSource,
            colExtraCostType,
            colNegotiationType,
            colGuaranteedMinimumType
        );
    }
    /// <summary>
    /// Lists the billing-calculation fields that viewLine keeps visible. This method takes no db
    /// and never calls FormatGrid, so it works on whatever columns viewLine already has when it is
    /// called.
    /// </summary>
    private void SetGridLineFieldsVisible()
    {
        var fields = new List<string>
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
            BillingCalculation.FieldsName.GrossUpPercent,
            BillingCalculation.FieldsName.GrossUpValue,
            BillingCalculation.FieldsName.DocTotalToAllow,
            BillingCalculation.FieldsName.CalculationTypeId,
            BillingCalculation.FieldsName.BillingType,
            BillingCalculation.FieldsName.RecurrenceType,
            BillingCalculation.FieldsName.SourceId,
            BillingCalculation.FieldsName.ReferenceDateInitial,
            BillingCalculation.FieldsName.ReferenceDateFinal,
            BillingCalculation.FieldsName.ExtraCostType,
            BillingCalculation.FieldsName.Guaranteed
        };
        viewLine.SetVisbleOnly(fields);
    }

    /// <summary>
    /// Formats the contract-line detail grid with plain columns and no lookups, keeping only
    /// quantity, unit price, total and due date visible.
    /// </summary>
    private void FormatGridCntLine(DBContractOne db)
    {
        viewCntLine.FormatGrid<BillingCalculation>(db);

        var fields = new List<string>
        {
            BillingCalculation.FieldsName.Quantity,
            BillingCalculation.FieldsName.PriceUnit,
            BillingCalculation.FieldsName.DocTotal,
            BillingCalculation.FieldsName.DueDate
        };
        viewCntLine.SetVisbleOnly(fields);
    }

    /// <summary>
    /// Formats the expense grid for BillingCalculationExpense rows and keeps quantity, unit price,
    /// total and period visible.
    /// </summary>
    private void FormatGridExpense(DBContractOne db)
    {
        viewExpense.FormatGrid<BillingCalculationExpense>(db);

        var fields = new List<string>
        {
            BillingCalculationExpense.FieldsName.Quantity,
            BillingCalculationExpense.FieldsName.PriceUnit,
            BillingCalculationExpense.FieldsName.DocTotal,
            BillingCalculationExpense.FieldsName.Period
        };
        viewExpense.SetVisbleOnly(fields);

        // Adds a summary to the DocTotal column so the expense totals are summed in the grid
        // footer.
        viewExpense.SetSummary(BillingCalculationExpense.FieldsName.DocTotal);
    }
    /// <summary>
    /// Formats the expression grid and translates the expression line source id into its
    /// description.
    /// </summary>
    private void FormatGridExpression(DBContractOne db)
    {
        // Same parameter order as the calls in SetGridViewLine (column field, then the enumeration
        // table's ID and Description field names), called here through the GridViewExtension type
        // by name.
        var colExpLineSource = GridViewExtension
            .CreateFormatGridParam<DocumentExpressionLineSource>(db,
                                                                 BillingCalculationExpression.FieldsName.ExpLineSourceId,
                                                                 Obberel.DI.TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.ID,
                                                                 Obberel.DI.TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.Description);

        viewExpression.FormatGrid<BillingCalculationExpression>(db, colExpLineSource);

        var fields = new List<string>
        {
            BillingCalculationExpression.FieldsName.DocFieldDescription,
            BillingCalculationExpression.FieldsName.DocValue,
            BillingCalculationExpression.FieldsName.ExpLineSourceId,
        };
        viewExpression.SetVisbleOnly(fields);

        // In .NET, "n4" is the number format with four decimal places and group separators, so
        // 1234.5 shows as 1,234.5000 under an en-US culture.
        viewExpression.FormatNumericColumn("n4", BillingCalculationExpression.FieldsName.DocValue);
    }
    /// <summary>
    /// Formats the installment grid. The guaranteed-minimum total stays visible and clickable, but
    /// users cannot type into it.
    /// </summary>
    private void FormatGridInstallment(DBContractOne db)
    {
        viewInstallment.FormatGrid<BillingCalculation>(db);

        var fields = new List<string>
        {
            BillingCalculation.FieldsName.Sequence,
            BillingCalculation.FieldsName.BaseValue,
            BillingCalculation.FieldsName.GuaranteedMinimumTotal,
            BillingCalculation.FieldsName.DocTotal,
            BillingCalculation.FieldsName.DueDate,
            BillingCalculation.FieldsName.DateBilling
        };

        var fieldsReadOnly = new List<string>
        {
            BillingCalculation.FieldsName.GuaranteedMinimumTotal
        };

        viewInstallment.SetVisbleOnly(fields);
        // The click handler is attached after SetVisbleOnly has run, and SetReadOnlyColumns runs
        // after that. Read-only therefore blocks editing of the value without removing the link.
        viewInstallment.Columns[BillingCalculation.FieldsName.GuaranteedMinimumTotal].SetLinkedButton(lnkGuaranteedMinimumTotal_OnClick, false);

        viewInstallment.SetReadOnlyColumns(fieldsReadOnly);
    }
    /// <summary>
    /// Formats the measurement grid as a display-only list. Its DocId column is renamed and becomes
    /// a link to the measurement.
    /// </summary>
    private void FormatGridMeasurement(DBContractOne db)
    {
        viewMeasurement.FormatGrid<BillingCalculation>(db);

        var fields = new List<string>
        {
            BillingCalculation.FieldsName.DocId,
            BillingCalculation.FieldsName.TaxTotal,
            BillingCalculation.FieldsName.DiscTotal,
            BillingCalculation.FieldsName.DocTotal,
            BillingCalculation.FieldsName.DueDate
        };

        // The caption text goes through i18n, so the header follows the active language, not the
        // field name.
        viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].Caption = "Medição".i18n();
        viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].SetLinkedButton(lnkMeasurement_OnClick, false);

        viewMeasurement.SetVisbleOnly(fields);
        // Editing is switched off for the whole view first. DocId is then also put through
        // SetReadOnlyColumns so it stays read-only while keeping its link button.
        viewMeasurement.SetAllEditable(false);

        var fieldsReadOnly = new List<string>
        {
            BillingCalculation.FieldsName.DocId
        };

        viewMeasurement.SetReadOnlyColumns(fieldsReadOnly);
    }

    /// <summary>
    /// Formats the sales-report calculation grid, with two lookups supplied by the extensions
    /// helper.
    /// </summary>
    private void FormatGridCalcSaleReport(DBContractOne db, GridViewExtensionsHelper extensions)
    {
        var colSaleRepValueSource = extensions.GetSaleRepValueSource();
        var colSaleRepRangeType = extensions.GetSaleRepRangeType();

        viewCalcSaleReport.FormatGrid<BillingCalculation>(db, colSaleRepValueSource, colSaleRepRangeType);

        var fields = new List<string>
        {
            BillingCalculation.FieldsName.SaleReportTotal,
            BillingCalculation.FieldsName.Quantity,
            BillingCalculation.FieldsName.GuaranteedTotal,
            BillingCalculation.FieldsName.DocTotal
        };

        // Quantity is the only visible field left out of this list, so it is the one column here
        // that SetReadOnlyColumns does not lock.
        var fieldsReadOnly = new List<string>
        {
            BillingCalculation.FieldsName.SaleReportTotal,
            BillingCalculation.FieldsName.GuaranteedTotal,
            BillingCalculation.FieldsName.DocTotal
        };

        // Each read-only total gets its own handler. Clicking DocTotal calls
        // lnkReportRange_OnClick, not a DocTotal-specific handler.
        viewCalcSaleReport.Columns[BillingCalculation.FieldsName.SaleReportTotal].SetLinkedButton(lnkSaleReportTotal_OnClick, false);
        viewCalcSaleReport.Columns[BillingCalculation.FieldsName.GuaranteedTotal].SetLinkedButton(lnkGuaranteedTotal_OnClick, false);
        viewCalcSaleReport.Columns[BillingCalculation.FieldsName.DocTotal].SetLinkedButton(lnkReportRange_OnClick, false);

        viewCalcSaleReport.SetVisbleOnly(fields);
        viewCalcSaleReport.SetReadOnlyColumns(fieldsReadOnly);
    }

    /// <summary>
    /// Formats the expense-apportionment grid, showing the transfer value and the item it is
    /// charged to.
    /// </summary>
    private void FormatGridExpApp(DBContractOne db)
    {
        viewExpApp.FormatGrid<BillingCalculationExpApp>(db);

        var fields = new List<string>
        {
            BillingCalculationExpApp.FieldsName.ItemLineTransferValue,
            BillingCalculationExpApp.FieldsName.AppItemCode,
            BillingCalculationExpApp.FieldsName.AppItemName,
        };

        var fieldsReadOnly = new List<string>
        {
            BillingCalculationExpApp.FieldsName.AppItemCode
        };

        // Unlike the other grids, this link goes to a linked-object type (BoLkObj_Item) rather
        // than to a click handler on this form.
        viewExpApp.Columns[BillingCalculationExpApp.FieldsName.AppItemCode].SetLinkedButton(BoLinkedObject.BoLkObj_Item);
        viewExpApp.SetVisbleOnly(fields);
        // The transfer values are summed in the footer; AppItemCode is locked after the link is
        // set.
        viewExpApp.SetSummary(BillingCalculationExpApp.FieldsName.ItemLineTransferValue);
        viewExpApp.SetReadOnlyColumns(fieldsReadOnly);
    }

    /// <summary>
    /// Formats the distribution grid, which shows undertaking, product and owner shares with their
    /// percentages and values.
    /// </summary>
    private void FormatGridDist(DBContractOne db)
    {
        viewDist.FormatGrid<CondominiumDistribution>(db);
        var fields = new List<string>
        {
            CondominiumDistribution.FieldsName.UndertakingCode,
            CondominiumDistribution.FieldsName.UndertakingName,
            CondominiumDistribution.FieldsName.DistributionPrct,
            CondominiumDistribution.FieldsName.DistributionValue,
            CondominiumDistribution.FieldsName.ProductCode,
            CondominiumDistribution.FieldsName.ProductName,
            CondominiumDistribution.FieldsName.PercentageParticipation,
            CondominiumDistribution.FieldsName.TransferValue,
            CondominiumDistribution.FieldsName.OwnerCode,
            CondominiumDistribution.FieldsName.OwnerName,
            CondominiumDistribution.FieldsName.PercentageParticipation,
            CondominiumDistribution.FieldsName.DocTotal
        };
        var readOnlyFields = new List<string>
        {
            CondominiumDistribution.FieldsName.OwnerCode
        };
        // The owner code links to the BoLkObj_BusinessPartner linked-object type and is then made
        // read-only.
        viewDist.Columns[CondominiumDistribution.FieldsName.OwnerCode].SetLinkedButton(BoLinkedObject.BoLkObj_BusinessPartner);
        viewDist.SetVisbleOnly(fields);
        viewDist.SetReadOnlyColumns(readOnlyFields);

        // "n6" shows DocTotal with six decimal places, e.g. 10.5 as 10.500000, before the column
        // is summed.
        viewDist.FormatNumericColumn("n6", CondominiumDistribution.FieldsName.DocTotal);
        viewDist.SetSummary(CondominiumDistribution.FieldsName.DocTotal);
        // Grouping by ProductCode runs last, after visibility, read-only settings, format and
        // summary have been applied.
        viewDist.Columns[CondominiumDistribution.FieldsName.ProductCode].Group();
    }

    /// <summary>
    /// Formats the partial-allowance measurement grid. It first runs four condominium-measurement
    /// setup helpers in sequence, then sets the link and date formats that are specific to
    /// viewMsrPartialAllow.
    /// </summary>
    public void FormatGridMeasurementPartial(DBContractOne db)
    {
        SetGridViewCondominiumMeasurement(db);
        CondominiumMeasurementFieldsVisible();
        CondominiumMeasurementFieldsReadOnly();
        SetCondominiumMeasurementLinkedButton();

        // This is the culture name of the current thread, such as "pt-BR". It is read once and
        // reused for all three date columns.
        var funcCtx = Thread.CurrentThread.CurrentCulture.Name;

        // The link handler ignores its arguments and passes viewMsrPartialAllow to
        // ShowCondominiumMeasurement, so the click acts on this grid.
        viewMsrPartialAllow.Columns[CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementId].SetLinkedButton((s, e) => ShowCondominiumMeasurement(viewMsrPartialAllow), false);
        // The date format comes from ObterFormatoDeDataPara for the culture name, so it follows
        // the user's culture rather than a fixed pattern.
        viewMsrPartialAllow.Columns[CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateInitial].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(funcCtx);
        viewMsrPartialAllow.Columns[CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateFinal].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(funcCtx);
        viewMsrPartialAllow.Columns[CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementDueDate].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataPara(funcCtx);
        // Column widths are fitted last, after the display formats on the three date columns have
        // been set.
        viewMsrPartialAllow.BestFitColumns();
    }
}
