/*
 * Imports product sale reports from spreadsheet rows held in a DataTable, either per contract or
 * per contract item depending on the chosen report type. SaveSaleReport resets the result lists
 * and walks every row. For each row it resolves the contract by id or by alternative number, then
 * checks the revenue type (and, for items, the item and the matching contract line). It then finds
 * or creates the ProductSaleReport and adds or updates it. A row that throws is recorded as a
 * ProductSaleReportNotImported carrying the exception message, and progress is raised after every
 * row through OnProcessDoc.
 */
using ContractOne.Common.Verifications;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Properties;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Helpers;
using System.Data;
using SAPbobsCOM;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Settings;
using ContractOne.DI.Helpers.DataTableFunctions;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public class ProductSaleReportImportationService : IProductSaleReportImportationService, IProcess
    {
        /// <summary>
        /// Column header that is not part of ProductSaleReport.FieldsName; it is read from every
        /// row so that a row with contract id 0 can still name its contract.
        /// </summary>
        private const string AlternativeNumber = "AlternativeNumber";
        /// <summary>
        /// Raised once per processed row with the percentage; the start and end events carry 0 and
        /// 100 and fire only when a caller invokes SetOnStartProcessDoc or SetOnEndProcessDoc.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetValidations _spreadSheetValidations;
        private IPercentageCalculator _percentageCalculator;
        private IProductSaleReportService _saleReportServ;

        public ProductSaleReportImportationService(
           IPercentageCalculator percentageCalculator,
           IDirectoryHelper directoryHelper,
           ISpreadSheetValidations spreadSheetValidations,
           IProductSaleReportService saleReportServ)
        {
            _directoryHelper = directoryHelper;
            _spreadSheetValidations = spreadSheetValidations;
            _percentageCalculator = percentageCalculator;
            _saleReportServ = saleReportServ;
            // Initialised here so HasSaleReportNotImported and the result lists can be read before
            // any import has run.
            ProductSaleReportsImporteds = new List<ProductSaleReport>();
            ProductSaleReportNotImporteds = new List<ProductSaleReportNotImported>();
        }

        public List<string> ProductSaleReportColumns
        {
            // A new list is built on every get, so a caller that changes the returned list does
            // not affect later reads.
            get => new()
            {
                ProductSaleReport.FieldsName.ContractId,
                ProductSaleReport.FieldsName.SaleDate,
                ProductSaleReport.FieldsName.RevenueTypeId,
                ProductSaleReport.FieldsName.SaleValue,
                ProductSaleReport.FieldsName.TransactionsNumber,
                AlternativeNumber
            };
        }

        public List<string> ProductSaleReportColumnsByItem
        {
            // Holds only the item code and name columns, not the full column set of the item
            // sheet.
            get => new()
            {
                ProductSaleReport.FieldsName.ItemCode,
                ProductSaleReport.FieldsName.ItemName
            };
        }

        public List<ProductSaleReport> ProductSaleReportsImporteds { get; set; }
        public List<ProductSaleReportNotImported> ProductSaleReportNotImporteds { get; set; }

        public bool HasSaleReportNotImported
        {
            // True after an import in which at least one row failed; it reflects only the latest
            // run, because SaveSaleReport replaces the list.
            get => ProductSaleReportNotImporteds.Any();
        }

        /// <summary>
        /// Writes the blank template that matches the report type; the file names pass through
        /// i18n, so the saved name follows the current language.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            var fileNameItem = $"{LanguageExtension.i18n("Planilha de Informativos de Venda Item")}.xlsx";
            var fileNameContract = $"{LanguageExtension.i18n("Planilha de Informativos de Venda")}.xlsx";

            if (IsSaleReportByItem(saleReportTypeEnum))
                _directoryHelper.SaveFileInDirectory(targetPath, fileNameItem, Properties.Resources.Planilha_de_Informativos_de_Venda_por_Item);
            else
                _directoryHelper.SaveFileInDirectory(targetPath, fileNameContract, Properties.Resources.Planilha_de_Informativos_de_Venda);
        }

        public void SaveSaleReport(DataTable dataTable, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            // A null table returns early and leaves the previous run's lists as they were.
            if (dataTable is null)
                return;

            // New lists replace the old ones rather than clearing them, so a list read before this
            // run keeps its earlier contents.
            ProductSaleReportsImporteds = new List<ProductSaleReport>();
            ProductSaleReportNotImporteds = new List<ProductSaleReportNotImported>();

            CreateProductSaleReports(dataTable, saleReportTypeEnum);
        }

        private void CreateProductSaleReports(DataTable dataTable, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            // Read once per import; its RevenueTypeDefault replaces a revenue type of 0 on every
            // row.
            Setting setting = Setting.GetSetting();
            int totalLines = dataTable.Rows.Count;

            foreach (DataRow row in dataTable.Rows)
            {
                // One-based position used for progress; for example, the fifth of ten rows gives
                // currentLine 5 and totalLines 10.
                int currentLine = dataTable.Rows.IndexOf(row) + 1;
                int percDone = _percentageCalculator.CalcPercentageProcess(currentLine, totalLines);

                try 
                {
                    var saleReport = IsSaleReportByItem(saleReportTypeEnum)
                                ? CreateProductSaleReportByItem(row, saleReportTypeEnum, setting)
                                : CreateProductSaleReport(row, saleReportTypeEnum, setting);

                    // A report still in the Creating state was newly built, while a report that
                    // was found was moved to the modify state, so the branch picks Add or Update.
                    if (Verify.IsEqualStateRecord(saleReport, eState.Creating))
                        saleReport.Add();
                    else
                        saleReport.Update();

                    // Reached only when building, validating and saving the row all succeed.
                    ProductSaleReportsImporteds.Add(saleReport);
                }
                catch(Exception ex)
                {
                    // Any exception, including one from Add or Update, is turned into a failure
                    // record, and the loop moves on to the next row.
                    ProductSaleReportNotImporteds.Add(CreateProductSaleReportNotImported(row, ex.Message));
                }

                // Progress is raised whether the row succeeded or failed, so the bar still
                // advances past bad rows.
                SetOnProcessDoc(percDone);
            }
        }

        private ProductSaleReport CreateProductSaleReport(DataRow row, ProductSaleReportTypeEnum saleReportTypeEnum, Setting setting)
        {
            DataRowHelper rowHelper = new(row);
            // Only the sale date and revenue type are format-checked here; the other cells are
            // converted with To and throw on their own if they are malformed.
            ValidFieldsSheetListItems(row);

            int contractId = row[ProductSaleReport.FieldsName.ContractId].To<int>();
            DateTime saleDate = row[ProductSaleReport.FieldsName.SaleDate].To<DateTime>().Date;
            int revenueTypeId = row[ProductSaleReport.FieldsName.RevenueTypeId].To<int>();
            string alternateNumber = row[AlternativeNumber].ToString();

            // With a non-zero id this returns the same id after checks; with id 0 it returns the
            // id found through the alternative number.
            int idContract = ValidIfContractExist(contractId, alternateNumber, saleReportTypeEnum);
            // For example, contract id 0 with a valid alternative number continues with the found
            // contract's id.
            if (contractId == 0)
                contractId = idContract;

            //Por contrato
            if (decimal.Zero.Equals(revenueTypeId))
                revenueTypeId = setting.RevenueTypeDefault;

            // Runs after a revenue type of 0 has been replaced by the default, so such rows skip
            // the contract link check.
            ValidIfExistRevenueTypeInContract(contractId, revenueTypeId, setting);
            // An existing report is matched on contract, sale day and revenue type, so a repeated
            // row with that key updates the same record.
            ProductSaleReport saleReport = _saleReportServ.GetSaleReport(contractId, saleDate, revenueTypeId);

            if (saleReport is null)
            {
                // A new record gets its source, Active status and contract type here; these are
                // not touched when an existing report is updated.
                saleReport = DBContractOne.CreateObject<ProductSaleReport>();
                saleReport.ContractId = contractId;
                saleReport.SaleDate = saleDate;
                saleReport.RevenueTypeId = revenueTypeId;
                saleReport.SourceEnum = ProductSaleReportSourceEnum.ContractOne;
                saleReport.StatusEnum = ProductSaleReportStatusEnum.Active;
                saleReport.SetTypeContract();
            }
            else
            {
                // An existing inactive report makes the row fail instead of being reactivated.
                if (!saleReport.IsActive())
                    throw new Exception("Informativo de venda não está ativo");
                saleReport.SetModifyState();
            }

            // The value and count from the sheet overwrite the stored ones; they are not added to
            // them.
            saleReport.SaleValue = row[ProductSaleReport.FieldsName.SaleValue].To<decimal>();
            saleReport.TransactionsNumber = row[ProductSaleReport.FieldsName.TransactionsNumber].To<int>();

            // A validation failure throws, which sends the row to the not-imported list before
            // anything is saved.
            saleReport.Validate();

            return saleReport;
        }

        /// <summary>
        /// Differs from the contract path in that it validates the item, resolves a contract line,
        /// and scopes both the revenue type check and the lookup to that line.
        /// </summary>
        private ProductSaleReport CreateProductSaleReportByItem(DataRow row, ProductSaleReportTypeEnum saleReportTypeEnum, Setting setting)
        {
            ValidFieldsSheetListItems(row);

            int contractId = row[ProductSaleReport.FieldsName.ContractId].To<int>();
            string itemCode = row[ProductSaleReport.FieldsName.ItemCode].To<string>();
            string itemName = row[ProductSaleReport.FieldsName.ItemName].To<string>();
            DateTime saleDate = row[ProductSaleReport.FieldsName.SaleDate].To<DateTime>().Date;
            int revenueTypeId = row[ProductSaleReport.FieldsName.RevenueTypeId].To<int>();
            string alternateNumber = row[AlternativeNumber].ToString();

            int idContract = ValidIfContractExist(contractId, alternateNumber, saleReportTypeEnum);
            if (contractId == 0)
                contractId = idContract;

            // Checked after the contract is resolved, so a row with a bad contract reports the
            // contract error first.
            ValidItem(itemCode);

            //Por Item
            if (decimal.Zero.Equals(revenueTypeId))
                revenueTypeId = setting.RevenueTypeDefault;

            // The line id found here keys the revenue type check, the existing-report lookup and a
            // new record, so one item can hold separate reports per line.
            int contractLineId = GetContractLineByItemCode(contractId, itemCode, saleDate);
            ValidIfExistRevenueTypeInContract(contractId, revenueTypeId, setting, contractLineId);
            ProductSaleReport saleReport = _saleReportServ.GetSaleReport(contractId, saleDate, revenueTypeId, contractLineId);

            if (saleReport is null)
            {
                saleReport = DBContractOne.CreateObject<ProductSaleReport>();
                saleReport.ContractId = contractId;
                saleReport.ContractLineId = contractLineId;
                saleReport.ItemCode = itemCode;
                saleReport.ItemName = itemName;
                saleReport.SaleDate = saleDate;
                saleReport.RevenueTypeId = revenueTypeId;
                saleReport.SourceEnum = ProductSaleReportSourceEnum.ContractOne;
                saleReport.StatusEnum = ProductSaleReportStatusEnum.Active;
                saleReport.SetTypeItem();
            }
            else
            {
                if (!saleReport.IsActive())
                    throw new Exception("Informativo de venda não está ativo");
                saleReport.SetModifyState();
            }

            saleReport.SaleValue = row[ProductSaleReport.FieldsName.SaleValue].To<decimal>();
            saleReport.TransactionsNumber = row[ProductSaleReport.FieldsName.TransactionsNumber].To<int>();

            saleReport.Validate();

            return saleReport;
        }

        /// <summary>
        /// Rebuilds what it can from the raw row for error reporting; each field is converted
        /// separately, so one unreadable cell does not lose the others.
        /// </summary>
        private ProductSaleReportNotImported CreateProductSaleReportNotImported(DataRow row, string errorMessage)
        {
            DataRowHelper rowHelper = new(row);
            var notImported = DBContractOne.CreateObject<ProductSaleReportNotImported>();
            // Any exception while reading or converting the cell, such as unparseable text, gives
            // 0 instead.
            notImported.ContractId = ConvertOrDefault(() => row[ProductSaleReport.FieldsName.ContractId]?.To<int>() ?? 0, 0);
            notImported.SaleDate = ConvertOrDefault(() => row[ProductSaleReport.FieldsName.SaleDate]?.To<DateTime>().Date ?? DateTime.MinValue, DateTime.MinValue);
            notImported.RevenueTypeId = ConvertOrDefault(() => row[ProductSaleReport.FieldsName.RevenueTypeId]?.To<int>() ?? 0, 0);
            notImported.SaleValue = ConvertOrDefault(() => row[ProductSaleReport.FieldsName.SaleValue]?.To<decimal>() ?? decimal.Zero, decimal.Zero);
            notImported.TransactionsNumber = ConvertOrDefault(() => row[ProductSaleReport.FieldsName.TransactionsNumber]?.To<int>() ?? 0, 0);
            notImported.ErrorMessage = errorMessage;
            notImported.AlternativeNumber = row[AlternativeNumber].ToString();
            return notImported;
        }

        /// <summary>
        /// Catches every exception from the delegate and returns the fallback, so it must only wrap
        /// reads whose failure may be ignored.
        /// </summary>
        private static T ConvertOrDefault<T>(Func<T> convert, T defaultValue)
        {
            try
            {
                return convert();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Finds the contract line for the item whose reference date is on or before the end of the
        /// sale day and whose birthday date is on or after its start.
        /// </summary>
        private int GetContractLineByItemCode(int contractId, string itemCode, DateTime saleDate)
        {
            // The first returned row is used when several lines match; the query sets no ordering.
            int rowIndex = 0;

            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            TableQuery query = new(contractLine, false, "T0")
            {
                Fields =
                {
                    contractLine.Collumns[ContractLineAbstract.FieldsName.Id]
                },
                Where =
                {
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId),
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode], itemCode),
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ReferenceDate], eCondition.LessThanEquals, saleDate.LastHour()),
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.BirthdayDate], eCondition.GreaterThanEquals, saleDate.Date.FirstHour())
                }
            };

            DataTable dataTable = contractLine.GetData(query);

            // No matching line makes the row fail with a message that states the date window rule.
            if (Verify.IsNullOrDbNull(dataTable) || decimal.Zero.Equals(dataTable.Rows.Count))
                throw new Exception($"Não encontrado item com código [{itemCode}] no contrato [{contractId}]. " +
                    $"O contrato deve possuir ao menos uma linha onde a data da venda esteja entre a data de referência inicial e o aniversário da linha");

            return dataTable.Rows[rowIndex].Field<int>(ContractLineAbstract.FieldsName.Id);
        }

        private void ValidFieldsSheetListItems(DataRow row)
        {
            // Each call checks that the named cell has the given type before the row is converted.
            _spreadSheetValidations.ValidFields(row, ProductSaleReport.FieldsName.SaleDate, DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, ProductSaleReport.FieldsName.RevenueTypeId, DbType.Int32);
        }

        /// <summary>
        /// With id 0 the contract is looked up by alternative number and the report type comparison
        /// is skipped; with a non-zero id the contract's default report type must equal the import
        /// type.
        /// </summary>
        private int ValidIfContractExist(int contractId, string alternativeNumber, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            // Fails only when both identifiers are missing; a non-zero id takes precedence over
            // any alternative number given.
            if (contractId == decimal.Zero && Verify.IsNullOrEmpty(alternativeNumber))
                throw new Exception("Código do contrato e número alternativo não informados.");

            Contract contract;
            if (decimal.Zero.Equals(contractId))
            {
                var contractQuery = new ContractOne.DI.Contracts.Queries.ContractQuery();
                contract = contractQuery.GetContractByAlternativeNumber(alternativeNumber);
                ValidIfContractExist(contract, alternativeNumber);
                return contract.Id;
            }

            // GetContract filters on Active status, so an inactive contract comes back null and is
            // reported as not found rather than not active.
            contract = GetContract(contractId);
            ValidIfContractExist(contract, contractId);

            if (saleReportTypeEnum != contract.ProductSaleReportTypeEnum)
                throw new Exception($"O tipo de informativo de venda padrão do contrato [{contract.Id}] é diferente do tipo de informativo de venda da importação!");

            return contract.Id;
        }

        private void ValidItem(string itemCode)
        {
            // The item is read from the company database of the current connection.
            string dbName = Connection.Instance.ConnectionParameter.CompanyDb;

            var item = new Item(dbName);
            item.GetByKey(itemCode);

            // The item must be flagged valid, compared as the Yes string value.
            if (!YesNoClass.ToYesNoString(eYesNo.Yes).Equals(item.validFor))
                throw new Exception("Item com código [" + itemCode + "] não é válido no SAP.");
        }

        private void ValidIfExistRevenueTypeInContract(int contractId, int revenueTypeId, Setting setting, int contractLineId = 0)
        {
            // Loaded before the default check so its Id and Description can appear in the error;
            // the by-contract path passes contractLineId 0.
            var productRevenueType = DBContractOne.GetByKey<ProductRevenueType>(revenueTypeId,"tipo de receita");

            // The default revenue type is accepted without being linked to the contract.
            if (revenueTypeId == setting.RevenueTypeDefault)
                return;

            bool existRevenueType = _saleReportServ.ExistRevenueTypeInContract(contractId, revenueTypeId, contractLineId);
            if (!existRevenueType)
                throw new Exception($"Tipo de receita [{productRevenueType.Id}]-[{productRevenueType.Description}] não vinculado ao contrato [{contractId}]." +
                    $"Vincule um tipo de receita ao contrato ou informe um tipo de receita padrão nos parâmetros gerais");
        }

        /// <summary>
        /// Overload for the id path; both overloads throw on a null contract or on one that
        /// IsActived rejects.
        /// </summary>
        private void ValidIfContractExist(Contract contract, int contractId)
        {
            if (contract is null)
                throw new Exception($"Contrato Nº [{contractId}] não encontrado.");
            if (!contract.IsActived())
                throw new Exception($"Contrato Nº [{contractId}] não está ativo.");
        }

        /// <summary>
        /// Overload for the alternative number path; its messages name the alternative number
        /// instead of the id.
        /// </summary>
        private void ValidIfContractExist(Contract contract, string alternateNumber)
        {
            if (contract is null)
                throw new Exception("Contrato com número alternativo [" + alternateNumber + "] não encontrado.");
            if (!contract.IsActived())
                throw new Exception($"Contrato [{contract.Id}]-[{alternateNumber}] não está ativo.");
        }

        private Contract GetContract(int contractId)
        {
            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery query = new(contract, false)
            {
                Where =
                {
                    new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId),
                    new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active)
                }
            };

            // FirstOrDefault returns null when no active contract has this id.
            return contract.FillCollection<Contract>(query, null).FirstOrDefault();
        }

        public bool IsSaleReportByItem(ProductSaleReportTypeEnum saleReportTypeEnum)
            => ProductSaleReportTypeEnum.Item.Equals(saleReportTypeEnum);

        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            // Sends 0 percent with the given description to mark the start.
            OnStartProcessDoc?.Invoke(this, new(0, description));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new(100, description));
        }

        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            // Passes the percentage through along with the status bar text and the progress bar
            // flag.
            OnProcessDoc?.Invoke(this, new(percent, "", showProgressBar, textOnStatusBar));
        }
    }
}
