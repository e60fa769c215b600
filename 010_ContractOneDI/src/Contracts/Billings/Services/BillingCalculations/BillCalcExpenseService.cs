/*
 * Attaches product expense period lines to a quantity-based billing calculation line and totals
 * them. AddExpense checks the calculation type, then GetBillingCalculationExpenses builds one
 * query that starts from the period lines, joins their period and the expense, and filters by item
 * code, billing date window, contract and active status. Three selected fields are not table
 * columns but values taken from the calculation: its contract line id, its unit price, and a SQL
 * product of quantity and unit price, so each row's total is worked out in the database.
 * FillCollection turns the rows into BillingCalculationExpense objects that AddExpense appends and
 * sums.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Linq;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    public class BillCalcExpenseService : IBillCalcExpenseService
    {
        /// <summary>
        /// Only lines whose calculation is by quantity get expenses; others are returned untouched.
        /// </summary>
        public void AddExpense(BillingCalculation line)
        {
            if (!line.IsCalculationQuantity()) return;

            var expenses = GetBillingCalculationExpenses(line);
            line.Expenses.AddRange(expenses);
            // Sums DocTotal over the whole Expenses list after the append; with quantities 3 and 2
            // at a unit price of 10 the rows carry 30 and 20, and the line gets 50.
            line.DocTotal = line.Expenses.Sum(c => c.DocTotal);
            line.Expression = line.GetExpressionTextExpense();
        }

        public List<BillingCalculationExpense> GetBillingCalculationExpenses(BillingCalculation billCalc)
        {
            var billCalcExpense = DBContractOne.CreateObject<BillingCalculationExpense>();
            var expensePeriodLine = DBContractOne.CreateObject<ProductExpensePeriodLine>();
            var expensePeriod = DBContractOne.CreateObject<ProductExpensePeriod>();
            var expense = DBContractOne.CreateObject<ProductExpense>();
            // T0 is the query that runs; its alias also appears inside the DocTotal expression
            // built below, so changing it changes that SQL text.
            var tbQryPeriodLine = new TableQuery(expensePeriodLine, false, "T0");
            var tbQryPeriod = new TableQuery(expensePeriod, false, "T1");
            var tbQryExpense = new TableQuery(expense, false, "T2");

            // adiciona aliases as colunas
            expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Id].Alias = BillingCalculationExpense.FieldsName.ProductExpensePeriodLineId;

            // cria campos adaptaveis
            tbQryPeriodLine.Fields.Add(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Id]);
            tbQryPeriodLine.Fields.Add(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ProductExpensePeriodId]);
            tbQryPeriodLine.Fields.Add(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ContractId]);
            tbQryPeriodLine.Fields.Add(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Quantity]);
            // Period columns come from the T1 join but go into the T0 field list, giving each row
            // its billing date and period bounds.
            tbQryPeriodLine.Fields.Add(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.ProductExpenseId]);
            tbQryPeriodLine.Fields.Add(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodInitial]);
            tbQryPeriodLine.Fields.Add(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodFinal]);
            tbQryPeriodLine.Fields.Add(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.Period]);
            tbQryPeriodLine.Fields.Add(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.DateBilling]);
            // These three are computed fields: the first two repeat the calculation's contract
            // line id and unit price on every row, and the third multiplies each row's quantity by
            // that price.
            tbQryPeriodLine.Fields.Add(GetExpenseFieldContractLineId(billCalcExpense, billCalc));
            tbQryPeriodLine.Fields.Add(GetExpenseFieldPriceUnit(billCalcExpense, billCalc));
            tbQryPeriodLine.Fields.Add(GetExpenseFieldDocTotal(billCalcExpense, billCalc, tbQryPeriodLine));

            // cria joins
            tbQryPeriodLine.Joins.Add(new Join(tbQryPeriod, new WhereCollection(
                new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ProductExpensePeriodId])
                {
                    Value1Column = new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.Id])
                })));
            tbQryPeriodLine.Joins.Add(new Join(tbQryExpense, new WhereCollection(
                new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.ProductExpenseId])
                {
                    Value1Column = new QueryParam(expense.Collumns[ProductExpense.FieldsName.Id])
                })));

            // cria Wheres
            tbQryPeriodLine.Where.Add(new QueryParam(expense.Collumns[ProductExpense.FieldsName.ItemCode], billCalc.ItemCode));
            // BetweenAnd bounds DateBilling to the reference window, widened to the first hour of
            // the initial day and the last hour of the final day, so a billing date at any time on
            // either edge day is included.
            tbQryPeriodLine.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.DateBilling],
                eCondition.BetweenAnd, billCalc.ReferenceDateInitial.FirstHour(), billCalc.ReferenceDateFinal.LastHour()));
            tbQryPeriodLine.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.Status], ProductExpensePeriodStatusEnum.Active));
            // The contract is matched on the period line; the contract line has no filter and is
            // only stamped onto the rows from the calculation.
            tbQryPeriodLine.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ContractId], billCalc.ContractId));
            // Period line status is compared with the Active value of the period status enum.
            tbQryPeriodLine.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Status], ProductExpensePeriodStatusEnum.Active));

            return billCalcExpense.FillCollection<BillingCalculationExpense>(tbQryPeriodLine);
        }

        /// <summary>
        /// Gives every row the calculation's ContractLineId as a numeric constant, since no table
        /// in the query supplies it.
        /// </summary>
        private TableAdapterField GetExpenseFieldContractLineId(BillingCalculationExpense billCalcExpense, BillingCalculation billCalc)
        {
            return new TableAdapterField(billCalcExpense.Collumns[BillingCalculationExpense.FieldsName.ContractLineId])
            {
                FieldType = eFieldType.Numeric,
                Value = billCalc.ContractLineId
            };
        }

        /// <summary>
        /// The unit price becomes text with its comma swapped for a dot, so a value printed as 12,5
        /// under a comma-decimal culture becomes the numeric literal 12.5.
        /// </summary>
        private TableAdapterField GetExpenseFieldPriceUnit(BillingCalculationExpense billCalcExpense, BillingCalculation billCalc)
        {
            return new TableAdapterField(billCalcExpense.Collumns[BillingCalculationExpense.FieldsName.PriceUnit])
            {
                FieldType = eFieldType.Numeric,
                Value = billCalc.PriceUnit.ToString().Replace(",", ".")
            };
        }

        /// <summary>
        /// Value is raw SQL text rather than a parameter: with alias T0 and a unit price of 12,5 it
        /// reads the T0-qualified quoted quantity column times 12.5, so each row's DocTotal comes
        /// from the database.
        /// </summary>
        private TableAdapterField GetExpenseFieldDocTotal(BillingCalculationExpense billCalcExpense, BillingCalculation billCalc, TableQuery tbQryPeriodLine)
        {
            return new TableAdapterField(billCalcExpense.Collumns[BillingCalculationExpense.FieldsName.DocTotal])
            {
                FieldType = eFieldType.Numeric,
                Value = $"{tbQryPeriodLine.Alias}.\"{ProductExpensePeriodLine.FieldsName.Quantity}\" * {billCalc.PriceUnit.ToString().Replace(",", ".")}"
            };
        }
    }
}
