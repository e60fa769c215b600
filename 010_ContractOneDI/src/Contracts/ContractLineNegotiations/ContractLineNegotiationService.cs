/*
 * Manages a contract line's negotiated values through detached copies. CreateExpressionParamsBy
 * returns copies of the line's non-deleted negotiations, each linked to its source through
 * LimitValueRef. The copies are edited, and then SaveInContractLine validates the whole set and
 * writes each copy back to its source, or to a new record added to the line. GetExpressionParamsBy
 * reads a line's negotiations from the database, optionally limited by effective dates.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Extentions;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Domain;

namespace ContractOne.DI.Contracts.ContractLineNegotiations
{
    public class ContractLineNegotiationService : IContractLineNegotiationService
    {
        public List<ContractLineNegotiation> GetExpressionParamsBy(int contractLineId, DateTime effDateInitial, DateTime effDateFinal)
        {
            var contractLineNegotiation = DBContractOne.CreateObject<ContractLineNegotiation>();
            var tableQuery = new TableQuery(contractLineNegotiation);
            tableQuery.Where.Add(new QueryParam(contractLineNegotiation.Collumns[ContractLineNegotiation.FieldsName.ContractLineId], contractLineId));
            
            // A date left at DateTime.MinValue adds no filter. Otherwise the initial date must
            // fall before effDateInitial.LastHour(), and the final date on or after
            // effDateFinal.FirstHour().
            if(effDateInitial> DateTime.MinValue) tableQuery.Where.Add(new QueryParam(contractLineNegotiation.Collumns[ContractLineNegotiation.FieldsName.EffectiveDateInitial], eCondition.Less, effDateInitial.LastHour()));
            if(effDateFinal> DateTime.MinValue) tableQuery.Where.Add(new QueryParam(contractLineNegotiation.Collumns[ContractLineNegotiation.FieldsName.EffectiveDateFinal], eCondition.GreaterEqual, effDateFinal.FirstHour()));

            return contractLineNegotiation.FillCollection<ContractLineNegotiation>(tableQuery);
        }

        /// <summary>
        /// Deleted negotiations are left out. Each copy starts from its source's values and keeps a
        /// reference to the source, so edits stay off the contract line until they are saved.
        /// </summary>
        public List<ContractLineNegotiation> CreateExpressionParamsBy(ContractLine contractLine)
        {
            var tempExpressionParams = new List<ContractLineNegotiation>();

            foreach (ContractLineNegotiation expParam in contractLine.Negotiations)
            {
                if (Verify.IsEqualStateRecord(expParam, eState.Deleted)) continue;

                var tempExpParam = new ContractLineNegotiation(expParam);
                tempExpParam.LimitValueRef = expParam;

                tempExpressionParams.Add(tempExpParam);
            }

            return tempExpressionParams;
        }

        public void SaveInContractLine(ContractLine contractLine, List<ContractLineNegotiation> tempExpParams)
        {
            // The whole set is validated before anything is written, so an invalid or overlapping
            // entry throws while the contract line is still unchanged.
            Validate(tempExpParams);

            foreach (ContractLineNegotiation tempExpParam in tempExpParams)
            {
                bool isNewExpParam = false;

                ContractLineNegotiation expParamToApply = tempExpParam.LimitValueRef;

                if (expParamToApply == null && !Verify.IsEqualStateRecord(tempExpParam, eState.Undefined))
                {
                    // A copy with no source record becomes a new record; the link is set on the
                    // copy so a second save updates it and does not add it twice. An Undefined
                    // copy gets no record, so a later save with a defined state still adds one.
                    expParamToApply = DBContractOne.CreateObject<ContractLineNegotiation>();
                    tempExpParam.LimitValueRef = expParamToApply;
                    isNewExpParam = true;
                }

                // Undefined copies are left as they are.
                if (Verify.IsEqualStateRecord(tempExpParam, eState.Undefined)) continue;

                // Only the date part of each effective date is stored, and the copy's state is
                // carried over, so a copy marked Deleted also marks its source Deleted.
                expParamToApply.EffectiveDateInitial = tempExpParam.EffectiveDateInitial.Date;
                expParamToApply.EffectiveDateFinal = tempExpParam.EffectiveDateFinal.Date;
                expParamToApply.NegotiatedValue = tempExpParam.NegotiatedValue;
                expParamToApply.NegotiationTypeEnum = tempExpParam.NegotiationTypeEnum;
                expParamToApply.StateRecord = tempExpParam.StateRecord;                

                if (isNewExpParam) contractLine.Negotiations.Add(expParamToApply);

                // The line is flagged modified for every copy that is applied, including copies
                // whose values did not change.
                contractLine.SetModifyState();
            }
        }

        /// <summary>
        /// Each non-deleted entry validates itself and is compared against the full non-deleted set
        /// for overlapping periods and repeated start or end dates. Deleted entries take no part in
        /// these checks.
        /// </summary>
        private void Validate(List<ContractLineNegotiation> contractLineExpParam)
        {
            var notDeletededLimitValues = contractLineExpParam.NotDeleteds();

            foreach (ContractLineNegotiation limitValue in notDeletededLimitValues)
            {
                limitValue.Validate();
                limitValue.CheckIfExistOverlappedDate(notDeletededLimitValues);
                limitValue.CheckIfExistDuplicateInitalEffDate(notDeletededLimitValues);
                limitValue.CheckIfExistDuplicateEndEffDate(notDeletededLimitValues);
            }
        }
    }
}
