/*
 * Builds an SAP Business One purchase order for a contract measurement as DI API XML, then adds it
 * to the company database under approval control. CreateDocumentXmlFile writes one BOM envelope.
 * It holds the header row (dates, business partner, optional codes, link fields back to the
 * measurement, and contract user fields) and a Document_Lines block that CreateLines fills with
 * one row per measurement line. Each line row also carries the user fields read from its own
 * contract line row through FillDocumentByUserFields. The Documents object returned is then passed
 * to AddDocument, which runs the approval check, adds the order, turns approval templates off and
 * releases the COM object.
 */
using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using static ContractOne.DI.Contracts.SboApiXml.ConvertToSboXmlExtentions;

namespace ContractOne.DI.Provisions.ContractProvisions.Services;
public class InstallmentProvisionOrderService(
    ISboDiService sboDiService,
    IApprovationDiService approvationDiService,
    IUserFieldDService userFieldDService) : IInstallmentProvisionOrderService
{
    /// <summary>
    /// Serves both as the "not set" marker for numeric ids (branch, sales person, payment group)
    /// and as the index of the single row read from a user-field query.
    /// </summary>
    private const int ZERO = 0;

    private readonly ISboDiService _sboDiService = sboDiService;
    private readonly IApprovationDiService _approvationDiService = approvationDiService;
    private readonly IUserFieldDService _userFieldDService = userFieldDService;

    /// <summary>
    /// The header Documents block is closed before CreateLines runs, so both blocks sit side by
    /// side inside the same BO element. The document is only added to the database later, through
    /// AddDocument.
    /// </summary>
    public Documents CreateDocumentXmlFile(IOrderProvisionParam orderProvisionParam, IProvisionParam provisionParam)
    {
        var contract = orderProvisionParam.Contract;
        var measurement = orderProvisionParam.Measurement;
        var comments = measurement.GetComments();

        var stringBuilder = new StringBuilder();
        stringBuilder.Append($@"<?xml version='1.0' encoding='UTF-16'?>");
        stringBuilder.Append($@"<BOM><BO><AdmInfo><Object>{(int)BoObjectTypes.oPurchaseOrders}</Object><Version>2</Version></AdmInfo>");

        stringBuilder.Append($@"<Documents>");
        stringBuilder.Append($@"<row>");
        // Dates are written first in the header row, ahead of the business partner fields.
        SetDocDateAndTaxDate(stringBuilder, provisionParam);

        stringBuilder.Append($@"<{nameof(Documents.CardCode)}>{measurement.CardCode.EncodeXml()}</{nameof(Documents.CardCode)}>");
        stringBuilder.Append($@"<{nameof(Documents.CardName)}>{measurement.CardName.EncodeXml()}</{nameof(Documents.CardName)}>");

        stringBuilder.Append($@"<{nameof(Documents.DocDueDate)}>{measurement.DueDate:yyyyMMdd}</{nameof(Documents.DocDueDate)}>");
        stringBuilder.Append($@"<{nameof(Documents.Comments)}>{comments.EncodeXml()}</{nameof(Documents.Comments)}>");

        // A branch id of zero means no branch, so the BPL_IDAssignedToInvoice element is left out
        // entirely.
        if (orderProvisionParam.BplId != ZERO)
            stringBuilder.Append($@"<{nameof(Documents.BPL_IDAssignedToInvoice)}>{orderProvisionParam.BplId}</{nameof(Documents.BPL_IDAssignedToInvoice)}>");

        if (contract.SlpCode != ZERO)
            stringBuilder.Append($@"<{nameof(Documents.SalesPersonCode)}>{contract.SlpCode}</{nameof(Documents.SalesPersonCode)}>");

        // A currency of "##" writes no DocCurrency element; any other value, including an empty
        // one, is written as given.
        if (!"##".Equals(measurement.Currency))
            stringBuilder.Append($@"<{nameof(Documents.DocCurrency)}>{measurement.Currency.EncodeXml()}</{nameof(Documents.DocCurrency)}>");

        if (!string.IsNullOrEmpty(contract.ProjectId))
            stringBuilder.Append($@"<{nameof(Documents.Project)}>{contract.ProjectId.EncodeXml()}</{nameof(Documents.Project)}>");

        if (!string.IsNullOrEmpty(contract.PaymentMethod))
            stringBuilder.Append($@"<{nameof(Documents.PaymentMethod)}>{measurement.PaymentMethod.EncodeXml()}</{nameof(Documents.PaymentMethod)}>");

        if (contract.GroupNum != ZERO)
            stringBuilder.Append($@"<{nameof(Documents.PaymentGroupCode)}>{measurement.GroupNum}</{nameof(Documents.PaymentGroupCode)}>");

        if (!string.IsNullOrEmpty(contract.PayToCode))
            stringBuilder.Append($@"<{nameof(Documents.PayToCode)}>{contract.PayToCode.EncodeXml()}</{nameof(Documents.PayToCode)}>");

        if (!string.IsNullOrEmpty(contract.ShipToCode))
            stringBuilder.Append($@"<{nameof(Documents.ShipToCode)}>{contract.ShipToCode.EncodeXml()}</{nameof(Documents.ShipToCode)}>");

        // These fixed user fields link the order back to its measurement, contract and
        // installment. They also mark it as a pre-provision document created by this application.
        stringBuilder.Append($@"<{UserFieldsName.MeasureId.PrefixUserField()}>{measurement.Id}</{UserFieldsName.MeasureId.PrefixUserField()}>");
        stringBuilder.Append($@"<{UserFieldsName.ContractId.PrefixUserField()}>{measurement.ContractId}</{UserFieldsName.ContractId.PrefixUserField()}>");
        stringBuilder.Append($@"<{UserFieldsName.InstallmentId.PrefixUserField()}>{measurement.InstallmetId}</{UserFieldsName.InstallmentId.PrefixUserField()}>");
        stringBuilder.Append($@"<{Measurement.FieldsName.TX_CodCei.PrefixUserField()}>{measurement.TX_CodCei.EncodeXml()}</{Measurement.FieldsName.TX_CodCei.PrefixUserField()}>");
        stringBuilder.Append($@"<{UserFieldsName.DocumentSboType.PrefixUserField()}>{(int)Sbo.DocumentSboTypeEnum.PreProvision}</{UserFieldsName.DocumentSboType.PrefixUserField()}>");
        stringBuilder.Append($@"<{Prefix.UserFieldName(UserFieldsName.CreatedBy)}>{(int)SourceApplicationEnum.ContractPlus}</{Prefix.UserFieldName(UserFieldsName.CreatedBy)}>");

        // The contract user fields passed in by the caller are appended after the fixed ones but
        // before the header row is closed, so they land on the header.
        _userFieldDService.FillDocumentByUserFields(stringBuilder, orderProvisionParam.ContractUserFields);

        stringBuilder.Append($@"</row>");
        stringBuilder.Append($@"</Documents>");

        CreateLines(stringBuilder, measurement);

        stringBuilder.AppendFormat($@"</BO></BOM>");

        return _sboDiService.CreateDocument(BoObjectTypes.oPurchaseOrders, stringBuilder.ToString());
    }

    /// <summary>
    /// Rows follow the order of measurement.Lines. A measurement without lines still produces an
    /// empty Document_Lines block.
    /// </summary>
    private void CreateLines(StringBuilder stringBuilder, Measurement measurement)
    {
        stringBuilder.Append($@"<Document_Lines>");

        foreach (var itemLine in measurement.Lines)
        {
            stringBuilder.Append($@"<row>");

            FillLineByMsrLine(stringBuilder, measurement, itemLine);

            stringBuilder.Append($@"</row>");
        }

        stringBuilder.Append($@"</Document_Lines>");
    }

    /// <summary>
    /// Per-line values come from the measurement line, except AccountCode, which is taken from the
    /// measurement and so is the same on every line.
    /// </summary>
    private void FillLineByMsrLine(StringBuilder stringBuilder, Measurement measurement, MeasurementLine line)
    {
        stringBuilder.Append($@"<{nameof(Document_Lines.ItemCode)}>{line.ItemCode.EncodeXml()}</{nameof(Document_Lines.ItemCode)}>");
        stringBuilder.Append($@"<{nameof(Document_Lines.ItemDescription)}>{line.ItemName.EncodeXml()}</{nameof(Document_Lines.ItemDescription)}>");

        SetQuantityAndUnitPrice(stringBuilder, line);

        if (!string.IsNullOrEmpty(line.PrjCode))
            stringBuilder.Append($@"<{nameof(Document_Lines.ProjectCode)}>{line.PrjCode.EncodeXml()}</{nameof(Document_Lines.ProjectCode)}>");

        if (!string.IsNullOrEmpty(line.WhsCode))
            stringBuilder.Append($@"<{nameof(Document_Lines.WarehouseCode)}>{line.WhsCode.EncodeXml()}</{nameof(Document_Lines.WarehouseCode)}>");

        // A UsageId equal to its default is treated as unset. Other values are formatted with the
        // invariant culture so the XML does not depend on the server locale.
        if (line.UsageId != default)
            stringBuilder.Append($@"<{nameof(Document_Lines.Usage)}>{line.UsageId.ToString(CultureInfo.InvariantCulture).EncodeXml()}</{nameof(Document_Lines.Usage)}>");

        if (!string.IsNullOrEmpty(measurement.Account))
            stringBuilder.Append($@"<{nameof(Document_Lines.AccountCode)}>{measurement.Account.EncodeXml()}</{nameof(Document_Lines.AccountCode)}>");

        // The costing codes use IsNullOrWhiteSpace, so blank-only codes are skipped, and unlike
        // the other text fields their values are written without XML encoding.
        if (!string.IsNullOrWhiteSpace(line.OcrCode))
            stringBuilder.Append($@"<{nameof(Document_Lines.CostingCode)}>{line.OcrCode}</{nameof(Document_Lines.CostingCode)}>");

        if (!string.IsNullOrWhiteSpace(line.OcrCode2))
            stringBuilder.Append($@"<{nameof(Document_Lines.CostingCode2)}>{line.OcrCode2}</{nameof(Document_Lines.CostingCode2)}>");

        if (!string.IsNullOrWhiteSpace(line.OcrCode3))
            stringBuilder.Append($@"<{nameof(Document_Lines.CostingCode3)}>{line.OcrCode3}</{nameof(Document_Lines.CostingCode3)}>");

        if (!string.IsNullOrWhiteSpace(line.OcrCode4))
            stringBuilder.Append($@"<{nameof(Document_Lines.CostingCode4)}>{line.OcrCode4}</{nameof(Document_Lines.CostingCode4)}>");

        if (!string.IsNullOrWhiteSpace(line.OcrCode5))
            stringBuilder.Append($@"<{nameof(Document_Lines.CostingCode5)}>{line.OcrCode5}</{nameof(Document_Lines.CostingCode5)}>");

        stringBuilder.Append($@"<{UserFieldsName.ContractLineId.PrefixUserField()}>{line.ContractLineId}</{UserFieldsName.ContractLineId.PrefixUserField()}>");
        stringBuilder.Append($@"<{UserFieldsName.MeasurementLineId.PrefixUserField()}>{line.Id}</{UserFieldsName.MeasurementLineId.PrefixUserField()}>");

        // Runs one user-field lookup per line, keyed by the line's contract line id, so the line's
        // contract-level user fields are copied onto the order line.
        FillPurchaseOrderLineUserFieldsByContractLine(stringBuilder, line.ContractLineId);

        if (!string.IsNullOrEmpty(line.ContractLineItemDesc))
            stringBuilder.Append($@"<{UserFieldsName.LineItemDesc.PrefixUserField()}>{line.ContractLineItemDesc.EncodeXml()}</{UserFieldsName.LineItemDesc.PrefixUserField()}>");
    }

    /// <summary>
    /// If either the provision asks for its own dates or the setting to consider the billing date
    /// is on, the provision's document and tax dates are used. Otherwise both dates are set to the
    /// server date.
    /// </summary>
    private void SetDocDateAndTaxDate(StringBuilder stringBuilder, IProvisionParam provisionParam)
    {
        if (provisionParam.UseDatesFromProvision || provisionParam.Setting.ConsiderBillingDateOnBillingSupplier)
        {
            stringBuilder.Append($@"<{nameof(Documents.DocDate)}>{provisionParam.ProvisionDocDate:yyyyMMdd}</{nameof(Documents.DocDate)}>");
            stringBuilder.Append($@"<{nameof(Documents.TaxDate)}>{provisionParam.ProvisionTaxDate:yyyyMMdd}</{nameof(Documents.TaxDate)}>");
        }
        else
        {
            stringBuilder.Append($@"<{nameof(Documents.DocDate)}>{provisionParam.ServerDate:yyyyMMdd}</{nameof(Documents.DocDate)}>");
            stringBuilder.Append($@"<{nameof(Documents.TaxDate)}>{provisionParam.ServerDate:yyyyMMdd}</{nameof(Documents.TaxDate)}>");
        }
    }

    /// <summary>
    /// Quantity-measured lines keep the measured quantity and derive the unit price from the line
    /// total. For example, a total of 1000 over quantity 3 gives 333.333333 at 6 decimals. A
    /// measured quantity of zero makes the decimal division throw DivideByZeroException. Other
    /// lines are written as quantity 1 with the whole total as unit price at 4 decimals, so
    /// 1234.56789 becomes 1234.5679.
    /// </summary>
    private void SetQuantityAndUnitPrice(StringBuilder stringBuilder, MeasurementLine line)
    {
        if (line.IsMeasurementByQuantity())
        {
            decimal quantity = line.GeMeasuredQuantity();
            decimal priceToInvoice = GetLineTotalToInvoice(line);
            decimal unitPrice = priceToInvoice / quantity;

            stringBuilder.Append($@"<{nameof(Document_Lines.Quantity)}>{quantity.ConvertToDecimalXml()}</{nameof(Document_Lines.Quantity)}>");
            stringBuilder.Append($@"<{nameof(Document_Lines.UnitPrice)}>{Math.Round(unitPrice, 6).ConvertToDecimalXml()}</{nameof(Document_Lines.UnitPrice)}>");
        }
        else
        {
            stringBuilder.Append($@"<{nameof(Document_Lines.Quantity)}>{1.0d.ConvertToDecimalXml()}</{nameof(Document_Lines.Quantity)}>");
            stringBuilder.Append($@"<{nameof(Document_Lines.UnitPrice)}>{Math.Round(GetLineTotalToInvoice(line), 4).ConvertToDecimalXml()}</{nameof(Document_Lines.UnitPrice)}>");
        }
    }

    /// <summary>
    /// When the line uses a line discount, TaxCalcBase is taken as is. Otherwise the discount is
    /// added back, so a base of 900 with a discount of 100 gives 1000. The result is rounded to 6
    /// decimals in both cases.
    /// </summary>
    private decimal GetLineTotalToInvoice(MeasurementLine msrLine)
        => msrLine.UseDiscountLine ? Math.Round(msrLine.TaxCalcBase, 6) : Math.Round(msrLine.TaxCalcBase + msrLine.Discount, 6);

    /// <summary>
    /// Header counterpart of the line lookup: it reads the contract row by id and applies
    /// header-type user field definitions.
    /// </summary>
    private void FillPurchaseOrderUserFieldsByContract(StringBuilder stringBuilder, int contractId)
    {
        var userFieldParams = new UserFieldHelperParams(Contract.Definition.TableName,
                                                          Contract.FieldsName.Id,
                                                          contractId,
                                                          ApprovalPlaceEnum.Contract,
                                                          UserFieldDocumentLineTypeEnum.Header);
        FillDocumentByUserFields(stringBuilder, userFieldParams);
    }

    private void FillPurchaseOrderLineUserFieldsByContractLine(StringBuilder stringBuilder, int contractLineId)
    {
        var userFieldParams = new UserFieldHelperParams(ContractLine.Definition.TableName,
                                                          ContractLineAbstract.FieldsName.Id,
                                                          contractLineId,
                                                          ApprovalPlaceEnum.Contract,
                                                          UserFieldDocumentLineTypeEnum.Line);
        FillDocumentByUserFields(stringBuilder, userFieldParams);
    }

    /// <summary>
    /// Reads the source row as a DataTable and loads the user field definitions for the given place
    /// and line type. It then copies a value into each OnSap definition whose column exists and
    /// whose first-row value is neither null nor DBNull. Definitions that find no value keep
    /// whatever Value they already had. The table must hold at least one row whenever a matching
    /// column exists, since Rows[0] is read directly.
    /// </summary>
    private void FillDocumentByUserFields(StringBuilder stringBuilder, UserFieldHelperParams userFieldParams)
    {
        var contractDataTableUserFields = _userFieldDService.GetDocument(userFieldParams.TableName, userFieldParams.FieldName, userFieldParams.Id);
        List<UserFieldD> contractListUserFields = _userFieldDService.GetUserFields(userFieldParams.ApprovalPlaceType, userFieldParams.DocumentLineType);

        foreach (var field in contractListUserFields.Where(c => c.OnSap))
        {
            if (contractDataTableUserFields.Columns.Contains(Prefix.UserFieldName(field.FieldName))
                  && !Verify.IsNullOrDbNull(contractDataTableUserFields.Rows[ZERO][Prefix.UserFieldName(field.FieldName)]))
                field.Value = contractDataTableUserFields.Rows[ZERO][Prefix.UserFieldName(field.FieldName)];
        }

        _userFieldDService.FillDocumentByUserFields(stringBuilder, contractListUserFields);
    }

    /// <summary>
    /// Expects the Documents object built by CreateDocumentXmlFile. The DocEntry of the added order
    /// is returned inside the approval result.
    /// </summary>
    public IApprovationSboReturn AddDocument(Measurement measurement, Documents document)
    {
        IApprovationSboParams approvationSboParams = new ApprovationSboParams
        {
            ContractId = measurement.ContractId,
            MeasurementId = measurement.Id
        };

        // The approval check receives the contract and measurement ids, and a Portuguese text
        // naming the contract ("relating to contract N").
        var result = _approvationDiService.ActiveAndCheckApproval(document, approvationSboParams, $"Referente ao contrato {measurement.ContractId}");
        // Approval templates are switched on only around the Add call and turned off right after,
        // even if it throws, so later documents created in the same session are not subject to them.
        try
        {
            result.DocEntry = _sboDiService.Add(document, "Erro ao adicionar pedido no SAP.");
        }
        finally
        {
            _approvationDiService.DisableApprovalTemplates();
        }

        // This is reached only when Add returns. After the release, the Documents object must not
        // be used again by the caller.
        ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(document);

        return result;
    }
}
