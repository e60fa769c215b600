/*
 * Writes the lines of a measurement apportionment onto an SAP Business One document, either one
 * document line per apportionment line or one per group of lines. SetLinesGroupedOrSimple picks
 * the mode from setting.GroupApportionmentItem. Both paths add a document line before each entry
 * except the first when isFirstLine is true. Each entry then gets quantity and price, item,
 * account, costing and project data, contract-line fields and user fields. In grouped mode, the
 * group's first line supplies everything except quantity and price, which are sums over the whole
 * group. All setters write to the line documentSbo.Lines currently points at, so each line must be
 * finished before the next Add.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Sbo.Interfaces;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Globalization;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions
{
    /// <summary>
    /// Cria modal para criação da provisão por mensuração aprovada vinculada ao contrato
    /// </summary>
    public class ProvisionByMsrAppLineFac : IProvisionByMsrAppLineFac
    {
        private ISboRepository _sboRepository;        
        private IProvisionHelper _helper;        
        private UserFieldHelper _userFieldHelper;
        private UnitMeasurementService _unitMsrServ;

        public ProvisionByMsrAppLineFac(ISboRepository sboRepository, IProvisionHelper helper)
        {
            _sboRepository = sboRepository;            
            _helper = helper;
            _userFieldHelper = new UserFieldHelper();
            _unitMsrServ = new UnitMeasurementService();
        }

        public void SetLinesGroupedOrSimple(Setting setting,
            MeasurementApportionment msrApportionment,
            Contract contract,
            Documents documentSbo,
            string companyDb,
            bool isFirstLine)
        {
            // The setting is read on every call, so one document can only mix modes if the setting
            // changes between calls.
            if (setting.GroupApportionmentItem)
                this.SetLinesGrouped(setting, msrApportionment, contract, documentSbo, companyDb, isFirstLine);
            else
                this.SetLines(setting, msrApportionment, contract, documentSbo, companyDb, isFirstLine);
        }

        private void SetLinesGrouped(
            Setting setting,
            MeasurementApportionment msrApportionment, 
            Contract contract, 
            Documents documentSbo, 
            string companyDb,
            bool isFirstLine)
        {
            var firstLine = isFirstLine;
            // The group key leaves out OcrCode5, ContractLineId and MeasurementLineId. Lines that
            // differ only in those fields merge, and the merged line takes them from the group's
            // first member.
            var linesGroup = msrApportionment.Lines.GroupBy(c => new
            {
                c.UsageId,
                c.ItemCode,
                c.OcrCode,
                c.OcrCode2,
                c.OcrCode3,
                c.OcrCode4,
            });

            foreach (var line in linesGroup)
            {
                // A local copy of isFirstLine is used so that only the first group reuses the
                // existing line; every later group gets its own Lines.Add.
                if (!firstLine)
                    documentSbo.Lines.Add();
                firstLine = false;

                this.SetLineByGroup(setting, line, documentSbo, contract, msrApportionment, companyDb);
            }
        }

        private void SetLines(Setting setting,
            MeasurementApportionment msrApportionment,
            Contract contract,
            Documents documentSbo,
            string companyDb,
            bool isFirstLine)
        {
            var firstLine = isFirstLine;            
            // Simple mode: one document line per apportionment line, in list order, with the same
            // first-line rule as the grouped path.
            foreach (var line in msrApportionment.Lines)
            {
                if (!firstLine)
                    documentSbo.Lines.Add();
                firstLine = false;

                SetLine(setting, line, documentSbo, contract, msrApportionment, companyDb);
            }
        }

        private void SetLineByGroup(Setting setting, IGrouping<object, MeasurementApportionmentLine> line,
            Documents documentSbo, Contract contract, MeasurementApportionment msrApportionment, string companyDb)
        {
            // The first member stands for the whole group in FillLines and SetUserFields; only
            // quantity and price use every member.
            var appLine = line.First();
            this.SetValues(documentSbo.Lines, line);
            this.FillLines(setting, documentSbo, appLine, contract, companyDb, msrApportionment);
            SetUserFields(documentSbo, appLine);
        }

        private void SetLine(Setting setting,
            MeasurementApportionmentLine line,
            Documents documentSbo, 
            Contract contract, 
            MeasurementApportionment msrApportionment, 
            string companyDb)
        {
            this.SetValues(documentSbo.Lines, line);
            this.FillLines(setting, documentSbo, line, contract, companyDb, msrApportionment);
            SetUserFields(documentSbo, line);
        }

        private void SetValues(Document_Lines lineSbo, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            // For example, members with quantities 2 and 3 and line totals 100 and 150 give
            // quantity 5 and total 250. If GetQuantity(5) returns 5, UnitPrice is 50. The total is
            // rounded to 4 places, but the division result is not rounded.
            double quantity = msrAppLineGroup.Sum(c => c.Quantity.To<double>());
            double minQuantity = _helper.GetQuantity(quantity);
            double priceUnit = System.Math.Round(msrAppLineGroup.Sum(c => c.LineTotal).To<double>(), 4);
            // A group whose quantities sum to exactly zero throws here, including one where
            // positive and negative quantities cancel out. The check runs after GetQuantity has
            // already been called.
            if (quantity == 0)
                throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");

            lineSbo.Quantity = minQuantity;
            lineSbo.UnitPrice = priceUnit / minQuantity;
        }

        private void SetValues(Document_Lines lineSbo, MeasurementApportionmentLine line)
        {
            // Se o valor do campo Quantidade do 
            // rateio estiver menor que 1, informa quantidade igual a 1 e usa o total da linha do rateio como preço.
            int minValue = 1;            
            // Same rule as the single-apportionment version, but using the line's own total. For
            // example, Quantity 0.25 with LineTotal 80 gives Quantity 1 and UnitPrice 80.
            if (line.Quantity.To<double>() < 1)
            {
                lineSbo.Quantity = minValue;
                lineSbo.UnitPrice = System.Math.Round(line.LineTotal.To<double>(), 4);
            }
            else
            {
                lineSbo.Quantity = line.Quantity.To<double>() ;
                lineSbo.UnitPrice = System.Math.Round(line.PriceUnit.To<double>(), 4);
            }
        }

        /// <summary>
        /// Item, discount, project, usage and warehouse come from the apportionment line, while the
        /// account comes from the apportionment header msrApp.
        /// </summary>
        private void FillLines(Setting setting, Documents documentSbo, MeasurementApportionmentLine msrAppLine,
                Contract contract, string companyDb, MeasurementApportionment msrApp)
        {            
            documentSbo.Lines.ItemCode = msrAppLine.ItemCode;
            documentSbo.Lines.ItemDescription = _helper.GetItemDescription(msrAppLine.ItemName);            
            documentSbo.Lines.DiscountPercent = msrAppLine.DiscPercent.To<double>();
            // The account is set only when the header has a TransId above zero and a non-empty
            // account.
            if (msrApp.TransId > 0 && !string.IsNullOrEmpty(msrApp.Account))
                documentSbo.Lines.AccountCode = msrApp.Account;
            if (!string.IsNullOrEmpty(msrAppLine.PrjCode))
                documentSbo.Lines.ProjectCode = msrAppLine.PrjCode;
            if (msrAppLine.UsageId != 0)
                documentSbo.Lines.Usage = msrAppLine.UsageId.ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(msrAppLine.WhsCode))
                documentSbo.Lines.WarehouseCode = msrAppLine.WhsCode;

            // Costing codes come from the apportionment line here, not from the contract line.
            // SetFieldsByContractLine in this class does not overwrite them.
            SetCostingCode(documentSbo, msrAppLine);
            SetFieldsByContractLine(setting, documentSbo, msrAppLine, contract, companyDb);

            documentSbo.Lines.UserFields.Fields.Item(
                Prefix.UserFieldName(UserFieldsName.ContractLineId)).Value = msrAppLine.ContractLineId;
            documentSbo.Lines.UserFields.Fields.Item(
                Prefix.UserFieldName(UserFieldsName.MeasurementLineId)).Value = msrAppLine.MeasurementLineId;
        }

        private void SetCostingCode(Documents documentSbo, MeasurementApportionmentLine msrAppLine)
        {
            documentSbo.Lines.CostingCode = msrAppLine.OcrCode;
            documentSbo.Lines.CostingCode2 = msrAppLine.OcrCode2;
            documentSbo.Lines.CostingCode3 = msrAppLine.OcrCode3;
            documentSbo.Lines.CostingCode4 = msrAppLine.OcrCode4;
            documentSbo.Lines.CostingCode5 = msrAppLine.OcrCode5;
        }

        private void SetFieldsByContractLine(Setting setting, Documents documentSbo, 
            MeasurementApportionmentLine msrAppLine, Contract contract, string companyDb)
        {
            // A new query and contract-line lookup run for every document line, including once per
            // group in grouped mode.
            var cntQuery = new ContractQuery();
            var contractLine = cntQuery.GetContractLineById(msrAppLine.ContractLineId);
            // A null or empty segment is stored as "-", so the field is never blank.
            documentSbo.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = 
                string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

            if (setting.UseUnitContratSale)
            {
                documentSbo.Lines.MeasureUnit = contractLine.MeasureUnitId;

                // UoMEntry is set only when ManualGroup returns false for the contract line's
                // item. Otherwise only the MeasureUnit text from the contract line is written.
                if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
                {
                    var measure = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                    documentSbo.Lines.UoMEntry = measure.UomEntry;
                }
            }

            // A SlpCode of 0 leaves the sales person unchanged.
            if (!(0 == contractLine.SlpCode))
                documentSbo.Lines.SalesPersonCode = contractLine.SlpCode;

            // The apportionment line's project wins only when the contract has AvailableProduct
            // and that project is non-empty. Otherwise a non-empty contract-line project replaces
            // what FillLines wrote. For example, with AvailableProduct false, line project P1 and
            // contract project P2, the line ends with P2.
            if (!SetProjectFromProductUnit(documentSbo.Lines, contract, msrAppLine))
                if (!string.IsNullOrEmpty(contractLine.PrjCode))
                    documentSbo.Lines.ProjectCode = contractLine.PrjCode;
        }

        /// <summary>
        /// Returns true only when it wrote the line's project, telling the caller to skip the
        /// contract-line project.
        /// </summary>
        private bool SetProjectFromProductUnit(Document_Lines lineSbo, Contract contract, MeasurementApportionmentLine appLine)
        {
            if (!contract.AvailableProduct || string.IsNullOrEmpty(appLine.PrjCode))
                return false;

            lineSbo.ProjectCode = appLine.PrjCode;
            return true;
        }

        private void SetUserFields(Documents documentSbo, MeasurementApportionmentLine line)
        {
            // Contract-line user fields are filled first. For billing measurements,
            // measurement-line user fields are filled after them by MeasurementLineId.
            _userFieldHelper.FillUserFieldsInDocumentLineByCntLine(documentSbo.Lines, line.ContractLineId);

            if (line.IsBillingMeasurement())
                _userFieldHelper.FillUserFieldsInDocumentLineByMsrLine(documentSbo.Lines, line.MeasurementLineId);
        }
    }
}
