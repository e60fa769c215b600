/*
 * Fills a billing calculation line with the result of its calculation type's query.
 * AddCalculationScript ignores lines that are not script-based. Otherwise it loads the calculation
 * type by id, runs its query through the injected calculation type service, and reads the base
 * value and total from the first result row. It then wraps these in a new BillingCalculationScript
 * attached to the line. Failures at any step become a notification keyed by calculation type id
 * and are also written onto the line, marking it invalid.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using Obberel.Framework;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    public class BillCalcScriptService : NotificationContext, IBillCalcScriptService
    {
        private ICalculationTypeService _calcTypeServ;

        /// <summary>
        /// Exposes the inherited notification state through the service interface so callers can
        /// inspect the errors left by the last call.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;

        public BillCalcScriptService(ICalculationTypeService calcTypeServ)
        {
            _calcTypeServ = calcTypeServ;
        }

        public void AddCalculationScript(BillingCalculation line)
        {
            if (!line.IsCalculationScript())
                return;

            // Clearing happens only after the script check, so a call with a non-script line
            // leaves the previous call's notifications in place.
            ClearNotifications();
            var calculationType = Factory.DBContractOne.GetByKey<CalculationType>(line.CalculationTypeId);
            if (calculationType == null)
            {
                AddNotificationByScript(line.CalculationTypeId, $"Tipo de cálculo não encontrado".i18n(), line);
                return;
            }

            // GetQueryResult never throws. On failure it returns an empty result, so the steps
            // below still build a script and copy its values onto the line, while IsNotValid stays
            // set.
            var qryResult = GetQueryResult(calculationType, line);
            var billCalcScript = CreateBillCalcScript(calculationType, qryResult);

            line.BillCalcSript = billCalcScript;
            line.DocTotal = billCalcScript.DocTotal;
            line.Expression = billCalcScript.CalculationTypeQuery;
            line.ExpressionFinal = billCalcScript.CalculationTypeQueryFinal;
        }

        private BillingCalculationScript CreateBillCalcScript(CalculationType calculationType, CalculationTypeQueryResult queryResult)
        {
            var billCalcScript = Factory.DBContractOne.CreateObject<BillingCalculationScript>();
            billCalcScript.CalculationTypeId = calculationType.ID;
            billCalcScript.CalculationTypeDesc = calculationType.Description;
            billCalcScript.CalculationTypeQuery = calculationType.Query;
            billCalcScript.DocTotal = queryResult.Total;
            billCalcScript.BaseValue = queryResult.BaseValue;
            billCalcScript.CalculationTypeQueryFinal = queryResult.QueryFinal;
            return billCalcScript;
        }

        private CalculationTypeQueryResult GetQueryResult(CalculationType calculationType, BillingCalculation line)
        {
            try
            {
                var queryColumn = new CalculationTypeQueryColumn
                {
                    ContractId = line.ContractId,
                    ContractLineId = line.ContractLineId,
                    DueDate = line.DueDate,
                    InitialReferenceDate = line.ReferenceDateInitial.FirstHour(),
                    FinalReferenceDate = line.ReferenceDateFinal.LastHour()
                };

                var queryResult = _calcTypeServ.ExecuteQuery(queryColumn, calculationType);
                // An exception from running the query, validating its rows or converting column
                // values is caught below and turned into a notification instead of escaping to the
                // caller.
                _calcTypeServ.ValidQueryRows(queryResult.Table, calculationType.Description);
                SetValueFromDataTable(queryResult, calculationType, line);

                return queryResult;
            }
            catch (Exception ex)
            {
                AddNotificationByScript(calculationType.ID, ex.Message, line);
                return new CalculationTypeQueryResult();
            }
        }

        private void SetValueFromDataTable(CalculationTypeQueryResult queryResult, CalculationType calculationType, BillingCalculation line)
        {
            var calculationTypeId = calculationType.ID;
            var dt = queryResult.Table;

            if (!Verify.IsNullOrDbNull(dt))
            {
                // An existing but empty table returns without adding a notification, leaving
                // BaseValue and Total as ExecuteQuery produced them.
                if (Verify.IsNullOrZero(dt.Rows.Count))
                    return;

                // Only the first row is read and any further rows are ignored. A value that
                // To<decimal> cannot convert throws into the catch in GetQueryResult.
                var dr = dt.Rows[0];
                queryResult.BaseValue = dr[CalculationTypeQueryColumn.QueryResultColumns.BaseValue].To<decimal>();
                queryResult.Total = dr[CalculationTypeQueryColumn.QueryResultColumns.Total].To<decimal>();
            }
            else
            {
                var errorMessage = "Erro ao executar consulta referente ao tipo de cálculo [{0}]-[{1}].{2}".i18n(calculationTypeId, calculationType.Description, Environment.NewLine);
                errorMessage += $"A consulta não retornou resultado.".i18n();
                AddNotificationByScript(calculationTypeId, errorMessage, line);
            }
        }

        private void AddNotificationByScript(int calculationTypeId, string errorMessage, BillingCalculation line)
        {
            // The key embeds the type id, so type 7 gives "BillCalcScript_7". Each call overwrites
            // the line's ErrorMessage, so it holds only the latest message.
            AddNotification($"BillCalcScript_{calculationTypeId}", errorMessage);
            line.IsNotValid = true;
            line.ErrorMessage = errorMessage;
        }
    }
}
