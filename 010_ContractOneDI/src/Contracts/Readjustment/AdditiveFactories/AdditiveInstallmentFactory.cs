/*
 * Builds Readjust-type additives from readjusted contract lines, with one additive per contract
 * and one additive line per readjustment record. Validation, the applied-value calculation,
 * additive and line creation, and apportionment are all delegated to IReadjustmentService. Each
 * line records the applied readjustment and a new unit price over the remaining balance. A
 * positive applied value is also kept in DifferenceValue, which AdditiveDifferenceFactory sums for
 * lines flagged GenerateReadjustmentDiff.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.QueryHelpers;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public class AdditiveInstallmentFactory : IAdditiveFactory
    {
        public List<ContractAdditive> CreateAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            DateTime date = ServerDate.GetServerDate();

            List<ContractAdditive> additives = new List<ContractAdditive>();

            var groupByApporionment = readjustments.GroupBy(c => c.ContractId);

            foreach (var group in groupByApporionment)
            {
                // Groups from GroupBy are never empty, so firstItem is non-null and its ContractId
                // equals the group key.
                var firstItem = group.FirstOrDefault();

                int contractId = firstItem.ContractId;

                var additive = service.SetAdditiveByContract(contractId, ContractAdditiveTypeEnum.Readjust);
                additive.NotCopyUserFieldsToNewItem = notCopyUserField;
                // Each additive is marked for the contract readjustment process before its lines
                // are added.
                additive.SetProcessContractReadjustment();

                foreach (var item in group)
                {
                    additive.Lines.Add(CreateAdditiveLine(service, additive, item));
                }

                // DocTotal sums only the applied readjustment of each line, not the readjusted
                // line totals.
                additive.DocTotal = additive.Lines.Sum(c => c.ReadJustmentValue);
                additive.CreateDate = date;

                additives.Add(additive);
            }

            return additives;

        }

        public ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ReadjustmentContractLine item)
        {
            service.ValidReadjustmentPercent(item);
            // The applied value compares the new ReadjustmentValue with the doc total of the
            // item's installments, both of which the service calculates.
            decimal readJustmentApplied = service.CalcReadJustmentApplied(item.ReadjustmentValue, service.CalcSumDocTotalOfInstallments(item));
            decimal suggestedReadJustmentValue = item.ReadjustmentValue;

            var additiveLine = service.SetAdditiveLinesByContract(additive, item.Id);

            additiveLine.ContractTypeEnum = item.ContractTypeEnum;
            additiveLine.PercentageApplied = item.ReadjustmentPercent;
            additiveLine.ReadJustmentApplied = suggestedReadJustmentValue;
            additiveLine.ReadJustmentValue = readJustmentApplied;
            additiveLine.FinancialIndexId = item.FinancialIndexId;
            additiveLine.SuggestedPercentage = item.SuggestedPercentage;
            additiveLine.SuggestedReadJustment = item.SuggestedReadJustment;
            additiveLine.BirthdayDate = item.NewBirthdayDate;
            additiveLine.ReadjustmentValueTypeEnum = item.ReadjustmentValueTypeEnum;
            additiveLine.GenerateReadjustmentDiff = item.GenerateReadjustmentDiff;

            decimal lineTotalBalance = item.LineTotalBalance;
            decimal quantityBalance = item.QuantityBalance;

            // A zero quantity balance is rejected before the division below, and one such line
            // aborts the whole call.
            if (quantityBalance == 0)
                throw new Exception(MessageErrorToQuantityBalance(additive.ContractId, additiveLine));

            decimal additiveLineTotal = lineTotalBalance + readJustmentApplied; // 420  + 42 = 462
            // Continuing the example, 462 over a quantity balance of 2 gives a unit price of 231.
            decimal additiveUnitPriceAdditive = additiveLineTotal / quantityBalance;

            additiveLine.QuantityBalance = quantityBalance;
            additiveLine.LineTotalBalance = lineTotalBalance;
            additiveLine.AdditivePriceUnit = additiveUnitPriceAdditive;
            // LineTotal holds only the applied increase (42 in the example), while the full value
            // is carried in AdditivePriceUnit.
            additiveLine.LineTotal = readJustmentApplied;
            // Zero or negative applied values leave DifferenceValue as it was, so only increases
            // feed the difference additive.
            if (readJustmentApplied > 0) additiveLine.DifferenceValue = readJustmentApplied;

            // Apportionment is added last, after all line fields are set.
            service.AddAdditiveApportionment(additive, additiveLine);

            return additiveLine;
        }

        public List<ContractAdditive> AddAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            // Gives the same result as calling CreateAdditives directly.
            var additives = CreateAdditives(service, readjustments, notCopyUserField);

            return additives;
        }

        private string MessageErrorToQuantityBalance(int contractId, ContractAdditiveLine additiveLine) =>
            $"Não há saldo (quantidade) para o Contrato [{contractId}]\n" +
            $"Item: [{additiveLine.ItemCode}] - [{additiveLine.ItemName}]";
    }
}
