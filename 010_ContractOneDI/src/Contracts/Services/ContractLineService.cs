/*
 * Serves contract lines. Reads and the ApportionmentEffectiveId update go straight to the injected
 * repository, while two operations work only in memory. SetApportionmentEffectiveId recomputes the
 * apportionment summary on the line object, and that value is stored only when
 * UpdateApportionmentEffectiveId is called afterwards. CloneContractLine copies a line and each of
 * its child collections into new objects whose Ids are reset to 0, so the copy can be saved as a
 * new record; its user-field bag is copied through CloneExpandoObject.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Helpers;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.DI.Contracts.Billings.Domain;
using System.Dynamic;
using TransactionType = ContractOne.DI.Settings.Validations.UserValidation.TransactionType;

namespace ContractOne.DI.Contracts.Services
{
    public class ContractLineService : IContractLineService
    {
        private IContractLineRepository _contractLineRepository;

        public ContractLineService(IContractLineRepository contractLineRepository)
        {
            _contractLineRepository = contractLineRepository;
        }

        public ContractLine Get(int id)
        {
            return _contractLineRepository.Get(id);
        }

        public ContractLine GetByKey(int id)
        {
            return _contractLineRepository.GetByKey(id);
        }

        public List<ContractLine> GetByContractId(int contractId)
        {
            return _contractLineRepository.GetByContractId(contractId);
        }

        public List<AdapterHelper.TableAdapterInt> GetContractLinesIdByContractId(int contractId)
        {
            return _contractLineRepository.GetContractLinesIdByContractId(contractId);
        }

        /// <summary>
        /// Builds a semicolon-separated list of the card codes of apportionments not marked
        /// Removed, e.g. "C001;C002;". An entry is skipped when the text so far plus that code and
        /// its ";" would pass 200 characters.
        /// </summary>
        public void SetApportionmentEffectiveId(ContractLine contractLine)
        {
            string apportionmentEffective = "";

            // Cleared first so that if the loop throws, for example on an apportionment with a
            // null CardCode, the line keeps an empty value instead of the previous one.
            contractLine.ApportionmentEffectiveId = string.Empty;

            foreach (Apportionment apportionment in contractLine.Apportionments)
            {
                if (apportionment.StateRecord == eState.Removed)
                    continue;

                // The check uses continue, not break, so a later shorter code can still fit. With
                // 195 characters collected, "C0001" needs 195+5+1=201 and is skipped, while a
                // following "C01" needs 199 and is added. The result never passes 200 characters.
                if (apportionmentEffective.Length + apportionment.CardCode.Length + 1 > Int16.Parse("200"))
                    continue;

                apportionmentEffective += apportionment.CardCode + ";";
            }

            contractLine.ApportionmentEffectiveId = apportionmentEffective;
        }
        
        public void UpdateApportionmentEffectiveId(ContractLine contractLine)
        {
            _contractLineRepository.UpdateApportionmentEffectiveId(contractLine);
        }

        public ContractLine CloneContractLine(ContractLine contractLine, int lineNum)
        {
            var contractLineClone = new ContractLine(contractLine);
            contractLineClone.Id = 0;
            // lineNum is this method's own copy, so whatever SetLineNum does to it through ref
            // does not reach the caller.
            contractLineClone.SetLineNum(ref lineNum);

            // Clonar entidades relacionadas e reatribuir novos IDs
            foreach (var apportionment in contractLine.Apportionments)
            {
                // Each apportionment is copied whatever its state and the copy is set to Created;
                // the other child copies below only get their Id reset.
                var apportionmentClone = new Apportionment(apportionment);
                apportionmentClone.Id = 0;
                apportionmentClone.StateRecord = eState.Created;
                contractLineClone.Apportionments.Add(apportionmentClone);
            }

            foreach (var line in contractLine.Lines)
            {
                var lineClone = new ContractLineTree(line);
                lineClone.Id = 0;
                contractLineClone.Lines.Add(lineClone);
            }

            foreach (var lineItem in contractLine.LineItems)
            {
                var lineItemClone = new ContractLineItem(lineItem);
                lineItemClone.Id = 0;
                contractLineClone.LineItems.Add(lineItemClone);
            }

            foreach (var weightDef in contractLine.WeightDefs)
            {
                var weightDefClone = new ContractLineWeightDef(weightDef);
                weightDefClone.Id = 0;
                contractLineClone.WeightDefs.Add(weightDefClone);
            }

            foreach (var saleRepRange in contractLine.SaleRepRanges)
            {
                var saleRepRangeClone = new ContractLineSaleRepRange(saleRepRange);
                saleRepRangeClone.Id = 0;
                contractLineClone.SaleRepRanges.Add(saleRepRangeClone);
            }

            foreach (var negotiation in contractLine.Negotiations)
            {
                var negotiationClone = new ContractLineNegotiation(negotiation);
                negotiationClone.Id = 0;
                contractLineClone.Negotiations.Add(negotiationClone);
            }

            foreach (var value in contractLine.DistributionValues)
            {
                var valueClone = new ContractLineDistributionValue(value);
                valueClone.Id = 0;
                contractLineClone.DistributionValues.Add(valueClone);
            }

            foreach (var accounting in contractLine.DistributionAccountings)
            {
                var accountingClone = new ContractLineDistributionAccounting(accounting);
                accountingClone.Id = 0;
                contractLineClone.DistributionAccountings.Add(accountingClone);
            }
            
            foreach (var installment in contractLine.GetInstallments())
            {
                var clone = new Installment(installment);
                clone.Id = 0;
                contractLineClone.InstallmentList.Add(clone);
            }

            contractLineClone.UserFieldItems = CloneExpandoObject(contractLine.UserFieldItems);

            // The clone as a whole is marked Created after every child collection has been filled.
            contractLineClone.StateRecord = eState.Created;

            return contractLineClone;
        }

        /// <summary>
        /// Copies the dictionary behind an ExpandoObject key by key, recursing into nested
        /// ExpandoObjects so each level gets a new object. Any other value, such as a list or an
        /// object, is shared by original and copy: for {A: [1], B: {C: 2}} the clone gets its own B
        /// but the same list under A. A null original makes the cast yield null, and the foreach
        /// then throws NullReferenceException.
        /// </summary>
        private ExpandoObject CloneExpandoObject(ExpandoObject original)
        {
            var clone = new ExpandoObject();
            var cloneDic = (IDictionary<string, object>)clone;
            var originalDic = (IDictionary<string, object>)original;

            foreach (var kvp in originalDic)
            {
                cloneDic[kvp.Key] = kvp.Value is ExpandoObject
                    ? CloneExpandoObject((ExpandoObject)kvp.Value)
                    : kvp.Value;
            }

            return clone;
        }
    }
}
