/*
 * Loads, copies and saves the negotiation records of an additive line. Editing happens on copies:
 * CreateExpressionParamsBy wraps each live negotiation that is not deleted in a copy, and each
 * copy keeps a reference back to its source. SaveInContractLine validates the edited copies as a
 * group and then writes the changes back onto the referenced records, or creates new ones. It then
 * marks the line as modified.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.Common.Verifications;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations
{
    public class AdditiveLineNegotiationService : IAdditiveLineNegotiationService
    {
        /// <summary>
        /// Filters by line and adds each date bound only when it is later than DateTime.MinValue.
        /// The comparisons are strict, so a row whose initial date equals effDateInitial is left
        /// out.
        /// </summary>
        public List<AdditiveLineNegotiation> GetExpressionParamsBy(int additiveLineId, DateTime effDateInitial, DateTime effDateFinal)
        {
            var tdb = DBContractOne.CreateObject<AdditiveLineNegotiation>();

            var table_query = new TableQuery(tdb);
            table_query.Where.Add(new QueryParam(tdb.Collumns[AdditiveLineNegotiation.FieldsName.AdditiveLineId], additiveLineId));

            if (effDateInitial > DateTime.MinValue)
                table_query.Where.Add(new QueryParam(tdb.Collumns[AdditiveLineNegotiation.FieldsName.EffectiveDateInitial], eCondition.Greater, effDateInitial));

            if (effDateFinal > DateTime.MinValue)
                table_query.Where.Add(new QueryParam(tdb.Collumns[AdditiveLineNegotiation.FieldsName.EffectiveDateFinal], eCondition.Less, effDateFinal));

            return tdb.FillCollection<AdditiveLineNegotiation>(table_query);
        }

        /// <summary>
        /// Deleted negotiations are skipped. Each copy's LimitValueRef points to its source, which
        /// SaveInContractLine later writes back into.
        /// </summary>
        public List<AdditiveLineNegotiation> CreateExpressionParamsBy(ContractAdditiveLine additiveLine)
        {
            var result = new List<AdditiveLineNegotiation>();

            foreach (var item in additiveLine.Negotiations)
            {
                if (Verify.IsEqualStateRecord(item, eState.Deleted))
                    continue;

                var exp_param = new AdditiveLineNegotiation(item);

                exp_param.LimitValueRef = item;

                result.Add(exp_param);
            }

            return result;

        }

        /// <summary>
        /// Validation runs before anything is written back, so an invalid list changes nothing. An
        /// entry without LimitValueRef gets a new record, and the link is set before the Unaltered
        /// check runs. Only changed entries copy their fields, with dates cut to midnight, and only
        /// new records are added to Negotiations.
        /// </summary>
        public void SaveInContractLine(ContractAdditiveLine additiveLine, List<AdditiveLineNegotiation> tempExpParams)
        {
            Validate(tempExpParams);

            foreach (var expParams in tempExpParams)
            {
                bool isAdd = false;
                var additiveLineNegotiation = expParams.LimitValueRef;
                if (additiveLineNegotiation == null)
                {
                    additiveLineNegotiation = DBContractOne.CreateObject<AdditiveLineNegotiation>();
                    expParams.LimitValueRef = additiveLineNegotiation;
                    isAdd = true;
                }

                if (Verify.IsEqualStateRecord(expParams, eState.Unaltered))
                    continue;

                additiveLineNegotiation.EffectiveDateInitial = expParams.EffectiveDateInitial.Date;
                additiveLineNegotiation.EffectiveDateFinal = expParams.EffectiveDateFinal.Date;
                additiveLineNegotiation.NegotiatedValue = expParams.NegotiatedValue;
                additiveLineNegotiation.NegotiationTypeEnum = expParams.NegotiationTypeEnum;
                additiveLineNegotiation.StateRecord = expParams.StateRecord;

                if (isAdd)
                    additiveLine.Negotiations.Add(additiveLineNegotiation);

                additiveLine.SetModifyState();
            }
        }

        /// <summary>
        /// Deleted entries are removed first, so they neither get checked nor count in the overlap
        /// and duplicate-date comparisons. Each remaining entry is compared against the full
        /// remaining list.
        /// </summary>
        private void Validate(List<AdditiveLineNegotiation> additiveLineExpParams)
        {
            List<AdditiveLineNegotiation> additiveLineUsings = additiveLineExpParams.NotDeleteds<AdditiveLineNegotiation>();
            foreach (var additiveLineExpParam in additiveLineUsings)
            {
                additiveLineExpParam.Validate();
                additiveLineExpParam.CheckIfExistOverlappedDate(additiveLineUsings);
                additiveLineExpParam.CheckIfExistDuplicateInitalEffDate(additiveLineUsings);
                additiveLineExpParam.CheckIfExistDuplicateEndEffDate(additiveLineUsings);
            }
        }
    }
}
