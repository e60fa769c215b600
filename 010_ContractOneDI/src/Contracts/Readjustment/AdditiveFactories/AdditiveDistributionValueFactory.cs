/*
 * Turns distribution-value readjustment records into Readjust-type additives. Records grouped by
 * contract give one additive each, records grouped again by contract line give one additive line
 * each, and each record becomes one distribution value on that line. The contract, contract line
 * and existing distribution value are read through the three injected services. Each distribution
 * value holds the new value minus the reference value, each line sums its distribution values, and
 * the additive's DocTotal sums its lines.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.QueryHelpers;

using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public class AdditiveDistributionValueFactory : IAdditiveDistributionValueFactory
    {
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IContractLineDistributionValueService _contractLineDistributionValueService;

        public AdditiveDistributionValueFactory(IContractService contractService,
                                                IContractLineService contractLineService,
                                                IContractLineDistributionValueService contractLineDistributionValueService)
        {
            _contractService = contractService;
            _contractLineService = contractLineService;
            _contractLineDistributionValueService = contractLineDistributionValueService;
        }

        public List<ContractAdditive> CreateAdditives(List<DistributionValueReadjustment> readjustments)
        {
            List<ContractAdditive> additives = new();

            // Each distinct ContractId becomes one additive, and CrateAdditives appends them to
            // the list created here.
            var groupsByContract = readjustments.GroupBy(c => c.ContractId);

            CrateAdditives(additives, groupsByContract);

            return additives;
        }

        public void CrateAdditives(List<ContractAdditive> additives, IEnumerable<IGrouping<int, DistributionValueReadjustment>> groupsByContract)
        {
            // A single server date is shared by every additive built in this call.
            DateTime date = ServerDate.GetServerDate();

            foreach (var group in groupsByContract)
            {
                int contractId = group.Key;

                var additive = CreateAdditive(contractId);

                var groupsByContractLine = group.GroupBy(c => c.ContractLineId);

                CreateAdditiveLines(additive, groupsByContractLine);

                // DocTotal is computed only after all lines are added, so it covers every contract
                // line in the group; for example, lines of 30 and -5 give 25.
                additive.DocTotal = additive.Lines.Sum(c => c.ReadJustmentValue);
                additive.CreateDate = date;
                additives.Add(additive);
            }
        }

        public ContractAdditive CreateAdditive(int contractId)
        {
            var contract = _contractService.Get(contractId);

            var additive = DBContractOne.CreateObject<ContractAdditive>();
            // The type is set before FillByContract, and the comment text is fixed for every
            // additive of this kind.
            additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
            additive.FillByContract(contract);
            additive.SetProcessDistributionValueReadjustment();
            additive.Comments = "Aditivo gerado para reajuste de distribuição de valores";

            return additive;
        }

        public void CreateAdditiveLines(ContractAdditive additive, IEnumerable<IGrouping<int, DistributionValueReadjustment>> groupsByContractLine)
        {
            foreach (var group in groupsByContractLine)
            {
                // GroupBy never yields empty groups, so itemBase is never null; the line-wide
                // fields ContractTypeEnum and NewBirthdayDate come from this first record only.
                var itemBase = group.FirstOrDefault();

                var additiveLine = CreateAdditiveLine(additive, itemBase);

                CreateDistributionValues(additiveLine, group.ToList());

                // The line's readjustment value is summed after its distribution values exist, and
                // the additive total later depends on it.
                additiveLine.ReadJustmentValue = additiveLine.DistributionValues.Sum(c => c.ReadJustmentValue);

                additive.Lines.Add(additiveLine);
            }
        }

        public ContractAdditiveLine CreateAdditiveLine(ContractAdditive additive, DistributionValueReadjustment itemBase)
        {
            var additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();

            var contractLine = _contractLineService.Get(itemBase.ContractLineId);

            additiveLine.TypeEnum = additive.TypeEnum;
            additiveLine.FillByContractLine(contractLine);
            additiveLine.SourceEnum = LineSourceNum.Additive;
            additiveLine.ContractTypeEnum = itemBase.ContractTypeEnum;
            // The due date comes from the contract line's DueDateBase, not from the readjustment
            // record.
            additiveLine.DueDate = contractLine.DueDateBase;
            additiveLine.BirthdayDate = itemBase.NewBirthdayDate;

            // aditivo só será para atualizar linhas de distribuição -> necessário vir esse campo = false;
            additiveLine.GenerateReadjustmentDiff = false;

            return additiveLine;
        }

        public void CreateDistributionValues(ContractAdditiveLine additiveLine, List<DistributionValueReadjustment> itemsByContractLine)
        {
            // Each record adds one distribution value, so duplicate records for the same
            // DistributionValueId produce duplicate entries.
            foreach (var item in itemsByContractLine)
            {
                var distributionValue = CreateAdditiveLineDistributionValue(item);

                additiveLine.DistributionValues.Add(distributionValue);
            }
        }

        public AdditiveLineDistributionValue CreateAdditiveLineDistributionValue(DistributionValueReadjustment item)
        {
            // A single record with a zero percent stops the whole run with an exception, and no
            // additives are returned.
            if (item.ReadjustmentPercent == decimal.Zero)
                throw new Exception("Necessário informar percentual para linhas.");

            var distributionValue = _contractLineDistributionValueService.GetContractLineDistributionValue(item.DistributionValueId);

            var additiveDistributionValue = DBContractOne.CreateObject<AdditiveLineDistributionValue>();

            // FillBy copies the existing distribution value first, and the readjustment fields set
            // below override it.
            additiveDistributionValue.FillBy(distributionValue);

            additiveDistributionValue.Readjustment = true;
            additiveDistributionValue.SuggestedPercentage = item.SuggestedPercentage;
            additiveDistributionValue.SuggestedReadJustment = item.SuggestedReadJustment;
            additiveDistributionValue.PercentageApplied = item.ReadjustmentPercent;
            additiveDistributionValue.ReadJustmentApplied = item.ReadjustmentValue;
            // The stored value is the change, not the new amount; for example, a ReadjustmentValue
            // of 1100 against a ReferenceValue of 1000 gives 100.
            additiveDistributionValue.ReadJustmentValue = CalcReadJustmentApplied(item.ReadjustmentValue, item.ReferenceValue);

            additiveDistributionValue.ValidateValues(item.ValueOriginEnum);

            return additiveDistributionValue;
        }

        /// <summary>
        /// The result is a plain subtraction and is negative when the new value is below the old
        /// one.
        /// </summary>
        public decimal CalcReadJustmentApplied(decimal newValue, decimal oldValue)
        {
            return newValue - oldValue;
        }
    }
}
