/*
 * Builds one service additive per contract that carries the readjustment difference, starting from
 * readjustment additives already built. CreateAdditivesByDiff groups the input by contract,
 * gathers lines flagged GenerateReadjustmentDiff, picks one of them as the source line and sums
 * their DifferenceValue. CreateAdditive asks the readjustment service for the additive and adds a
 * single line from CreateAdditiveLine. CreateAdditiveLine copies the contract line, chooses item
 * fields by contract type and fixes a one-installment monthly charge priced at the difference. For
 * customer contracts, SetApportionment then fills the first apportionment with the business
 * partner from the injected resolver.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.QueryHelpers;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public class AdditiveDifferenceFactory : IAdditiveDifferenceFactory
    {
        private const int TWO_DECIMAL_PLACES = 2;

        private readonly IReajustmentDiffBusinessPartnerResolver _businessPartnerResolver;

        /// <summary>
        /// The parameterless constructor falls back to the concrete
        /// ReajustmentDiffBusinessPartnerResolver.
        /// </summary>
        public AdditiveDifferenceFactory() : this(new ReajustmentDiffBusinessPartnerResolver()) { }

        public AdditiveDifferenceFactory(IReajustmentDiffBusinessPartnerResolver businessPartnerResolver)
        {
            _businessPartnerResolver = businessPartnerResolver;
        }

        public List<ContractAdditive> CreateAdditivesByDiff(IReadjustmentService service, List<ContractAdditive> additivesByReadjustment, IReadjustmentDiffParam readjustmentDiffParam)
        {
            // The server date is read once, so every additive returned by one call gets the same
            // CreateDate.
            DateTime date = ServerDate.GetServerDate();

            List<ContractAdditive> additives = new List<ContractAdditive>();

            // The grouping key is ContractId, so each contract yields at most one difference
            // additive, however many input additives it has.
            var groupByApporionment = additivesByReadjustment.GroupBy(c => c.ContractId);

            foreach (var group in groupByApporionment)
            {
                List<ContractAdditiveLine> lines = new List<ContractAdditiveLine>();

                // Lines from all of the contract's additives are merged, but only those with
                // GenerateReadjustmentDiff set count toward the difference.
                group
                    .ToList()
                    .ForEach(c => lines.AddRange(c.Lines.Where(x => x.GenerateReadjustmentDiff)));

                // A contract with no flagged lines produces no additive, so the result can be
                // shorter than the number of groups.
                if (!lines.Any()) continue;

                ContractAdditiveLine lineSource;

                // Lines billed by line value or by contract take priority as the source, and the
                // earliest DueDate wins within the chosen set; for example, a line due in March
                // with other billing loses to a by-contract line due in May. Because lines is
                // non-empty here, the FirstOrDefault result is never null.
                if (lines.Any(c => c.IsBillingByLineValue() || c.IsBillingByContract()))
                    lineSource = lines
                                    .Where(c => c.IsBillingByLineValue() || c.IsBillingByContract())
                                    .OrderBy(c => c.DueDate)
                                    .FirstOrDefault();
                else
                    lineSource = lines
                                    .OrderBy(c => c.DueDate)
                                    .FirstOrDefault();

                // The sum is rounded to two places with Math.Round's default to-even midpoint
                // rule, so a sum of 0.125 becomes 0.12 and a sum of 12.338 becomes 12.34.
                decimal diffValue = Math.Round(lines.Sum(c => c.DifferenceValue), TWO_DECIMAL_PLACES);

                // diffValue is passed as the line's unit price, and with quantity 1 it equals the
                // DocTotal set just below.
                var additive = CreateAdditive(service, lineSource, readjustmentDiffParam, diffValue);
                additive.DocTotal = diffValue;
                additive.CreateDate = date;
                additives.Add(additive);
            }

            return additives;
        }

        public ContractAdditive CreateAdditive(IReadjustmentService service, ContractAdditiveLine lineSource, IReadjustmentDiffParam readjustmentDiffParam, decimal diffValue)
        {
            // The additive is taken from the source line's contract and typed as Service,
            // regardless of the additive type of the input.
            var additive = service.SetAdditiveByContract(lineSource.ContractId, ContractAdditiveTypeEnum.Service);

            var line = CreateAdditiveLine(service, additive, lineSource, diffValue, readjustmentDiffParam);

            additive.Lines.Add(line);

            // The additive is marked for the difference process only after its line is in place.
            additive.SetProcessAdditiveDifference();

            return additive;
        }

        public ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ContractAdditiveLine additiveLineSource, decimal priceUnit, IReadjustmentDiffParam readjustmentDiffParam)
        {
            var additiveLine = SetAdditiveLinesByContract(additive, additiveLineSource.ContractLineId);

            SetAdditiveLineFieldsByContractType(additiveLine, additiveLineSource.ContractTypeEnum, readjustmentDiffParam);

            // These fixed values make the line a single monthly installment charged by value, so
            // the whole difference sits in PriceUnit.
            additiveLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            additiveLine.BillingTypeEnum = Billings.BillingTypeEnum.Installment;
            additiveLine.RecurrenceTypeEnum = Billings.RecurrenceTypeEnum.Monthly;
            additiveLine.Quantity = 1;
            additiveLine.PriceUnit = priceUnit;
            // Each date is copied only when the source date is valid; otherwise the line keeps
            // what FillByContractLine gave it.
            if (Common.Verifications.Verify.IsValidDate(additiveLineSource.DateBillingBase))
                additiveLine.DateBillingBase = additiveLineSource.DateBillingBase;
            additiveLine.DueDate = additiveLineSource.DueDate;
            if (Common.Verifications.Verify.IsValidDate(additiveLineSource.BirthdayDate))
                additiveLine.BirthdayDate = additiveLineSource.BirthdayDate;
            additiveLine.InstallmentsTotal = 1;
            additiveLine.ContractAdditiveFatherId = 0;
            if (Common.Verifications.Verify.IsValidDate(additiveLineSource.ReferenceDate))
                additiveLine.ReferenceDate = additiveLineSource.ReferenceDate;

            // The apportionment is set up before the installment, and the installment is built
            // last so that it reads the line's final values.
            SetApportionment(service, additiveLine, additive, additiveLineSource, readjustmentDiffParam.BusinessPartnerSourceForReadjustmentDiff);

            CreateInstallments(additiveLine);

            return additiveLine;
        }

        public void SetAdditiveLineFieldsByContractType(ContractAdditiveLine additiveLine, ContractTypeEnum contractType, IReadjustmentDiffParam readjustmentDiffParam)
        {
            // Customer contracts use the customer item settings, and every other contract type
            // uses the provider settings.
            if (ContractTypeEnum.Customer == contractType)
            {
                additiveLine.ItemCode = readjustmentDiffParam.ItemCodeCustomer;
                additiveLine.ItemName = readjustmentDiffParam.ItemNameCustomer;
                additiveLine.MeasureUnitId = readjustmentDiffParam.UnitMsrCustomer;
                additiveLine.UsageId = readjustmentDiffParam.UsageCustomer;
            }
            else
            {
                additiveLine.ItemCode = readjustmentDiffParam.ItemCodeProvider;
                additiveLine.ItemName = readjustmentDiffParam.ItemNameProvider;
                additiveLine.MeasureUnitId = readjustmentDiffParam.UnitMsrProvider;
                additiveLine.UsageId = readjustmentDiffParam.UsageProvider;
            }
        }

        public ContractAdditiveLine SetAdditiveLinesByContract(ContractAdditive additive, int contractLineId)
        {
            // A missing contract line surfaces from GetByKey before any additive line is created.
            var contractLine = DBContractOne.GetByKey<ContractLine>(contractLineId, "Linha do Contrato");

            var additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            additiveLine.WhsCode = contractLine.WhsCode;
            additiveLine.TypeEnum = additive.TypeEnum;

            additiveLine.FillByContractLine(contractLine);
            // This default comes from the additive's contract, and SetApportionment sets it to
            // true again for customer source lines.
            additiveLine.IsDefaultApportionment = additive.IsConstumerContract();
            additiveLine.SourceEnum = LineSourceNum.Additive;
            additiveLine.ValidUserFieldFromAutomaticAdditive(contractLine);

            return additiveLine;
        }

        public void CreateInstallments(ContractAdditiveLine line)
        {
            // Clearing first keeps exactly one installment on the line, even if the method is
            // called again.
            line.Installments.Clear();

            var installment = DBContractOne.CreateObject<InstallmentContractAdditive>();
            installment.FillByContractAdditiveLine(line);

            line.Installments.Add(installment);
        }

        public void SetApportionment(IReadjustmentService service, ContractAdditiveLine additiveLine, ContractAdditive additive, ContractAdditiveLine additiveLineSource, ReajustmentDiffBusinessPartnerSource reajustmentDiffBusinessPartnerSource)
        {
            // Only customer-type source lines get an apportionment here; provider lines leave this
            // method unchanged.
            if (additiveLineSource.ContractTypeEnum == ContractTypeEnum.Customer)
            {
                additiveLine.IsDefaultApportionment = true;
                service.AddAdditiveApportionment(additive, additiveLine);

                var apportionment = additiveLine.Apportionments.FirstOrDefault();
                // The method depends on AddAdditiveApportionment having created at least one
                // apportionment, and it stops the whole run with the contract number if none
                // exists.
                if (apportionment == null) throw new Exception($"Não foi possível criar rateio para o aditivo de diferença do contrato Nº [{additive.ContractId}].");

                // The card code and name depend on the configured
                // ReajustmentDiffBusinessPartnerSource, which the resolver interprets.
                var businessPartnerData = _businessPartnerResolver.Resolve(service, additive, reajustmentDiffBusinessPartnerSource);

                apportionment.CardCode = businessPartnerData.CardCode;
                apportionment.CardName = businessPartnerData.CardName;
                // The item and usage are copied from the line, so the apportionment matches the
                // customer item chosen in SetAdditiveLineFieldsByContractType.
                apportionment.ItemCode = additiveLine.ItemCode;
                apportionment.ItemName = additiveLine.ItemName;
                apportionment.Usages = additiveLine.UsageId;
            }
        }
    }
}
