/*
 * Imports extra charges from a spreadsheet already loaded into a DataTable. It processes the rows
 * one by one inside a single transaction. Each row is type-checked, its contract, undertaking,
 * product and measure unit are looked up and validated, and a ProductExtraCost is built, signed,
 * totalled and then added or updated. A row that throws anywhere on that path becomes a
 * ProductExtraCostNotImported carrying the exception message, and the loop moves on. Progress is
 * reported through the IProcess events after every row, and the two result lists are rebuilt on
 * each SaveProductExtraCost call.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.UnitMeasures;
using static ContractOne.DI.Properties.Resources;

namespace ContractOne.DI.ProductExtraCosts.Services
{
    public class ProductExtraCostImportationService : IProductExtraCostImportationService, IProcess
    {

        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetValidations _spreadSheetValidations;
        private IPercentageCalculator _percentageCalculator;
        /// <summary>
        /// Created here instead of being received through the constructor; ValidMeasureUnit is the
        /// only place that uses it.
        /// </summary>
        private UnitMeasurementService _unitService = new UnitMeasurementService();
        private IProductExtraCostService _extraCostServ;

        /// <summary>
        /// Raised once per spreadsheet row by CreateProductExtraCosts. The start and end events are
        /// raised only when a caller invokes SetOnStartProcessDoc or SetOnEndProcessDoc;
        /// SaveProductExtraCost does not call them.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        public ProductExtraCostImportationService(
            IPercentageCalculator percentageCalculator,
            IDirectoryHelper directoryHelper,
            ISpreadSheetValidations spreadSheetValidations,
            IProductExtraCostService extraCostServ)
        {
            _directoryHelper = directoryHelper;
            _spreadSheetValidations = spreadSheetValidations;
            _percentageCalculator = percentageCalculator;
            _extraCostServ = extraCostServ;
        }

        /// <summary>
        /// Both lists are null until SaveProductExtraCost runs with a non-null table, and each such
        /// run replaces them with new lists. A row ends up in exactly one of the two lists.
        /// </summary>
        public List<ProductExtraCost> ProductExtraCostImporteds { get; set; }
        public List<ProductExtraCostNotImported> ProductExtraCostNotImporteds { get; set; }

        
        /// <summary>
        /// Read this only after an import has run, because Any is called on a list that is null
        /// before the first import.
        /// </summary>
        public bool HasProductExtraCostNotImported
        {
            get => ProductExtraCostNotImporteds.Any();
        }

        /// <summary>
        /// The order matches spreadsheet columns A to T, as the letters show. The same FieldsName
        /// constants are the keys the row indexer uses below, so the DataTable's column names must
        /// equal them. A new list is built on every read.
        /// </summary>
        public List<string> ProductExtraCostColumns
        {
            get => new List<string>()
            {
                ProductExtraCost.FieldsName.ContractId,               //A
                ProductExtraCost.FieldsName.UndertakingCode,          //B
                ProductExtraCost.FieldsName.ProductCode,              //C
                ProductExtraCost.FieldsName.ItemCode,                 //D
                ProductExtraCost.FieldsName.ItemName,                 //E
                ProductExtraCost.FieldsName.MeasureUnitId,            //F
                ProductExtraCost.FieldsName.DueDate,                  //G
                ProductExtraCost.FieldsName.ReferenceDateInitial,     //H
                ProductExtraCost.FieldsName.ReferenceDateFinal,       //I
                ProductExtraCost.FieldsName.DateBilling,              //J
                ProductExtraCost.FieldsName.Type,                     //K
                ProductExtraCost.FieldsName.Quantity,                 //L
                ProductExtraCost.FieldsName.PriceUnit,                //M
                ProductExtraCost.FieldsName.UsageId,                  //N
                ProductExtraCost.FieldsName.PrjCode,                  //O
                ProductExtraCost.FieldsName.OcrCode,                  //P
                ProductExtraCost.FieldsName.OcrCode2,                 //Q
                ProductExtraCost.FieldsName.OcrCode3,                 //R
                ProductExtraCost.FieldsName.OcrCode4,                 //S
                ProductExtraCost.FieldsName.OcrCode5                  //T
            };

        }

        /// <summary>
        /// Writes the Planilha_de_Cobrança_Extra resource into targetPath, under the localized
        /// sheet name with an .xlsx extension appended.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath)
        {
            string excelName = LanguageExtension.i18n("Planilha de Cobrança Extra");
            string excelNameExtension = $"{excelName}.xlsx";

            _directoryHelper.SaveFileInDirectory(targetPath, excelNameExtension, Planilha_de_Cobrança_Extra);
        }

        public void SaveProductExtraCost(DataTable dataTable)
        {
            // A null table returns at once and leaves the lists from any earlier import unchanged.
            if (dataTable == null) return;

            ProductExtraCostImporteds = new List<ProductExtraCost>();
            ProductExtraCostNotImporteds = new List<ProductExtraCostNotImported>();

            // Complete is reached only when the loop itself does not throw. Per-row exceptions are
            // caught inside the loop, so a bad row does not keep the good rows from being
            // committed.
            using (TransManager manager = TransManager.GetTrans())
            {
                CreateProductExtraCosts(dataTable);
                manager.Complete();
            }
        }

        private void CreateProductExtraCosts(DataTable dataTable)
        {
            // Read once and reused for every row's measure-unit lookup.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var totalRows = dataTable.Rows.Count;

            foreach (DataRow row in dataTable.Rows)
            {
                // The row position is 1-based and, together with the row count, goes to the
                // calculator. For example, the 3rd of 10 rows passes (3, 10).
                int rowSheet = dataTable.Rows.IndexOf(row) + 1;
                int percent = _percentageCalculator.CalcPercentageProcess(rowSheet, totalRows);

                try
                {
                    var productExtraCost = CreateProductExtraCost(row, companyDb);

                    // The record state set on the built object decides whether this row inserts a
                    // new record or updates an existing one.
                    if (productExtraCost.IsEqualStateRecord(eState.Create))
                        productExtraCost.Add();
                    else
                        productExtraCost.Update();

                    ProductExtraCostImporteds.Add(productExtraCost);
                }
                catch (Exception ex)
                {
                    // Only the message of the caught exception is kept. An exception thrown while
                    // building the not-imported record is not caught here and leaves the loop, so
                    // Complete is not reached.
                    ProductExtraCostNotImporteds.Add(CreateProductExtraCostNotImported(row, ex.Message));
                }
                // Raised after every row, whether it was imported or not.
                SetOnProcessDoc(percent);
            }
        }

        /// <summary>
        /// Field types are checked before any value is converted. Lookups and business checks
        /// follow in a fixed order, so a row with several problems reports only the first: an
        /// unknown contract is reported even if the product is also missing.
        /// </summary>
        private ProductExtraCost CreateProductExtraCost(DataRow row, string companyDb)
        {
            ValidFieldsSheetListItems(row);

            int contractId = row[ProductExtraCost.FieldsName.ContractId].To<int>();
            string undertakingCode = row[ProductExtraCost.FieldsName.UndertakingCode].ToString();
            string productCode = row[ProductExtraCost.FieldsName.ProductCode].ToString();
            string measureUnitId = row[ProductExtraCost.FieldsName.MeasureUnitId].ToString();
            string itemCode = row[ProductExtraCost.FieldsName.ItemCode].ToString();
            int type = row[ProductExtraCost.FieldsName.Type].To<int>();

            // The contract is looked up by its numeric id, while the undertaking and product are
            // looked up by their Code columns.
            var contract = new ContractQuery().GetContractById(contractId);
            var undertaking = GetByCode<Undertaking>(undertakingCode);
            var product = GetByCode<UndertakingProduct>(productCode);

            ValidContract(contract, contractId);
            ValidIfUndertaking(undertaking, undertakingCode);
            ValidProduct(product, productCode);
            // The unit must be one of the symbols listed for this row's item, so the same symbol
            // can pass for one item and fail for another.
            ValidMeasureUnit(measureUnitId, itemCode, companyDb);

            // Contract, undertaking and product values are copied from the records found, not from
            // the sheet, so the sheet's codes serve only as lookup keys.
            var extraCost = DBContractOne.CreateObject<ProductExtraCost>();
            extraCost.ContractId = contract.Id;
            extraCost.AlternateNumber = contract.AlternateNumber;
            extraCost.UndertakingId = undertaking.Id;
            extraCost.UndertakingCode = undertaking.Code;
            extraCost.UndertakingName = undertaking.Name;
            extraCost.ProductId = product.Id;
            extraCost.ProductCode = product.Code;
            extraCost.ProductName = product.Name;
            extraCost.ItemCode = itemCode;
            extraCost.ItemName = row[ProductExtraCost.FieldsName.ItemName].ToString();
            extraCost.MeasureUnitId = measureUnitId;
            // Each date keeps only its date part, so a time typed in the cell is dropped.
            extraCost.DueDate = row[ProductExtraCost.FieldsName.DueDate].To<DateTime>().Date;
            extraCost.ReferenceDateInitial = row[ProductExtraCost.FieldsName.ReferenceDateInitial].To<DateTime>().Date;
            extraCost.ReferenceDateFinal = row[ProductExtraCost.FieldsName.ReferenceDateFinal].To<DateTime>().Date;
            extraCost.DateBilling = row[ProductExtraCost.FieldsName.DateBilling].To<DateTime>().Date;
            extraCost.Quantity = row[ProductExtraCost.FieldsName.Quantity].To<decimal>();
            extraCost.PriceUnit = row[ProductExtraCost.FieldsName.PriceUnit].To<decimal>();
            extraCost.UsageId = row[ProductExtraCost.FieldsName.UsageId].To<int>();
            extraCost.PrjCode = row[ProductExtraCost.FieldsName.PrjCode].ToString();
            extraCost.OcrCode = row[ProductExtraCost.FieldsName.OcrCode].ToString();
            extraCost.OcrCode2 = row[ProductExtraCost.FieldsName.OcrCode2].ToString();
            extraCost.OcrCode3 = row[ProductExtraCost.FieldsName.OcrCode3].ToString();
            extraCost.OcrCode4 = row[ProductExtraCost.FieldsName.OcrCode4].ToString();
            extraCost.OcrCode5 = row[ProductExtraCost.FieldsName.OcrCode5].ToString();
            
            // SetType runs before the sign and line total are computed, so those two calls see the
            // type already set. Validate runs last, and any exception it throws sends the row to
            // the not-imported list.
            SetType(extraCost, type);

            extraCost.SetQuantityNegativeOrPositive();
            extraCost.SetLineTotal();

            extraCost.Validate();

            return extraCost;
        }

        /// <summary>
        /// Copies the raw sheet values without any lookup, so the rejected row can be shown as it
        /// was typed. Type is stored as the plain integer even when it is not a defined enum value.
        /// </summary>
        private ProductExtraCostNotImported CreateProductExtraCostNotImported(DataRow row, string errorMessage)
        {
            var productExtraCost = DBContractOne.CreateObject<ProductExtraCostNotImported>();

            productExtraCost.ContractId = row[ProductExtraCost.FieldsName.ContractId].To<int>();
            productExtraCost.UndertakingCode = row[ProductExtraCost.FieldsName.UndertakingCode].ToString();
            productExtraCost.ProductCode = row[ProductExtraCost.FieldsName.ProductCode].ToString();
            productExtraCost.ItemCode = row[ProductExtraCost.FieldsName.ItemCode].ToString();
            productExtraCost.ItemName = row[ProductExtraCost.FieldsName.ItemName].ToString();
            productExtraCost.MeasureUnitId = row[ProductExtraCost.FieldsName.MeasureUnitId].ToString();
            productExtraCost.DueDate = row[ProductExtraCost.FieldsName.DueDate].To<DateTime>().Date;
            productExtraCost.ReferenceDateInitial = row[ProductExtraCost.FieldsName.ReferenceDateInitial].To<DateTime>().Date;
            productExtraCost.ReferenceDateFinal = row[ProductExtraCost.FieldsName.ReferenceDateFinal].To<DateTime>().Date;
            productExtraCost.DateBilling = row[ProductExtraCost.FieldsName.DateBilling].To<DateTime>().Date;
            productExtraCost.Quantity = row[ProductExtraCost.FieldsName.Quantity].To<decimal>();
            productExtraCost.PriceUnit = row[ProductExtraCost.FieldsName.PriceUnit].To<decimal>();
            productExtraCost.UsageId = row[ProductExtraCost.FieldsName.UsageId].To<int>();
            productExtraCost.PrjCode = row[ProductExtraCost.FieldsName.PrjCode].ToString();
            productExtraCost.OcrCode = row[ProductExtraCost.FieldsName.OcrCode].ToString();
            productExtraCost.OcrCode2 = row[ProductExtraCost.FieldsName.OcrCode2].ToString();
            productExtraCost.OcrCode3 = row[ProductExtraCost.FieldsName.OcrCode3].ToString();
            productExtraCost.OcrCode4 = row[ProductExtraCost.FieldsName.OcrCode4].ToString();
            productExtraCost.OcrCode5 = row[ProductExtraCost.FieldsName.OcrCode5].ToString();
            productExtraCost.Type = row[ProductExtraCost.FieldsName.Type].To<int>();

            productExtraCost.ErrorMessage = errorMessage;

            return productExtraCost;
        }

        /// <summary>
        /// Each column is checked against the DbType its later conversion expects. UsageId is
        /// checked only for companies where Verify.IsBrCompany() is true, yet
        /// CreateProductExtraCost converts it to int in every case.
        /// </summary>
        private void ValidFieldsSheetListItems(DataRow row)
        {
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ContractId,            DbType.Int32);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.UndertakingCode,       DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ProductCode,           DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ItemCode,              DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ItemName,              DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.MeasureUnitId,         DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.DueDate,               DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ReferenceDateInitial,  DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.ReferenceDateFinal,    DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.DateBilling,           DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.Type,                  DbType.Int32);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.Quantity,              DbType.Decimal);
            _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.PriceUnit,             DbType.Decimal);
            if (Verify.IsBrCompany())
                _spreadSheetValidations.ValidFields(row, ProductExtraCost.FieldsName.UsageId,           DbType.Int32);
        }

        private void SetType(ProductExtraCost extraCost, int type)
        {
            // Rejects any integer that does not match a member of ProductExtraCostTypeEnum, with a
            // localized message.
            if (!Enum.IsDefined(typeof(ProductExtraCostTypeEnum), type))
                throw new Exception(LanguageExtension.i18n("Tipo de cobrança extra inválida"));

            switch ((ProductExtraCostTypeEnum)type)
            {
                case ProductExtraCostTypeEnum.Cost:
                    extraCost.SetTypeCost();
                    break;
                case ProductExtraCostTypeEnum.Discount:
                    extraCost.SetTypeDiscount();
                    break;
                // A defined value other than Cost or Discount leaves the extra cost's type
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Filters all records of TT by Code and takes the first match. It returns null when
        /// nothing matches, and the Valid methods turn that null into a "not found" error. When
        /// several records share a code, only the first one returned is used.
        /// </summary>
        private TT GetByCode<TT>(string code) where TT : TableAdapter, new()
        {
            return DBContractOne.GetAll<TT>(new KeyValuePair<string, object>("Code", code)).FirstOrDefault();
        }

        /// <summary>
        /// The checks run in order: the contract exists, is active, is a customer contract, and its
        /// classification is of the condominium type. Each failure throws a message naming the
        /// contract number.
        /// </summary>
        private void ValidContract(Contract contract, int id)
        {
            if (contract == null)
                throw new Exception($"Contrato Nº [{id}] não encontrado.");
            if (!contract.IsActived())
                throw new Exception($"Contrato Nº [{contract.Id}] não está ativo.");
            if (!contract.IsConstumerContract())
                throw new Exception($"Contrato Nº [{contract.Id}] não é do tipo cliente.");

            var classification = DBContractOne.GetByKey<Classification>(contract.ClassificationId, "classificação");
            if (!classification.IsTypeCondominium())
                throw new Exception($"Classificação do contrato Nº [{contract.Id}] não é do tipo condomínio.");
        }

        /// <summary>
        /// A missing undertaking is reported with the code typed in the sheet, while an unavailable
        /// one is reported with its stored code and name.
        /// </summary>
        private void ValidIfUndertaking(Undertaking undertaking, string code)
        {
            if (undertaking == null)
                throw new Exception("Empreendimento com código [" + code + "] não encontrado");
            if (!undertaking.IsAvailable())
                throw new Exception($"Empreendimento [{undertaking.Code}]-[{undertaking.Name}] não está disponível.");
        }

        /// <summary>
        /// Follows the same pattern as the undertaking check, but for the product.
        /// </summary>
        private void ValidProduct(UndertakingProduct product, string code)
        {
            if (product == null)
                throw new Exception("Produto com código [" + code + "] não encontrado");
            if (!product.IsAvailable())
                throw new Exception($"Produto [{product.Code}]-[{product.Name}] não está disponível.");
        }

        private void ValidMeasureUnit(string measureUnitId, string itemCode, string companyDb)
        {
            var isValidMeasure = false;
            // Loads the unit rows for the item. The loop below stops at the first row whose Symbol
            // equals the sheet value.
            var listUnitMeasurementItems = _unitService.GetUnitCustomerByGroup(itemCode, companyDb, true);

            foreach (DataRow row in listUnitMeasurementItems.Rows)
            {
                // string.Equals is an ordinal, case-sensitive comparison, so "KG" does not match
                // "kg". A row whose Symbol is null never matches.
                if (measureUnitId.Equals(row.Field<string>(UnitMeasure.FieldsName.Symbol)))
                {
                    isValidMeasure = true;
                    break;
                }
            }

            if (!isValidMeasure)
                throw new Exception("Unidade de medida [" + measureUnitId + "] inválida.");
        }

        /// <summary>
        /// Raises the start event with percent 0 and the given description. The progress-bar flag
        /// in the event args is always true, whatever argument is passed.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, true, ""));
        }

        /// <summary>
        /// Raises the end event with percent 100. As in the start event, the progress-bar flag is
        /// always true.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, true, ""));
        }

        /// <summary>
        /// Forwards the percent, the progress-bar flag and the status text unchanged, with an empty
        /// description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
        }
    }
}
