/*
 * Imports expense measurements from a spreadsheet into one period of a product expense.
 * SavePeriodLines opens one transaction and saves the expense with the period appended through the
 * expense service. It then turns each sheet row into one line per contract sharing the row's
 * alternate number, saves them and reports progress for each row. Any failed check throws, so the
 * transaction is completed only after every row succeeds. The class also writes the blank template
 * sheet from resources to a directory and raises start, progress and end events for a progress
 * bar.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Properties;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public class ProductExpenseImportationService : IProductExpenseImportationService, IProcess
    {
        /// <summary>
        /// Expected sheet width, matching the two column names in PeriodLineColumns.
        /// </summary>
        private const int QTD_COLUMNS_SHEET_ITEMS = 2;

        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        private Helpers.DirectoryManagementHelper.IDirectoryHelper _directoryHelper;
        private Importations.SpreadsSheets.ISpreadSheetValidations _spreadSheetValidations;
        private IPercentageCalculator _percentageCalculator;

        private IProductExpenseService _expenseServ;

        public ProductExpenseImportationService()
        {
            _directoryHelper = new DirectoryHelper();
            _spreadSheetValidations = new Importations.SpreadsSheets.SpreadSheetValidations();
            _percentageCalculator = new PercentageCalculator();
            _expenseServ = new ProductExpenseService();
        }

        public int QtdColumnsSheetItems => QTD_COLUMNS_SHEET_ITEMS; //ContractAlternateNumber, Quantity

        public List<string> PeriodLineColumns => new List<string>() {  ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                                                                        ProductExpensePeriodLine.FieldsName.Quantity};

        public void SaveSheetInDirectory(string targetPath)
        {
            string fileName = "Planilha de Despesas".i18n();
            string sheetName = $"{fileName}.xlsx";
            _directoryHelper.SaveFileInDirectory(targetPath, sheetName, Resources.Planilha_de_Despesas);
        }

        /// <summary>
        /// The period Id is read after SaveExpense, so the lines get the key the period holds once
        /// the expense service has saved it. trans.Complete is skipped if any row throws. The
        /// returned list holds every created line, several per row when contracts share an
        /// alternate number.
        /// </summary>
        public List<ProductExpensePeriodLine> SavePeriodLines(DataTable dataTable, ProductExpense expense, ProductExpensePeriod period)
        {
            using (var trans = TransManager.GetTrans("default", true))
            {
                SaveExpense(expense, period);
                var lines = CreatePeriodLineBy(dataTable, period.Id);
                trans.Complete();

                return lines;
            }
        }

        /// <summary>
        /// The period is appended to expense.Periods on every call, so two calls with the same
        /// objects add it twice. A new expense is added whole; otherwise both the expense and the
        /// period are marked modified before the update.
        /// </summary>
        private void SaveExpense(ProductExpense expense, ProductExpensePeriod period)
        {
            expense.Periods.Add(period);

            if (Obberel.DI.eState.Add.Equals(expense.StateRecord))
                _expenseServ.Add(expense);
            else
            {
                expense.SetModifyState();
                period.SetModifyState();
                _expenseServ.Update(expense);
            }
        }

        private List<ProductExpensePeriodLine> CreatePeriodLineBy(DataTable dataTable, int periodId)
        {
            var periodLines = new List<ProductExpensePeriodLine>();

            // A null table yields an empty list and raises no progress events.
            if (dataTable == null) return periodLines;

            var lines = dataTable.Rows.Count;

            foreach (DataRow row in dataTable.Rows)
            {
                // The position is 1-based, so the last row passes equal values, for example (4, 4)
                // for the fourth of four rows.
                var idx = dataTable.Rows.IndexOf(row) + 1;
                var percentCalc = _percentageCalculator.CalcPercentageProcess(idx, lines);

                var periodLine = CreatePeriodLineBy(row);

                // Lines are saved row by row, so earlier rows are already written inside the open
                // transaction when a later row throws.
                periodLine.ForEach(c => c.ProductExpensePeriodId = periodId);
                DBContractOne.SaveLines(periodLine);

                periodLines.AddRange(periodLine);

                SetOnProcessDoc(percentCalc);
            }

            return periodLines;
        }

        private List<ProductExpensePeriodLine> CreatePeriodLineBy(DataRow row)
        {
            DataRowHelper dataRowHelper = new DataRowHelper(row);

            // Field types are checked before values are read; a null quantity becomes zero, which
            // ValidLine then rejects.
            ValidFieldsSheetListItems(row);

            var quantityValue = row[ProductExpensePeriodLine.FieldsName.Quantity];
            var quantity = quantityValue == null ? decimal.Zero : quantityValue.To<decimal>();

            var contractNumber = dataRowHelper.GetValue<string>(ProductExpensePeriodLine.FieldsName.ContractAlternateNumber);
            ValidAlternativeNumber(contractNumber);

            var contracts = GetContractByAlternativeNumber(contractNumber);
            ValidContracts(contracts, contractNumber);

            // The row's quantity is copied, not divided: two contracts with the same alternate
            // number and a quantity of 10 give two lines of 10 each.
            var periodLines = CreatePeriodLinesByContract(contracts, quantity);

            return periodLines;
        }

        private List<ProductExpensePeriodLine> CreatePeriodLinesByContract(List<Contract> contracts, decimal quantity)
        {
            var periodLines = new List<ProductExpensePeriodLine>();

            foreach (var contract in contracts)
            {
                var periodLine = CreatePeriodLine(contract, quantity);

                //Valida a linha
                ValidLine(periodLine);

                periodLines.Add(periodLine);
            }

            return periodLines;
        }

        private ProductExpensePeriodLine CreatePeriodLine(Contract contract, decimal quantity)
        {
            var periodLine = DBContractOne.CreateObject<ProductExpensePeriodLine>();
            periodLine.ContractId = contract.Id;
            periodLine.ContractAlternateNumber = contract.AlternateNumber;
            periodLine.Quantity = quantity;

            return periodLine;
        }

        private void ValidFieldsSheetListItems(DataRow row)
        {
            _spreadSheetValidations.ValidFields(row, ProductExpensePeriodLine.FieldsName.ContractAlternateNumber, DbType.String);
            _spreadSheetValidations.ValidFields(row, ProductExpensePeriodLine.FieldsName.Quantity, DbType.Decimal);
        }

        /// <summary>
        /// Applies the same quantity rule as the line's own Validate, so a bad row fails while its
        /// lines are built, before SaveLines runs for that row.
        /// </summary>
        private void ValidLine(ProductExpensePeriodLine line)
        {
            if (string.IsNullOrEmpty(line.ContractAlternateNumber)) throw new Exception("Nº alternativo não informado");
            if (line.Quantity <= decimal.Zero) throw new Exception("Qtd. (valor medido) não informada");
        }

        private void ValidContracts(List<Contract> contracts, string alternativeNumber)
        {
            if (contracts.IsEmpty()) throw new Exception($"Não foram encontrados contratos com o Nº alternativo [{alternativeNumber}]");
        }

        /// <summary>
        /// Returns every contract whose AlternateNumber equals the value; an empty result makes
        /// ValidContracts throw an error naming the number.
        /// </summary>
        private List<Contract> GetContractByAlternativeNumber(string alternativeNumber)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tbQuery = new TableQuery(contract);
            tbQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], alternativeNumber));
            return contract.FillCollection<Contract>(tbQuery);
        }

        public void ValidAlternativeNumber(string alternativeNumber)
        {
            if (string.IsNullOrEmpty(alternativeNumber)) throw new Exception("Nº alternativo não informado");
        }

        #region "ProgressBar"
        /// <summary>
        /// Start always reports 0 and end reports 100, and each event is raised only when it has a
        /// subscriber; within this class only SetOnProcessDoc is called, once per row.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description));
        }

        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
        }
        #endregion

    }
}
