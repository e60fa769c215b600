/*
 * Reads and saves FormattedQuery records and cancels billing on condominium statements, with no
 * status checks on any write. Each write marks the record for its operation and saves it, and
 * every write except Remove then returns the record to Select.
 */
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.CondominiumStatements.Services
{
    public class FormattedQuerytService : IFormattedQueryService
    {
        /// <summary>
        /// The only filter is UndertakingId, and 0 returns every record.
        /// </summary>
        public List<FormattedQuery> GetCondominiumStatements(FormattedQueryFilter filters)
        {
            FormattedQuery condominiumStatement = DBContractOne.CreateObject<FormattedQuery>();

            TableQuery query = new TableQuery(condominiumStatement);

            if (!0M.Equals(filters.UndertakingId))
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[FormattedQuery.FieldsName.UndertakingId], filters.UndertakingId));

            return condominiumStatement.FillCollection<FormattedQuery>(query);
        }

        public void CancelBill(List<MeasurementExtraCost> msrExtraCosts)
        {
            foreach (MeasurementExtraCost msrExtraCost in msrExtraCosts)
                CancelBill(msrExtraCost);
        }

        public void CancelBill(MeasurementExtraCost msrExtraCost)
        {
            // Works like CancelBill in CondominiumStatementService: it clears UndertakingId and
            // forces Closed, but passes the label unlocalized.
            CondominiumStatement extraCost = DBContractOne.GetByKey<CondominiumStatement>(msrExtraCost.UndertakingId, "cobrança extra");

            extraCost.UndertakingId = 0;
            extraCost.SetModifyState();
            extraCost.SetClosed();
            extraCost.Update();
            extraCost.StateRecord = Obberel.DI.eState.Select;
        }

        public void Add(List<FormattedQuery> condominiumStatement)
        {
            // Every item is validated before the batch is saved.
            condominiumStatement.ForEach(c => c.Validate());
            DBContractOne.SaveLines(condominiumStatement);
            condominiumStatement.ForEach(c => c.StateRecord = Obberel.DI.eState.Select);
        }

        public void Update(List<FormattedQuery> condominiumStatement)
        {
            foreach (FormattedQuery extraCost in condominiumStatement)
                Update(extraCost);
        }

        public void Update(FormattedQuery condominiumStatement)
        {
            // Validates and saves without checking status.
            condominiumStatement.Validate();
            condominiumStatement.StateRecord = Obberel.DI.eState.Update;
            condominiumStatement.Update();
            condominiumStatement.StateRecord = Obberel.DI.eState.Select;
        }

        public void Remove(FormattedQuery condominiumStatement)
        {
            condominiumStatement.StateRecord = Obberel.DI.eState.Remove;
            condominiumStatement.Remove();
        }
    }
}
