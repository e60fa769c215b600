/*
 * Writes one invoice document line as XML row markup into a shared StringBuilder, built from a
 * measurement apportionment, its contract line and the settings. SetInvoiceLine opens a <row> and
 * then calls three steps in order. SetValues writes quantity and unit price. SetLine writes item,
 * discount, account, project, usage and warehouse data, then hands off to SetFieldsByContractLine,
 * which loads the contract line to add costing codes, segment, unit of measure, salesperson and
 * project. SetUserFields appends the contract line's user fields before the row is closed. Every
 * step only appends, so the element order inside the row follows this call order.
 */
using System;
using System.Text;
using ContractOne.Common.Extentions;
using ContractOne.Domain;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.MeasuresUnits;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy
{
    public class InvoiceLineByMsrAppFac : IInvoiceLineByMsrAppFac
    {
        private const int ZERO = 0;

        private readonly IInvoiceLineFacHelper _invoiceLineFacHelper;
        private readonly UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Unit-of-measure lookups, created in the constructor rather than injected, so each
        /// instance holds its own service, like the user field helper.
        /// </summary>
        private UnitMeasurementService _unitMsrServ;

        public InvoiceLineByMsrAppFac(IInvoiceLineFacHelper invoiceLineFacHelper)
        {
            this._unitMsrServ = new UnitMeasurementService();
            this._userFieldHelper = new UserFieldHelper();
            this._invoiceLineFacHelper = invoiceLineFacHelper;
        }

        /// <summary>
        /// Appends exactly one complete &lt;row&gt; element; the caller owns the builder and all
        /// markup around the row.
        /// </summary>
        public void SetInvoiceLine(StringBuilder stringBuilder, MeasurementApportionment msrApp, Setting setting, Contract contract, string companyDb)
        {
            stringBuilder.Append("<row>");

            SetValues(stringBuilder, msrApp);
            SetLine(stringBuilder, setting, msrApp, contract, companyDb);
            SetUserFields(stringBuilder, msrApp.ContractLineId);

            stringBuilder.Append("</row>");
        }

        private void SetValues(StringBuilder stringBuilder, MeasurementApportionment msrApp)
        {
            // A quantity below 1, whether a fraction or zero, is billed as one unit priced at the
            // whole DocTotal, so the row total still equals the document total; e.g. Quantity 0.5
            // and DocTotal 123.456789 give Quantity 1 and UnitPrice 123.4568.
            var zeroVal1 = 1;

            if (msrApp.Quantity < 1)
            {
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", zeroVal1);
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(msrApp.DocTotal, 4).ConvertToDecimalXml());
            }
            else
            {
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", msrApp.Quantity.ConvertToDecimalXml());
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(msrApp.PriceUnit, 4).ConvertToDecimalXml());
            }

        }


        /// <summary>
        /// Text values pass through EncodeXml; the two trailing U_ elements write the ids as they
        /// are, under user field names taken from QueryUserService.UserFieldsName.
        /// </summary>
        public void SetLine(StringBuilder stringBuilder, Setting setting, MeasurementApportionment msrApp, Contract contract, string companyDb)
        {
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", msrApp.ItemCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", 
                _invoiceLineFacHelper.GetItemDescription(msrApp.ItemName).EncodeXml());

            if (msrApp.DiscPercent > decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DiscountPercent", msrApp.DiscPercent.ConvertToDecimalXml());

            // The account code is written only when the apportionment has a positive TransId and a
            // non-empty Account.
            if (msrApp.TransId > decimal.Zero && !string.IsNullOrEmpty(msrApp.Account))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AccountCode", msrApp.Account.EncodeXml());

            if (!string.IsNullOrEmpty(msrApp.PrjCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", msrApp.PrjCode.EncodeXml());

            // The usage id is formatted with the invariant culture, so its text does not depend on
            // the server's locale.
            if (msrApp.UsageId != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", msrApp.UsageId.ToString(System.Globalization.CultureInfo.InvariantCulture).EncodeXml());

            if (!string.IsNullOrEmpty(msrApp.WhsCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", msrApp.WhsCode.EncodeXml());

            // Fields read from the contract line come next, followed by the ids that link this
            // invoice row back to its contract line and measurement line.
            SetFieldsByContractLine(stringBuilder, setting, msrApp, contract, companyDb);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.ContractLineId, msrApp.ContractLineId);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeasurementLineId, msrApp.MeasurementLineId);
        }

        /// <summary>
        /// A new ContractQuery loads the contract line by msrApp.ContractLineId on every call, so
        /// each row costs one lookup; contractLine's members are read directly, so the id is
        /// expected to resolve to a line.
        /// </summary>
        public void SetFieldsByContractLine(StringBuilder stringBuilder, Setting setting, MeasurementApportionment msrApp, Contract contract, string companyDb)
        {
            var contractQuery = new ContractQuery();

            var contractLine = contractQuery.GetContractLineById(msrApp.ContractLineId);

            SetCostingCode(stringBuilder, contractLine);

            // An empty segment is written as "-", so U_SegRecDLO is present in every row.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_SegRecDLO",
                (string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment).EncodeXml());

            // With UseUnitContratSale set, the contract line's unit of measure is sent; its
            // UoMEntry is looked up and added only when ManualGroup returns false for the item.
            if (setting.UseUnitContratSale)
            {
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "MeasureUnit", contractLine.MeasureUnitId.EncodeXml());
                if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
                {
                    UoMMasterData uomGroup = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UoMEntry", uomGroup.UomEntry);
                }
            }
            // A zero SlpCode leaves the salesperson element out.
            if (contractLine.SlpCode != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", contractLine.SlpCode);

            // The helper always writes a ProjectCode: msrApp.PrjCode when the contract has
            // AvailableProduct set and that code is non-empty, otherwise the contract line's
            // project.
            _invoiceLineFacHelper.SetProjectFromProductUnit(stringBuilder, contractLine, 
                contract.AvailableProduct, msrApp.PrjCode);
        }

        /// <summary>
        /// Costing codes here come from the contract line, and each of the five dimensions is
        /// written only when it is non-empty.
        /// </summary>
        private void SetCostingCode(StringBuilder stringBuilder, ContractLine contractLine)
        {
            if (!string.IsNullOrEmpty(contractLine.OcrCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", contractLine.OcrCode.EncodeXml());

            if (!string.IsNullOrEmpty(contractLine.OcrCode2))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", contractLine.OcrCode2.EncodeXml());

            if (!string.IsNullOrEmpty(contractLine.OcrCode3))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", contractLine.OcrCode3.EncodeXml());

            if (!string.IsNullOrEmpty(contractLine.OcrCode4))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", contractLine.OcrCode4.EncodeXml());

            if (!string.IsNullOrEmpty(contractLine.OcrCode5))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", contractLine.OcrCode5.EncodeXml());
        }

        /// <summary>
        /// Names the contract line table, its Id field and contractLineId, together with the
        /// Contract approval place and the line document type, so that UserFieldHelper can append
        /// the matching user field elements.
        /// </summary>
        public void SetUserFields(StringBuilder stringBuilder, int contractLineId)
        {
            var userFieldHelperParams = new UserFieldHelperParams(ContractLine.Definition.TableName, 
                ContractLineAbstract.FieldsName.Id, contractLineId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);

            _userFieldHelper.FillDocumentByUserFields(stringBuilder, userFieldHelperParams);
        }

    }

}
