/*
 * Turns readjustment lines into contract additives, one per contract, through three
 * IAdditiveFactory implementations, and resolves the business partner for a
 * readjustment-difference additive. In each factory, AddAdditives forwards to CreateAdditives,
 * which groups the input by ContractId, gets a header from the IReadjustmentService and builds
 * each line with CreateAdditiveLine. It then sets DocTotal and a shared creation date. The
 * measured-installment and recurrent factories build Service additives with readjusted prices,
 * dates and installments. The measurement factory builds Readjust additives that carry only the
 * readjustment amounts. ReajustmentDiffBusinessPartnerResolver takes CardCode and CardName from
 * the main representative or from the additive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Migration;


namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    /// <summary>
    /// Builds Service additives for installment-based readjustments. Its line-building code matches
    /// AdditiveRecorrentFactory step for step.
    /// </summary>
    internal class AdditiveMeasuredInstallmentFactory : IAdditiveFactory
    {


        /// <summary>
        /// Entry point required by IAdditiveFactory; it adds nothing beyond calling
        /// CreateAdditives.
        /// </summary>
        public List<ContractAdditive> AddAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            var additive = this.CreateAdditives(service, readjustments, notCopyUserField);
            return additive;
        }
        /// <summary>
        /// Runs in this order: the readjustment percent is validated, the service builds the line
        /// from contract line item.Id, the fields are copied from the readjustment, the difference
        /// value is set, apportionment is added and a surplus installment is trimmed.
        /// </summary>
        public ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ReadjustmentContractLine item)
        {
            service.ValidReadjustmentPercent(item);

            var newAdditiveLine = service.SetAdditiveLinesByContract(additive, item.Id);
            // Uses the readjustment item's own PriceUnit, not the line's, because the line's
            // PriceUnit is overwritten with item.ReadjustmentValue below.
            decimal readJustmentValue = service.CalcReadJustmentApplied(item.ReadjustmentValue, item.PriceUnit);
            //Ao propagar o valor de um reajuste a partir de um valor de um item, o LineTotal já é
            //corrigido pelo item no contrato, basta replicar dados para o aditivo.
            newAdditiveLine.ContractTypeEnum = item.ContractTypeEnum;
            newAdditiveLine.FinancialIndexId = item.FinancialIndexId;
            newAdditiveLine.SuggestedPercentage = item.SuggestedPercentage;
            newAdditiveLine.SuggestedReadJustment = item.SuggestedReadJustment;
            newAdditiveLine.PercentageApplied = item.ReadjustmentPercent;
            newAdditiveLine.ReadJustmentApplied = item.ReadjustmentValue;
            newAdditiveLine.ReadJustmentValue = readJustmentValue;
            newAdditiveLine.PriceUnit = item.ReadjustmentValue;
            newAdditiveLine.DateBillingBase = item.NewDateBillingBase;
            newAdditiveLine.DueDate = item.NewDueDateBase;
            newAdditiveLine.BirthdayDate = item.NewBirthdayDate;
            newAdditiveLine.InstallmentsTotal = item.NewInstallmentTotal;
            newAdditiveLine.ReadjustmentValueTypeEnum = item.ReadjustmentValueTypeEnum;
            newAdditiveLine.GenerateReadjustmentDiff = item.GenerateReadjustmentDiff;
            // When NewReferenceDate is DateTime.MinValue, the line keeps the ReferenceDate it
            // received from SetAdditiveLinesByContract.
            if (!DateTime.MinValue.Equals(item.NewReferenceDate))
                newAdditiveLine.ReferenceDate = item.NewReferenceDate;

            newAdditiveLine.Guaranteed = item.Guaranteed;
            newAdditiveLine.GuaranteedSeq = item.GuaranteedSeq;

            // Only an increase is recorded. A new LineTotal of 1200 against an item LineTotal of
            // 1000 sets DifferenceValue to 200, while 900 against 1000 leaves DifferenceValue as
            // the service set it.
            var difference = newAdditiveLine.LineTotal - item.LineTotal;
            if (difference > 0)
                newAdditiveLine.DifferenceValue = difference;

            // Apportionment is added only after price, dates, installment total and difference are
            // on the line. The third argument is the result of
            // item.IsValidKeepApportionmentConfig().
            service.AddAdditiveApportionment(additive, newAdditiveLine, item.IsValidKeepApportionmentConfig());
            // caso a nova quantidade de parcelas seja menor que outra, subtrai a ultima referente ao valor de diferença, caso exista qualquer parcela.
            if (newAdditiveLine.Installments.Count > newAdditiveLine.InstallmentsTotal)
                newAdditiveLine.Installments.Remove(newAdditiveLine.Installments.Last());
            return newAdditiveLine;
        }

        /// <summary>
        /// The server date is read once, so every additive built in one call shares the same
        /// CreateDate. Input lines from two contracts become two additives, each holding only its
        /// own contract's lines.
        /// </summary>
        public List<ContractAdditive> CreateAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            DateTime actualDate = ServerDate.GetServerDate();
            var additives = new List<ContractAdditive>();
            foreach (var contractData in readjustments.GroupBy(c => c.ContractId))
            {
                // A GroupBy group always has at least one element, so first is never null here.
                var first = contractData.FirstOrDefault();
                var contractId = first.ContractId;
                var additive = service.SetAdditiveByContract(contractId, ContractAdditiveTypeEnum.Service);
                additive.NotCopyUserFieldsToNewItem = notCopyUserField;
                additive.SetProcessContractReadjustment();
                foreach (var item in contractData)
                {
                    var newAdditiveLine = this.CreateAdditiveLine(service,additive, item);                    
                    additive.Lines.Add(newAdditiveLine);
                }
                // DocTotal counts every installment: lines of 100 x 12 and 50 x 6 give 1200 + 300
                // = 1500.
                additive.DocTotal = additive.Lines.Sum(c => (c.LineTotal * c.InstallmentsTotal));
                additive.CreateDate = actualDate;
                additives.Add(additive);
            }
            return additives;
        }
    }
    // Necessário registrar os valores de cada ReadjustmentContractLine
    public class AdditiveMeasurementFactory : IAdditiveFactory
    {
        /// <summary>
        /// Follows the same grouping and shared-date flow as the other factories, but the header is
        /// created as a Readjust additive.
        /// </summary>
        public List<ContractAdditive> CreateAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            DateTime actualDate = ServerDate.GetServerDate();
            var additives = new List<ContractAdditive>();
            foreach (var contractData in readjustments.GroupBy(c => c.ContractId))
            {
                var first = contractData.FirstOrDefault();
                var contractId = first.ContractId;
                var additive = service.SetAdditiveByContract(contractId, ContractAdditiveTypeEnum.Readjust);
                additive.NotCopyUserFieldsToNewItem = notCopyUserField;
                additive.SetProcessContractReadjustment();
                foreach (var item in contractData)
                {
                    var newAdditiveLine = this.CreateAdditiveLine(service, additive, item);
                    additive.Lines.Add(newAdditiveLine);
                }
                // Sums only the readjustment amounts, not line totals times installments. For
                // example, lines with ReadJustmentValue 40 and 60 give a DocTotal of 100.
                additive.DocTotal = additive.Lines.Sum(c => c.ReadJustmentValue);
                additive.CreateDate = actualDate;
                additives.Add(additive);
            }
            return additives;
        }
        /// <summary>
        /// The readjustment amount is computed against item.LineTotalBalance rather than the unit
        /// price. Price, billing dates, due date, reference date and installment total are not
        /// copied from the readjustment, so the line keeps what SetAdditiveLinesByContract gave it.
        /// </summary>
        public ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ReadjustmentContractLine item)
        {
            service.ValidReadjustmentPercent(item);
            decimal readJustmentValue = service.CalcReadJustmentApplied(item.ReadjustmentValue, item.LineTotalBalance);
            var readJustmentValueApplied = item.ReadjustmentValue;
            var additivePercent = item.ReadjustmentPercent;
            var newAdditiveLine = service.SetAdditiveLinesByContract(additive, item.Id);
            newAdditiveLine.ContractTypeEnum = item.ContractTypeEnum;
            newAdditiveLine.AdditivePercent = additivePercent;
            newAdditiveLine.ReadJustmentApplied = readJustmentValueApplied;
            newAdditiveLine.ReadJustmentValue = readJustmentValue;
            newAdditiveLine.FinancialIndexId = item.FinancialIndexId;
            newAdditiveLine.SuggestedPercentage =  item.SuggestedPercentage;
            newAdditiveLine.SuggestedReadJustment = item.SuggestedReadJustment;
            newAdditiveLine.PercentageApplied = item.ReadjustmentPercent;
            newAdditiveLine.BirthdayDate = item.NewBirthdayDate;
            newAdditiveLine.ReadjustmentValueTypeEnum = item.ReadjustmentValueTypeEnum;
            newAdditiveLine.GenerateReadjustmentDiff = item.GenerateReadjustmentDiff;
            // DifferenceValue takes the readjustment amount only when that amount is positive.
            if (readJustmentValue > 0)
                newAdditiveLine.DifferenceValue = readJustmentValue;
            // Uses the two-argument apportionment call, so no keep-apportionment flag is passed.
            service.AddAdditiveApportionment(additive,newAdditiveLine);
            
            return newAdditiveLine;
        }

        public List<ContractAdditive> AddAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            var additive = this.CreateAdditives(service, readjustments, notCopyUserField);
            return additive;
        }
    }

    /// <summary>
    /// Builds Service additives for recurrent readjustments. Its CreateAdditives and
    /// CreateAdditiveLine follow the same steps and totals as AdditiveMeasuredInstallmentFactory.
    /// </summary>
    public class AdditiveRecorrentFactory : IAdditiveFactory
    {


        public List<ContractAdditive> CreateAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            DateTime actualDate = ServerDate.GetServerDate();
            var additives = new List<ContractAdditive>();
            foreach (var contractData in readjustments.GroupBy(c => c.ContractId))
            {
                var first = contractData.FirstOrDefault();
                var contractId = first.ContractId;
                var additive = service.SetAdditiveByContract(contractId, ContractAdditiveTypeEnum.Service);
                additive.NotCopyUserFieldsToNewItem = notCopyUserField;
                additive.SetProcessContractReadjustment();
                foreach (var item in contractData)
                {
                    var newAdditiveLine = this.CreateAdditiveLine(service, additive, item);
                    additive.Lines.Add(newAdditiveLine);
                }
                additive.DocTotal = additive.Lines.Sum(c => c.LineTotal * c.InstallmentsTotal);
                additive.CreateDate = actualDate;
                additives.Add(additive);
            }
            return additives;
        }

        public ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ReadjustmentContractLine item)
        {
            service.ValidReadjustmentPercent(item);

            var newAdditiveLine = service.SetAdditiveLinesByContract(additive, item.Id);
            decimal readJustmentValue = service.CalcReadJustmentApplied(item.ReadjustmentValue, item.PriceUnit);
            //Ao propagar o valor de um reajuste a partir de um valor de um item, o LineTotal já é
            //corrigido pelo item no contrato, basta replicar dados para o aditivo.
            newAdditiveLine.ContractTypeEnum = item.ContractTypeEnum;
            newAdditiveLine.FinancialIndexId = item.FinancialIndexId;
            newAdditiveLine.SuggestedPercentage = item.SuggestedPercentage;
            newAdditiveLine.SuggestedReadJustment = item.SuggestedReadJustment;
            newAdditiveLine.PercentageApplied = item.ReadjustmentPercent;
            newAdditiveLine.ReadJustmentApplied = item.ReadjustmentValue;
            newAdditiveLine.ReadJustmentValue = readJustmentValue;
            newAdditiveLine.PriceUnit = item.ReadjustmentValue;
            newAdditiveLine.DateBillingBase = item.NewDateBillingBase;
            newAdditiveLine.DueDate = item.NewDueDateBase;
            newAdditiveLine.BirthdayDate = item.NewBirthdayDate;
            newAdditiveLine.InstallmentsTotal = item.NewInstallmentTotal;
            newAdditiveLine.ReadjustmentValueTypeEnum = item.ReadjustmentValueTypeEnum;
            newAdditiveLine.GenerateReadjustmentDiff = item.GenerateReadjustmentDiff;
            if (!DateTime.MinValue.Equals(item.NewReferenceDate))
                newAdditiveLine.ReferenceDate = item.NewReferenceDate;

            newAdditiveLine.Guaranteed = item.Guaranteed;
            newAdditiveLine.GuaranteedSeq = item.GuaranteedSeq;

            var difference = newAdditiveLine.LineTotal - item.LineTotal;
            if (difference > 0)
                newAdditiveLine.DifferenceValue = difference;

            service.AddAdditiveApportionment(additive, newAdditiveLine, item.IsValidKeepApportionmentConfig());
            // caso a nova quantidade de parcelas seja menor que outra, subtrai a ultima referente ao valor de diferença, caso exista qualquer parcela.
            if (newAdditiveLine.Installments.Count > newAdditiveLine.InstallmentsTotal)
                newAdditiveLine.Installments.Remove(newAdditiveLine.Installments.Last());
            return newAdditiveLine;

        }

        public List<ContractAdditive> AddAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField)
        {
            var additive = this.CreateAdditives(service, readjustments, notCopyUserField);
            return additive;
        }
    }

    /// <summary>
    /// Code and name pair of the business partner that a difference additive is assigned to.
    /// </summary>
    public class ReajustmentDiffBusinessPartnerData
    {
        public string CardCode { get; set; }
        public string CardName { get; set; }
    }

    /// <summary>
    /// The main-representative source needs a service lookup by contract, while the
    /// contract-partner source reads only the additive's own fields.
    /// </summary>
    public class ReajustmentDiffBusinessPartnerResolver : IReajustmentDiffBusinessPartnerResolver
    {
        /// <summary>
        /// Any source value other than the two handled ones throws, and the message includes the
        /// numeric value of source.
        /// </summary>
        public ReajustmentDiffBusinessPartnerData Resolve(IReadjustmentService service,ContractAdditive additive, ReajustmentDiffBusinessPartnerSource source)
        {
            return source switch
            {
                ReajustmentDiffBusinessPartnerSource.MainRepresentative => GetMainRepresentativeData(service, additive.ContractId),
                ReajustmentDiffBusinessPartnerSource.ContractBusinessPartner => GetContractBusinessPartnerData(additive),
                _ => throw new Exception($"Origem de parceiro de negócio inválida para rateio do aditivo de diferença. Valor: [{(int)source}].")
            };
        }

        private static ReajustmentDiffBusinessPartnerData GetMainRepresentativeData(IReadjustmentService service, int contractId)
        {
            var mainContractRepresentative = service.GetMainContractRepresentative(contractId);

            // When the service finds no main representative for the contract, this throws instead
            // of returning empty partner data.
            if (mainContractRepresentative == null)
                throw new Exception($"Não foi encontrado um representante principal vinculado ao contrato Nº [{contractId}]. " +
                                    $"Aditivos de diferença necessitam de um representante principal vinculado ao contrato.");
            return new ReajustmentDiffBusinessPartnerData
            {
                CardCode = mainContractRepresentative.CardCode,
                CardName = mainContractRepresentative.CardName
            };
        }

        private static ReajustmentDiffBusinessPartnerData GetContractBusinessPartnerData(ContractAdditive additive)
        {
            // Only CardCode is checked: a null, empty or whitespace code throws, while CardName is
            // copied as it is, even if empty.
            if (string.IsNullOrWhiteSpace(additive.CardCode))
                throw new Exception($"Não foi encontrado parceiro de negócio vinculado ao contrato Nº [{additive.ContractId}]. " +
                                    $"Aditivos de diferença com origem no parceiro de negócio do contrato necessitam de um parceiro de negócio válido.");
            return new ReajustmentDiffBusinessPartnerData
            {
                CardCode = additive.CardCode,
                CardName = additive.CardName
            };
        }

    }

}
