/*
 * Writes invoice document lines as XML row markup into a shared StringBuilder from the lines of a
 * measurement apportionment, producing either one row per apportionment line or one row per group
 * of lines. SetInvoiceLine picks the mode from setting.GroupApportionmentItem. In both modes each
 * row is filled in the same order. A SetValues overload writes quantity and unit price. SetLine
 * writes item, account, project, usage, warehouse, contract line fields, costing codes and ids.
 * SetUserFields adds the user fields. Grouped rows take every field except quantity and price from
 * the group's first line.
 */
using System;
using System.Linq;
using System.Text;
using ContractOne.Common.Extentions;
using ContractOne.Domain;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.MeasuresUnits;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy
{
    public class InvoiceLineByMsrAppLineFac : IInvoiceLineByMsrAppLineFac
    {
        private const int ZERO = 0;

        private readonly IInvoiceLineFacHelper _invoiceLineFacHelper;
        /// <summary>
        /// Supplies the quantity written for grouped rows.
        /// </summary>
        private readonly IProvisionHelper _provisionHelper;
        private readonly UserFieldHelper _userFieldHelper;
        private UnitMeasurementService _unitMsrServ;

        public InvoiceLineByMsrAppLineFac(IInvoiceLineFacHelper invoiceLineFacHelper, IProvisionHelper provisionHelper)
        {
            this._unitMsrServ = new UnitMeasurementService();
            this._userFieldHelper = new UserFieldHelper();
            this._invoiceLineFacHelper = invoiceLineFacHelper;
            this._provisionHelper = provisionHelper;
        }

        public void SetInvoiceLine(StringBuilder stringBuilder, MeasurementApportionment msrApp, Setting setting, 
            Contract contract, string companyDb)
        {
            if (setting.GroupApportionmentItem)
                SetLinesGrouped(stringBuilder, setting, msrApp, contract, companyDb);
            else
                SetLines(stringBuilder, setting, msrApp, contract, companyDb);
        }

        private void SetLinesGrouped(StringBuilder stringBuilder, Setting setting, MeasurementApportionment msrApportionment, Contract contract, string companyDb)
        {
            // Lines that share usage, item and the first four costing codes fall into one group.
            // OcrCode5, project, warehouse, discount and the ids are not part of the key, so lines
            // that differ only in these are merged and the first line's values are used. Groups
            // keep the order in which their keys first appear.
            var measureMsrApportionmentGroups = msrApportionment.Lines.GroupBy(c => new
            {
                c.UsageId,
                c.ItemCode,
                c.OcrCode, c.OcrCode2, c.OcrCode3, c.OcrCode4
            }).ToList();

            foreach (var line in measureMsrApportionmentGroups)
            {
                stringBuilder.Append("<row>");

                SetLineByGroup(stringBuilder, setting, line, contract, msrApportionment, companyDb);

                stringBuilder.Append("</row>");
            }

        }

        private void SetLines(StringBuilder stringBuilder, Setting setting, MeasurementApportionment msrApportionment, Contract contract, string companyDb)
        {
            foreach (var line in msrApportionment.Lines)
            {
                stringBuilder.Append("<row>");

                SetLine(stringBuilder, setting, line, contract, msrApportionment, companyDb);

                stringBuilder.Append("</row>");
            }
        }

        /// <summary>
        /// The anonymous grouping key reaches this method as IGrouping&lt;object, ...&gt; through
        /// covariance; the key itself is never read.
        /// </summary>
        private void SetLineByGroup(StringBuilder stringBuilder, Setting setting, IGrouping<object, MeasurementApportionmentLine> line, Contract contract, MeasurementApportionment msrApportionment, string companyDb)
        {
            // The first line stands in for the whole group for descriptive fields, user fields,
            // and the ContractLineId and MeasurementLineId written to the row.
            var group = line.First();

            SetValues(stringBuilder, line);
            SetLine(stringBuilder, setting, group, contract, companyDb, msrApportionment);
            SetUserFields(stringBuilder, group);
        }

        /// <summary>
        /// The two SetLine overloads differ only in parameter order. This one, with
        /// msrApportionment before companyDb, builds a full row for a single line; the other, with
        /// companyDb before msrApp, writes the descriptive fields.
        /// </summary>
        private void SetLine(StringBuilder stringBuilder, Setting setting, MeasurementApportionmentLine line, Contract contract, MeasurementApportionment msrApportionment, string companyDb)
        {
            SetValues(stringBuilder, line);
            SetLine(stringBuilder, setting, line, contract, companyDb, msrApportionment);
            SetUserFields(stringBuilder, line);
        }

        private void SetValues(StringBuilder stringBuilder, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            // Quantities are summed as double and LineTotals in their own type, then rounded to
            // four decimals. E.g. lines with quantities 2 and 3 and totals 20 and 35 give
            // quantidade 5 and docTotalLine 55; if GetQuantity yields 5, the unit price is 11.
            var quantidade = msrAppLineGroup.Sum(c => c.Quantity.To<double>());

            var qtdLine = _provisionHelper.GetQuantity(quantidade);
            var docTotalLine = Math.Round(msrAppLineGroup.Sum(c => c.LineTotal).To<double>(), 4);
            // The zero check runs after GetQuantity has already been called; a zero sum, such as
            // quantities 2 and -2, throws and stops the invoice build.
            if (quantidade == 0)
                throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");

            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", qtdLine);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(docTotalLine / qtdLine, 4).ConvertToDecimalXml());
        }

        private void SetValues(StringBuilder stringBuilder, MeasurementApportionmentLine line)
        {
            // Same rule as for the whole apportionment, but using the line's LineTotal: Quantity
            // 0.25 with LineTotal 80 gives Quantity 1 and UnitPrice 80.
            var zeroVal1 = 1;

            if (line.Quantity < 1)
            {
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", zeroVal1);
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(line.LineTotal, 4).ConvertToDecimalXml());
            }
            else
            {
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", line.Quantity.ConvertToDecimalXml());
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(line.PriceUnit, 4).ConvertToDecimalXml());
            }

        }


        private void SetLine(StringBuilder stringBuilder, Setting setting, MeasurementApportionmentLine msrAppLine, Contract contract, 
            string companyDb, MeasurementApportionment msrApp)
        {

            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", msrAppLine.ItemCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription",
                _invoiceLineFacHelper.GetItemDescription(msrAppLine.ItemName).EncodeXml());

            if (msrAppLine.DiscPercent > decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DiscountPercent", msrAppLine.DiscPercent.ConvertToDecimalXml());

            // The account comes from the parent apportionment, not the line, so every row of one
            // apportionment carries the same AccountCode when TransId is positive and Account is
            // set.
            if (msrApp.TransId > decimal.Zero && !string.IsNullOrEmpty(msrApp.Account))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AccountCode", msrApp.Account.EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.PrjCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", msrAppLine.PrjCode.EncodeXml());

            if (msrAppLine.UsageId != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", msrAppLine.UsageId.ToString(System.Globalization.CultureInfo.InvariantCulture).EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.WhsCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", msrAppLine.WhsCode.EncodeXml());

            // Costing codes here come from the apportionment line and are written after the
            // contract line fields; these are the same dimensions used in the grouping key.
            SetFieldsByContractLine(stringBuilder, setting, msrAppLine, contract, companyDb);
            SetCostingCode(stringBuilder, msrAppLine);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.ContractLineId, msrAppLine.ContractLineId);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeasurementLineId, msrAppLine.MeasurementLineId);
        }

        private void SetFieldsByContractLine(StringBuilder stringBuilder, Setting setting, MeasurementApportionmentLine msrAppLine, Contract contract,
            string companyDb)
        {
            // A new ContractQuery loads the contract line for every row; its members are read
            // directly, so the id is expected to resolve to a line.
            var contractQuery = new ContractQuery();

            var contractLine = contractQuery.GetContractLineById(msrAppLine.ContractLineId);

            // An empty segment becomes "-", so U_SegRecDLO is written in every row.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_SegRecDLO",
                (string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment).EncodeXml());

            // With UseUnitContratSale set, the contract line's unit goes out, plus the UoMEntry
            // from the unit master data unless ManualGroup is true for the item.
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

            // Always ends with a ProjectCode, which the helper picks from the line's PrjCode or
            // from the contract line.
            _invoiceLineFacHelper.SetProjectFromProductUnit(stringBuilder, contractLine, 
                contract.AvailableProduct, msrAppLine.PrjCode);
        }

        /// <summary>
        /// Each of the five costing dimensions of the apportionment line is written only when it is
        /// non-empty.
        /// </summary>
        private void SetCostingCode(StringBuilder stringBuilder, MeasurementApportionmentLine msrAppLine)
        {
            if (!string.IsNullOrEmpty(msrAppLine.OcrCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", msrAppLine.OcrCode.EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.OcrCode2))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", msrAppLine.OcrCode2.EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.OcrCode3))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", msrAppLine.OcrCode3.EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.OcrCode4))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", msrAppLine.OcrCode4.EncodeXml());

            if (!string.IsNullOrEmpty(msrAppLine.OcrCode5))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", msrAppLine.OcrCode5.EncodeXml());
        }

        /// <summary>
        /// The contract line's user fields are always appended. The measurement line's user fields
        /// follow only when line.IsBillingMeasurement() holds, keyed by MeasurementLineId under the
        /// Measurement approval place.
        /// </summary>
        private void SetUserFields(StringBuilder stringBuilder, MeasurementApportionmentLine line)
        {
            var userFieldHelperParams = new UserFieldHelperParams(ContractLine.Definition.TableName, 
                ContractLineAbstract.FieldsName.Id, line.ContractLineId, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);

            _userFieldHelper.FillDocumentByUserFields(stringBuilder, userFieldHelperParams);

            if (line.IsBillingMeasurement())
            {
                var uDtParams = new UserFieldHelperParams(MeasurementLine.Definition.TableName, MeasurementLine.FieldsName.Id,
                    line.MeasurementLineId, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line);

                _userFieldHelper.FillDocumentByUserFields(stringBuilder, uDtParams);
            }
        }
    }
}
