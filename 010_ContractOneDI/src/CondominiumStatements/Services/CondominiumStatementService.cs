/*
 * Reads and changes condominium statements through DBContractOne, guarding most changes with the
 * status held in the database. IsStatus is the shared check: it queries by id and status and
 * reports whether a matching row exists. Reactivate, Close, Bill, Update and Remove each call it
 * before writing and throw a localized message when it returns false. Each single-item change
 * saves the record and then sets StateRecord back to Select, and the list overloads loop over the
 * single-item versions.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Obberel.DI.eCondition;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.CondominiumStatements.Services
{
    public class CondominiumStatementService : ICondominiumStatementService
    {
        /// <summary>
        /// Builds the query only from the filters that are set. A status of None, an UndertakingId
        /// of 0 and a date of DateTime.MinValue each mean no condition on that field.
        /// </summary>
        public List<CondominiumStatement> GetCondominiumStatements(CondominiumStatementFilter filters)
        {
            CondominiumStatement condominiumStatement = DBContractOne.CreateObject<CondominiumStatement>();

            TableQuery query = new TableQuery(condominiumStatement);

            if (!CondominiumStatementEnum.None.Equals(filters.Status))
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.Status], filters.Status));

            if (!0M.Equals(filters.UndertakingId))
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.UndertakingId], filters.UndertakingId));

            // With both dates set, ReferenceDateInitial must fall between the start date's
            // FirstHour and the end date's LastHour.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.ReferenceDateInitial], Between, filters.StartDate.FirstHour(), filters.EndDate.LastHour()));

            // With only a start date, the lower bound applies to ReferenceDateInitial.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.ReferenceDateInitial], GreaterOrEqualThen, filters.StartDate.FirstHour()));

            // With only an end date, the upper bound applies to ReferenceDateFinal instead of
            // ReferenceDateInitial.
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.ReferenceDateFinal], LowerOrEqualThen, filters.EndDate.LastHour()));

            return condominiumStatement.FillCollection<CondominiumStatement>(query);
        }

        public bool IsStatus(int id, CondominiumStatementEnum status)
        {
            CondominiumStatement condominiumStatement = DBContractOne.CreateObject<CondominiumStatement>();

            // Selects only the Id column, because only whether a row exists is used.
            TableQuery query = new TableQuery(condominiumStatement, false, "T0");

            query.Fields.Add(condominiumStatement.Collumns[CondominiumStatement.FieldsName.Id]);
            query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.Id], id));
            query.Where.Add(new QueryParam(condominiumStatement.Collumns[CondominiumStatement.FieldsName.Status], status));

            var invoice = condominiumStatement.GetData(query);

            // True when a stored record has this id and this status.
            return invoice.Rows.Count > 0;
        }

        public void Reactivate(List<CondominiumStatement> extraCosts)
        {
            // An exception on one item stops the loop, and items earlier in the list have already
            // been updated.
            foreach (var extraCost in extraCosts)
                Reactivate(extraCost);
        }

        public void Reactivate(CondominiumStatement extraCost)
        {
            // Reloads the record so that the status check and the update work on stored values.
            extraCost.GetByKey();

            if (!IsStatus(extraCost.Id, CondominiumStatementEnum.Closed))
                throw new Exception(i18n("Somente é possível reativar cobrança extra com status encerrado"));

            // The record must be marked as modified before Update writes it.
            extraCost.SetModifyState();
            extraCost.SetActive();
            extraCost.Update();
            // Resetting to Select lets callers treat the object as saved and unchanged.
            extraCost.StateRecord = eState.Select;
        }

        public void Close(List<CondominiumStatement> extraCosts)
        {
            foreach (var extraCost in extraCosts)
                Close(extraCost);
        }

        public void Close(CondominiumStatement extraCost)
        {
            extraCost.GetByKey();

            if (!IsStatus(extraCost.Id, CondominiumStatementEnum.Active))
                throw new Exception(i18n("Somente é possível encerrar cobrança extra com status ativo"));

            extraCost.SetModifyState();
            extraCost.SetClosed();
            extraCost.Update();
            extraCost.StateRecord = eState.Select;
        }

        public void Bill(List<MeasurementExtraCost> msrExtraCosts)
        {
            foreach (MeasurementExtraCost msrExtraCost in msrExtraCosts)
                Bill(msrExtraCost);
        }

        public void Bill(MeasurementExtraCost msrExtraCost)
        {
            CondominiumStatement extraCost = DBContractOne.GetByKey<CondominiumStatement>(msrExtraCost.UndertakingId, i18n("cobrança extra"));

            // Billing is allowed only while the stored status is Closed, and the status itself is
            // not changed here.
            if (!IsStatus(extraCost.Id, CondominiumStatementEnum.Closed))
                throw new Exception(i18n("Somente é possível faturar cobrança extra com status encerrado"));

            extraCost.UndertakingId = msrExtraCost.Id;
            extraCost.SetModifyState();
            extraCost.Update();
            extraCost.StateRecord = eState.Select;
        }

        public void CancelBill(List<MeasurementExtraCost> msrExtraCosts)
        {
            foreach (MeasurementExtraCost msrExtraCost in msrExtraCosts)
                CancelBill(msrExtraCost);
        }

        public void CancelBill(MeasurementExtraCost msrExtraCost)
        {
            CondominiumStatement extraCost = DBContractOne.GetByKey<CondominiumStatement>(msrExtraCost.UndertakingId, i18n("cobrança extra"));

            // Unlike Bill, there is no status check. The link field is cleared and the record is
            // forced to Closed.
            extraCost.UndertakingId = 0;
            extraCost.SetModifyState();
            extraCost.SetClosed();
            extraCost.Update();
            extraCost.StateRecord = eState.Select;
        }

        public void Add(List<CondominiumStatement> condominiumStatement)
        {
            // Every item is validated before any is saved, so one invalid item throws before the
            // batch is written.
            condominiumStatement.ForEach(c => c.Validate());
            DBContractOne.SaveLines(condominiumStatement);
            condominiumStatement.ForEach(c => c.StateRecord = eState.Select);
        }

        public void Update(List<CondominiumStatement> condominiumStatement)
        {
            foreach (CondominiumStatement extraCost in condominiumStatement)
                Update(extraCost);
        }

        public void Update(CondominiumStatement condominiumStatement)
        {
            // Checks the stored status, not the in-memory one, so changing Status on the object
            // does not allow editing a closed record.
            if (!IsStatus(condominiumStatement.Id, CondominiumStatementEnum.Active))
                throw new Exception(i18n("Somente é possível editar cobrança extra com status ativo."));

            condominiumStatement.Validate();
            condominiumStatement.StateRecord = eState.Update;
            condominiumStatement.Update();
            condominiumStatement.StateRecord = eState.Select;
        }

        public void Remove(CondominiumStatement condominiumStatement)
        {
            if (!IsStatus(condominiumStatement.Id, CondominiumStatementEnum.Active))
                throw new Exception(i18n("Somente é possível remover cobrança extra com status ativo"));

            // The state is set to Remove before Remove is called, and it is not reset afterwards.
            condominiumStatement.StateRecord = eState.Remove;
            condominiumStatement.Remove();
        }
    }
}
