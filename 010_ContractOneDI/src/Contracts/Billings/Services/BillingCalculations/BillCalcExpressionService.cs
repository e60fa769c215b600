/*
 * Turns stored expression templates into billing values. Each template line names a placeholder
 * (DocFieldDescription) that is replaced by a product charge value or by the contract line's unit
 * price. For billing lines, the resulting text is evaluated with DataTable.Compute and rounded.
 * The result is then weighed against a negotiated value from the negotiation service to set
 * DocTotal and an optional negotiation record, and the contract's product owner is checked.
 * Failures become notifications on the inherited NotificationContext and mark the line invalid.
 * GetBillCalcExpression loads every template, and GetBillCalcExpressionBy narrows them by item
 * code and company.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using ContractOne.DI.Undertakings.Products.ProductExpressions;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    public class BillCalcExpressionService : NotificationContext, IBillCalcExpressionService
    {
        /// <summary>
        /// Supplies the negotiated value and negotiation type for a contract line and reference
        /// period; only FillNegotiatedValue reads it.
        /// </summary>
        private IContractLineNegotiationService _limitValueServ;
        /// <summary>
        /// Loads the contract so ValidOwnerInContract can read its product owner code.
        /// </summary>
        private ContractQuery _cntQuery;

        /// <summary>
        /// Exposes the inherited notifications so callers can read the errors recorded during the
        /// last billing run.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => base.Notifications;
        public bool HasCtxNotifications => base.HasNotifications;
        /// <summary>
        /// An empty table used only for its Compute expression evaluator; it is created once and
        /// reused for every evaluation.
        /// </summary>
        private DataTable Dt { get; set; }

        public BillCalcExpressionService(IContractLineNegotiationService limitValueServ)
        {
            _limitValueServ = limitValueServ;
            _cntQuery = new ContractQuery();
            this.Dt = new DataTable();
        }


        /// <summary>
        /// Requires a non-empty list, because the first element's description and template text are
        /// read directly and stand for the whole list. Notifications are cleared here, so they
        /// reflect only this line's run.
        /// </summary>
        public void AddExpressionByCharge(BillingCalculation line, List<BillingCalculationExpression> expressions, List<ProductCharge> charges)
        {
            base.ClearNotifications();
            List<BillingCalculationExpression> expLines = new List<BillingCalculationExpression>();
            BillingCalculationExpression expLn = expressions.FirstOrDefault();
            string expressionDesc = expLn.ProductExpressionDesc;
            string expression = expLn.Expression;
            string expressionFinal = expression;

            foreach (BillingCalculationExpression expLine in expressions)
            {
                // Works on a new expression built from each template, stamped with this contract
                // line's id; these new lines are what end up on the billing line.
                var newExpLine = new BillingCalculationExpression(expLine);
                newExpLine.ContractLineId = line.ContractLineId;

                if (newExpLine.IsExpressionLineCharge())
                {
                    // Charges are matched on the template's DocId. If no charge matches, DocId
                    // becomes 0 and the placeholder is filled with zero rather than left in the
                    // text.
                    ProductCharge charge = charges.FirstOrDefault(c => c.Id.Equals(expLine.DocId));
                    newExpLine.DocId = charge == null ? 0 : charge.Id;
                    newExpLine.DocValue = charge == null ? decimal.Zero : charge.ChargeValue;

                }
                // This is a separate check rather than an else, so a line passing both tests takes
                // the unit price.
                if (newExpLine.IsExpressionLineContractLine())
                {
                    newExpLine.DocId = line.ContractLineId;
                    newExpLine.DocValue = line.PriceUnit;
                }

                // String.Replace swaps every occurrence. The comma is turned into a dot because
                // Compute reads decimal literals with a dot: with DocValue 12,5 shown as "12,5",
                // "[Charge]*2" becomes "12.5*2".
                if (expressionFinal.Contains(newExpLine.DocFieldDescription)) expressionFinal = expressionFinal.Replace(newExpLine.DocFieldDescription, newExpLine.DocValue.ToString().Replace(",", ".") ?? "");
                expLines.Add(newExpLine);
            }

            // Must run before CalcDocTotalAndSetGenerateMsrToOwner, which reads NegotiatedValue
            // and NegotiationTypeEnum.
            FillNegotiatedValue(line);

            var baseValue = GetExpressionResult(expLn.ProductExpressionId, expressionFinal, expressionDesc, line);
            line.Expressions.AddRange(expLines);
            // A DBNull result becomes zero. Math.Round defaults to rounding half to even, so
            // 10.125 is stored as 10.12 and 10.456 as 10.46.
            line.BaseValue = DBNull.Value.Equals(baseValue) ? decimal.Zero : Math.Round(baseValue.To<decimal>(), 2);
            line.Expression = expression;
            line.ExpressionFinal = expressionFinal;
            line.ProductExpressionDesc = expressionDesc;

            // DocTotal depends on the BaseValue just set, and the owner check depends on the
            // negotiation this call creates, so this order is needed.
            CalcDocTotalAndSetGenerateMsrToOwner(line);
            ValidOwnerInContract(line);
        }

        /// <summary>
        /// Makes the same placeholder substitution for a measurement line but does not evaluate the
        /// text, fetch negotiations or clear notifications. It returns the new expression lines
        /// instead of attaching them.
        /// </summary>
        public List<BillingCalculationExpression> AddExpressionByCharge(MeasurementLine line, List<BillingCalculationExpression> expressions, List<ProductCharge> charges)
        {
            List<BillingCalculationExpression> expLines = new List<BillingCalculationExpression>();
            BillingCalculationExpression expLn = expressions.FirstOrDefault();
            string expressionDesc = expLn.ProductExpressionDesc;
            string expression = expLn.Expression;
            string expressionFinal = expression;

            foreach (BillingCalculationExpression expLine in expressions)
            {
                var newExpLine = new BillingCalculationExpression(expLine);
                newExpLine.ContractLineId = line.ContractLineId;

                if (newExpLine.IsExpressionLineCharge())
                {
                    ProductCharge charge = charges.FirstOrDefault(c => c.Id.Equals(expLine.DocId));
                    newExpLine.DocId = charge == null ? 0 : charge.Id;
                    newExpLine.DocValue = charge == null ? decimal.Zero : charge.ChargeValue;

                }
                if (newExpLine.IsExpressionLineContractLine())
                {
                    newExpLine.DocId = line.ContractLineId;
                    newExpLine.DocValue = line.PriceUnit;
                }

                if (expressionFinal.Contains(newExpLine.DocFieldDescription)) expressionFinal = expressionFinal.Replace(newExpLine.DocFieldDescription, newExpLine.DocValue.ToString().Replace(",", ".") ?? "");
                expLines.Add(newExpLine);
            }

            line.ProductExpression = expression;
            line.ProductExpressionFinal = expressionFinal;
            line.ProductExpressionDesc = expressionDesc;

            return expLines;
        }

        /// <summary>
        /// Compute is called with an empty filter. Any exception is recorded under the product
        /// expression id and marks the line invalid, and zero is returned so the caller stores a
        /// BaseValue of 0.
        /// </summary>
        private object GetExpressionResult(int prodExpressionId, string expression, string expressionDesc, BillingCalculation line)
        {
            try
            {
                return this.Dt.Compute(expression, "");
            }
            catch (Exception ex)
            {
                string msgException = "Erro ao executar expressão para faturamento calculado. Expressão: {0}.{1}Erro.{2}".i18n(expressionDesc, Environment.NewLine, ex.Message);
                AddNotification(prodExpressionId.ToString(), msgException);
                line.IsNotValid = true;
                line.ErrorMessage = msgException;

                return decimal.Zero;
            }

        }

        private void FillNegotiatedValue(BillingCalculation billCalc)
        {
            // Only expression-type calculated billing lines that don't charge a negative balance
            // are updated; otherwise the line keeps its current negotiated values.
            if (billCalc.IsBillingByCalculation()
                && billCalc.IsCalculationTypeExpression()
                && !billCalc.ChargeNegativeBalance)
            {
                var limitValues = _limitValueServ.GetExpressionParamsBy(billCalc.ContractLineId
                                                                      , billCalc.ReferenceDateInitial
                                                                      , billCalc.ReferenceDateFinal);

                // Only the first returned entry is used; if the service returns nothing, the line
                // is left unchanged.
                var limtValue = limitValues.FirstOrDefault();
                if (limtValue == null)
                    return;

                billCalc.NegotiatedValue = limtValue.NegotiatedValue;
                billCalc.NegotiationTypeEnum = limtValue.NegotiationTypeEnum;
            }
        }

        private void CalcDocTotalAndSetGenerateMsrToOwner(BillingCalculation line)
        {
            // Example: BaseValue 1500 and NegotiatedValue 1000 give generateMsrToOwner true and
            // docTotalToOwner 500. A NegotiatedValue of 0 never triggers it.
            var generateMsrToOwner = line.NegotiatedValue > decimal.Zero && line.BaseValue > line.NegotiatedValue;
            var docTotalToOwner = generateMsrToOwner ? line.BaseValue - line.NegotiatedValue : decimal.Zero;

            // Under a negotiated limit that is exceeded, the bill is capped at the limit (1000 in
            // the example) and the excess of 500 is recorded for the owner. A limit that is not
            // exceeded goes on to the later branches.
            if (line.IsNegotiationTypeNegotiatedLimit() && generateMsrToOwner)
            {
                line.DocTotal = line.NegotiatedValue;
                line.BillCalcNegotiation = CreateBillingCalcNegotiation(line, docTotalToOwner, generateMsrToOwner);
            }
            else if (line.IsNegotiationTypeFixedValue())
            {
                // Both arms yield NegotiatedValue, so a fixed-value line is billed the negotiated
                // amount. For example, BaseValue 800 with NegotiatedValue 1000 gives DocTotal
                // 1000, with nothing going to the owner.
                line.DocTotal = line.BaseValue.Equals(line.NegotiatedValue) ? line.BaseValue : line.NegotiatedValue;
                line.BillCalcNegotiation = CreateBillingCalcNegotiation(line, docTotalToOwner, generateMsrToOwner);
            }
            else
                line.DocTotal = line.BaseValue;
        }

        /// <summary>
        /// Copies the line's base and negotiated figures along with the computed owner share into a
        /// new record.
        /// </summary>
        private BillingCalculationNegotiation CreateBillingCalcNegotiation(BillingCalculation line, decimal docTotalToOwner, bool generateMsrToOwner)
        {
            var billCalculationNegotiation = new BillingCalculationNegotiation();
            billCalculationNegotiation.BaseValue = line.BaseValue;
            billCalculationNegotiation.NegotiationTypeEnum = line.NegotiationTypeEnum;
            billCalculationNegotiation.NegotiatedValue = line.NegotiatedValue;
            billCalculationNegotiation.DocTotalToOwner = docTotalToOwner;
            billCalculationNegotiation.GenerateMsrToOwner = generateMsrToOwner;

            return billCalculationNegotiation;
        }

        #region ConsumerService
        /// <summary>
        /// Runs with no filter, returning every document expression line joined to its document
        /// expression (T1) and to each product expression using it (T2). Filtering is left to
        /// GetBillCalcExpressionBy.
        /// </summary>
        public List<BillingCalculationExpression> GetBillCalcExpression()
        {
            var expLine = DBContractOne.CreateObject<BillingCalculationExpression>();
            var docExpLine = DBContractOne.CreateObject<DocumentExpressionLine>();
            var docExp = DBContractOne.CreateObject<DocumentExpression>();
            var prodExp = DBContractOne.CreateObject<ProductExpression>();

            var built = new TableQuery(docExpLine, false, "T0");
            var builtDExp = new TableQuery(docExp, false, "T1");
            var builtPExp = new TableQuery(prodExp, false, "T2");

            // The aliases map the joined columns onto BillingCalculationExpression field names, so
            // that FillCollection can fill those properties, including the several Id and SourceId
            // columns.
            docExpLine.Collumns[DocumentExpressionLine.FieldsName.Id].Alias = BillingCalculationExpression.FieldsName.DocumentExpressionLineId;
            docExpLine.Collumns[DocumentExpressionLine.FieldsName.SourceId].Alias = BillingCalculationExpression.FieldsName.ExpLineSourceId;
            prodExp.Collumns[ProductExpression.FieldsName.Id].Alias = BillingCalculationExpression.FieldsName.ProductExpressionId;
            prodExp.Collumns[ProductExpression.FieldsName.Description].Alias = BillingCalculationExpression.FieldsName.ProductExpressionDesc;
            prodExp.Collumns[ProductExpression.FieldsName.SourceId].Alias = BillingCalculationExpression.FieldsName.ProductExpressionPlace;
            built.Fields.Add(prodExp.Collumns[ProductExpression.FieldsName.Id]);
            built.Fields.Add(prodExp.Collumns[ProductExpression.FieldsName.Description]);
            built.Fields.Add(prodExp.Collumns[ProductExpression.FieldsName.SourceId]);
            built.Fields.Add(prodExp.Collumns[ProductExpression.FieldsName.CompanyId]);
            built.Fields.Add(prodExp.Collumns[ProductExpression.FieldsName.ItemCode]);
            built.Fields.Add(docExp.Collumns[DocumentExpression.FieldsName.Expression]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.DocumentExpressionId]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.Id]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.SourceId]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.TypeId]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.DocFieldName]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.DocFieldDescription]);
            built.Fields.Add(docExpLine.Collumns[DocumentExpressionLine.FieldsName.DocId]);
            // Constant zero columns fill DocValue and ContractLineId; AddExpressionByCharge sets
            // the real values later.
            built.Fields.Add(new TableAdapterField(expLine.Collumns[BillingCalculationExpression.FieldsName.DocValue]) { FieldType = eFieldType.Int, Value = 0 });
            built.Fields.Add(new TableAdapterField(expLine.Collumns[BillingCalculationExpression.FieldsName.ContractLineId]) { FieldType = eFieldType.Int, Value = 0 });

            built.Joins.Add(new Join(builtDExp, new WhereCollection(new QueryParam(docExpLine.Collumns[DocumentExpressionLine.FieldsName.DocumentExpressionId]) { Value1Column = new QueryParam(docExp.Collumns[DocumentExpression.FieldsName.Id]) })));
            built.Joins.Add(new Join(builtPExp, new WhereCollection(new QueryParam(docExp.Collumns[DocumentExpression.FieldsName.Id]) { Value1Column = new QueryParam(prodExp.Collumns[ProductExpression.FieldsName.DocumentExpressionId]) })));

            var billCalcExpLine = expLine.FillCollection<BillingCalculationExpression>(built, null);
            return billCalcExpLine;
        }

        /// <summary>
        /// Applies only when the line's negotiation calls for a measurement to the owner. A
        /// contract without a ProductOwnerCode yields a notification keyed by the contract id and
        /// marks the line invalid.
        /// </summary>
        private void ValidOwnerInContract(BillingCalculation line)
        {
            if (!line.GenerateMsrToOwnerFromNegotiation())
                return;

            var contract = _cntQuery.GetContractById(line.ContractId);
            if (!string.IsNullOrEmpty(contract.ProductOwnerCode))
                return;

            var message = "Proprietário não informado no contrato Nº [{0}]. Processo: Tipo de cálculo expressão (medição para proprietário)".i18n(line.ContractId);
            AddNotification($"Expression_{line.ContractId}", message);
            line.IsNotValid = true;
            line.ErrorMessage = message;
        }
        #endregion

        /// <summary>
        /// Keeps input order. A template with CompanyId 0 matches any company; otherwise the
        /// company must equal companyId. Both cases also need a matching item code and
        /// IsProdExpCharge. For example, with companyId 3, templates for companies 0 and 3 pass and
        /// one for company 5 does not.
        /// </summary>
        public List<BillingCalculationExpression> GetBillCalcExpressionBy(List<BillingCalculationExpression> billCalcExpressions, string itemCode, int companyId)
        {
            List<BillingCalculationExpression> expressions = new List<BillingCalculationExpression>();
            foreach (BillingCalculationExpression line in billCalcExpressions)
            {
                if (line.CompanyId == 0)
                {
                    if (line.ItemCode.Equals(itemCode) && line.IsProdExpCharge())
                        expressions.Add(line);
                }else
                {
                    if (line.ItemCode.Equals(itemCode) && line.IsProdExpCharge() && line.CompanyId.Equals(companyId))
                        expressions.Add(line);
                }
            }
            return expressions;
        }
    }
}
