/*
 * Writes one measurement apportionment as one line of an SAP Business One document through the DI
 * API Documents object. SetLine moves to the target line, then sets quantity and price, then
 * copies item, account, project, usage and warehouse data. It then looks up the contract line for
 * costing codes, segment, unit of measure, sales person and a fallback project, and last fills
 * user fields from the contract line. Every setter writes to whatever line documentSbo.Lines
 * currently points at, so these steps must all run before the next line is added.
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

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions
{
    /// <summary>
    /// Cria modal para criação da provisão por mensuração aprovada vinculada ao contrato
    /// </summary>
    public class ProvisionByMsrAppFac : IProvisionByMsrAppFac
    {
        private ISboRepository _sboRepository;        
        private IProvisionHelper _helper;        
        private UserFieldHelper _userFieldHelper;
        private UnitMeasurementService _unitMsrServ;

        public ProvisionByMsrAppFac(ISboRepository sboRepository, IProvisionHelper helper)
        {
            _sboRepository = sboRepository;            
            _helper = helper;
            _userFieldHelper = new UserFieldHelper();
            _unitMsrServ = new UnitMeasurementService();
        }

        /// <summary>
        /// Pass isFirstLine as true only for the empty line a new document already holds. On any
        /// other call, Lines.Add appends a line and makes it current; without it, this
        /// apportionment would overwrite the previous line.
        /// </summary>
        public void SetLine(
            Setting setting,
            MeasurementApportionment msrApp,
            Contract contract,
            Documents documentSbo,
            string companyDb,
            bool isFirstLine)
        {
            if (!isFirstLine)
                documentSbo.Lines.Add();

            SetValues(documentSbo.Lines, msrApp);
            FillLines(setting, documentSbo, msrApp, contract, companyDb);
            // Runs after FillLines, so these contract-line user fields are the last values written
            // to this document line.
            _userFieldHelper.FillUserFieldsInDocumentLineByCntLine(
                documentSbo.Lines, msrApp.ContractLineId);
        }

        private void SetValues(Document_Lines lineSbo, MeasurementApportionment msrApp)
        {
            // Se o valor do campo Quantidade do 
            // rateio estiver menor que 1, informa quantidade igual a 1 e usa o total do rateio como preço.
            int minValue = 1;
            // Quantities below 1 become quantity 1 priced at the whole apportionment total. For
            // example, Quantity 0.5 with DocTotal 120.456789 gives Quantity 1 and UnitPrice
            // 120.4568. Quantity 3 with PriceUnit 10.123456 gives Quantity 3 and UnitPrice
            // 10.1235.
            if (msrApp.Quantity.To<double>() < 1)
            {
                lineSbo.Quantity = minValue;
                lineSbo.UnitPrice = System.Math.Round(msrApp.DocTotal.To<double>(), 4);
            }
            else
            {
                lineSbo.Quantity = msrApp.Quantity.To<double>();
                lineSbo.UnitPrice = System.Math.Round(msrApp.PriceUnit.To<double>(), 4);
            }
        }

        private void FillLines(
            Setting setting,
            Documents documentSbo,
            MeasurementApportionment msrApp,
            Contract contract,
            string companyDb)
        {
            documentSbo.Lines.ItemCode  = msrApp.ItemCode;
            documentSbo.Lines.ItemDescription = _helper.GetItemDescription(msrApp.ItemName);
            documentSbo.Lines.DiscountPercent = msrApp.DiscPercent.To<double>();
            // The account is copied only when the apportionment has a TransId above zero and a
            // non-empty account; otherwise AccountCode is left untouched.
            if (msrApp.TransId > 0 && !string.IsNullOrEmpty(msrApp.Account))
                documentSbo.Lines.AccountCode = msrApp.Account;
            if (!string.IsNullOrEmpty(msrApp.PrjCode))
                documentSbo.Lines.ProjectCode = msrApp.PrjCode;
            // A UsageId of zero means no usage is set. Invariant culture keeps the number free of
            // locale formatting.
            if (msrApp.UsageId != 0)
                documentSbo.Lines.Usage = msrApp.UsageId.ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(msrApp.WhsCode))
                documentSbo.Lines.WarehouseCode = msrApp.WhsCode;

            // May replace the ProjectCode just written; see the project precedence in
            // SetFieldsByContractLine.
            SetFieldsByContractLine(setting, documentSbo, msrApp, contract, companyDb);

            // Written last, these user fields store the contract line id and the measurement line
            // id on the document line.
            documentSbo.Lines.UserFields.Fields.Item(
                Prefix.UserFieldName(UserFieldsName.ContractLineId)).Value = msrApp.ContractLineId;            
            documentSbo.Lines.UserFields.Fields.Item(
                Prefix.UserFieldName(UserFieldsName.MeasurementLineId)).Value = msrApp.MeasurementLineId;
        }

        /// <summary>
        /// All five costing codes are copied from the contract line as they are, empty values
        /// included.
        /// </summary>
        private void SetCostingCode(Documents salesOrder, ContractLine contractLine)
        {
            salesOrder.Lines.CostingCode = contractLine.OcrCode;
            salesOrder.Lines.CostingCode2 = contractLine.OcrCode2;
            salesOrder.Lines.CostingCode3 = contractLine.OcrCode3;
            salesOrder.Lines.CostingCode4 = contractLine.OcrCode4;
            salesOrder.Lines.CostingCode5 = contractLine.OcrCode5;
        }

        private void SetFieldsByContractLine(Setting setting, Documents documentSbo, MeasurementApportionment msrApp, Contract contract, string companyDb)
        {
            // Each call builds a new query and looks up the contract line again, so every
            // apportionment costs one lookup.
            var cntQuery = new ContractQuery();
            var contractLine = cntQuery.GetContractLineById(msrApp.ContractLineId);
            this.SetCostingCode(documentSbo, contractLine);            
            // The segment field is never left blank: a null or empty segment is stored as "-".
            documentSbo.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = 
                string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

            if (setting.UseUnitContratSale)
            {
                documentSbo.Lines.MeasureUnit = contractLine.MeasureUnitId;
                // UoMEntry is set only when ManualGroup returns false; otherwise the line gets
                // just the MeasureUnit text.
                if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
                {
                    var measure = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                    documentSbo.Lines.UoMEntry = measure.UomEntry;
                }
            }

            // A SlpCode of 0 leaves the line's sales person unchanged.
            if (!(0 == contractLine.SlpCode))
                documentSbo.Lines.SalesPersonCode = contractLine.SlpCode;
            
            // Project precedence example: with AvailableProduct false, an apportionment project P1
            // and a contract line project P2, the line ends with P2. With AvailableProduct true
            // and P1 set, P1 stays. If both projects are empty, the project is not touched.
            if (!SetProjectFromProductUnit(documentSbo.Lines, contract, msrApp))
                if (!string.IsNullOrEmpty(contractLine.PrjCode))
                    documentSbo.Lines.ProjectCode = contractLine.PrjCode;
        }

        /// <summary>
        /// Returns true only when it wrote the apportionment's project, which tells the caller to
        /// skip the contract-line project.
        /// </summary>
        private bool SetProjectFromProductUnit(Document_Lines lineSbo, Contract contract, MeasurementApportionment msrApp)
        {
            if (!contract.AvailableProduct || string.IsNullOrEmpty(msrApp.PrjCode))
                return false;

            lineSbo.ProjectCode = msrApp.PrjCode;
            return true;
        }

        /// <summary>
        /// Fills contract-line user fields, then copies the measurement line's user fields. That
        /// copy happens only when the measurement exists, has SetUserFieldsByMeasurement set, and a
        /// measurement line is present.
        /// </summary>
        private void SetUserFields(Documents documentSbo, MeasurementApportionmentLine line, MeasurementApportionment msrApportionment)
        {
            _userFieldHelper.FillUserFieldsInDocumentLineByCntLine(documentSbo.Lines, line.ContractLineId);

            var msr = msrApportionment.Measurement;
            var mensurementLine = line.MeasurementLine;
            if (msr != null && msr.SetUserFieldsByMeasurement && mensurementLine != null)
                _userFieldHelper.FillDocumentByUserFields(documentSbo.Lines, mensurementLine.UserFields);            
        }
    }
}
