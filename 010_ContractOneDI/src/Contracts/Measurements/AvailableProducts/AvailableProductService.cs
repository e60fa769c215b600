/*
 * Rebuilds a measurement's lines from the products chosen on it. The reference dates are checked
 * first. Then the contract and the billing-calculation expressions are loaded once. For each group
 * of non-deleted lines that share a contract line, each non-deleted product either refills a
 * matching line or gets a new line, and lines whose product unit matches no product are removed
 * afterwards. When there are no products, every group is replaced by one fresh line filled from
 * the contract.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using System.Linq;
using ContractOne.Common.Verifications;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.AvailableProducts
{
    public class AvailableProductService : IAvailableProductService
    {
        /// <summary>
        /// Supplies the expression list, filters it per line by item code and company, and computes
        /// expression results against charges.
        /// </summary>
        private IBillCalcExpressionService _billCalcExpressionServ;
        /// <summary>
        /// Used only inside AddExpressionByCharge, to fetch charges for the reference period and
        /// company.
        /// </summary>
        private IProductChargeService _chargeServ;
        private ContractQuery _contractQuery;

        public AvailableProductService(IBillCalcExpressionService billCalcExpressionServ, IProductChargeService chargeServ, ContractQuery contractQuery)
        {
            _billCalcExpressionServ = billCalcExpressionServ;
            _chargeServ = chargeServ;
            _contractQuery = contractQuery;
        }

        /// <summary>
        /// The dates are validated before anything else, so an invalid period throws before any
        /// line is touched.
        /// </summary>
        public void CreateMsrLines(Measurement measurement)
        {
            ValidReferenceDates(measurement);


            var contract = _contractQuery.GetContractById(measurement.ContractId);
            // This snapshot is taken before any change. Lines created later in this call go into
            // measurement.Lines but not into this list, so the removal step never examines them.
            var msrLines = measurement.Lines.ToList().NotDeleteds();
            // Loaded once here and passed to every AddExpressionByCharge call, which filters it
            // per line.
            var expressions = _billCalcExpressionServ.GetBillCalcExpression();


            // With no non-deleted products, control falls through to RestoreOriginalLines at the
            // end.
            if (measurement.Products.NotDeleteds().Count > decimal.Zero)
            {
                var groupLinesByContractLine = msrLines.GroupBy(c => c.ContractLineId);

                // Every contract-line group is checked against every product. Example: groups A
                // and B, products P1 and P2, and only A holds a P1 line; A's P1 line is refilled,
                // and new lines are created for A/P2, B/P1 and B/P2.
                foreach (var group in groupLinesByContractLine)
                {
                    foreach (var msrProduct in measurement.Products.NotDeleteds())
                    {
                        if (group.Any(c => c.ProductUnitId.Equals(msrProduct.ProductUnitId)))
                        {
                            var contractLine = DBContractOne.GetByKey<ContractLine>(group.Key);
                            // If several lines in the group share the product unit, only the first
                            // one is refilled.
                            var msrLine = group.FirstOrDefault(c => c.ProductUnitId.Equals(msrProduct.ProductUnitId));
                            msrLine.FillByUndertakingProduct(msrProduct.UndertakingProduct, contractLine);
                            msrLine.SetReferenceInitialAndFinal(measurement.ReferenceDateInitial, measurement.ReferenceDateFinal);
                            AddExpressionByCharge(measurement, msrLine, expressions);
                            msrLine.SetModifyState();

                            // Runs after every line change, so each line carries the measurement's
                            // Id before the total is recomputed.
                            RefreshTotalFromMeasurement(measurement);

                            continue;
                        }

                        var newContractLine = DBContractOne.GetByKey<ContractLine>(group.Key);
                        // AddMsrLine only creates and fills the line; it is attached to
                        // measurement.Lines below.
                        var newMsrLine = AddMsrLine(measurement, contract, newContractLine);
                        newMsrLine.FillByUndertakingProduct(msrProduct.UndertakingProduct, newContractLine);
                        AddExpressionByCharge(measurement, newMsrLine, expressions);

                        measurement.Lines.Add(newMsrLine);
                        RefreshTotalFromMeasurement(measurement);


                    }
                }

                // Acts only on the snapshot lines whose product unit matches no non-deleted
                // product.
                RemoveMeasurementLines(msrLines, measurement);
                return;
            }

            RestoreOriginalLines(msrLines, contract, measurement);
        }

        /// <summary>
        /// Returns without changes unless the line bills by a calculation expression and at least
        /// one expression matches its item code and the measurement's company. Otherwise it fetches
        /// the charges, computes the result, takes the line total from it, and appends one
        /// expression field per result entry.
        /// </summary>
        private void AddExpressionByCharge(Measurement measurement, MeasurementLine line, List<Billings.Domain.BillingCalculations.BillingCalculationExpression> expressions)
        {
            if (!line.IsBillingByCalculation() || !line.IsCalculationExpression()) return;

            var expressionsByCompanyAndItem = _billCalcExpressionServ.GetBillCalcExpressionBy(expressions, line.ItemCode, measurement.CompanyId);

            if (!expressionsByCompanyAndItem.Any()) return;

            var charges = _chargeServ.GetCharges(measurement.ReferenceDateInitial, measurement.ReferenceDateFinal, measurement.CompanyId);
            var expressionResult = _billCalcExpressionServ.AddExpressionByCharge(line, expressionsByCompanyAndItem, charges);

            line.SetMeasurementTotalFromExpressionResult();
            line.ExpressionFields.AddRange(CreateMeasurementExpressionFields(expressionResult));
        }

        private List<MeasurementLineExpressionField> CreateMeasurementExpressionFields(List<Billings.Domain.BillingCalculations.BillingCalculationExpression> billCalcExpressions)
        {
            var expressionFields = new List<MeasurementLineExpressionField>();
            foreach (var expression in billCalcExpressions) expressionFields.Add(CreateMeasurementExpressionField(expression));
            return expressionFields;
        }

        private MeasurementLineExpressionField CreateMeasurementExpressionField(ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculationExpression expression)
        {
            var msrLnExpField = DBContractOne.CreateObject<MeasurementLineExpressionField>();
            msrLnExpField.DocId = expression.DocId;
            msrLnExpField.SourceEnum = expression.ExpLineSourceEnum;
            msrLnExpField.TypeEnum = expression.TypeEnum;
            msrLnExpField.DocFieldName = expression.DocFieldName;
            msrLnExpField.DocFieldDescription = expression.DocFieldDescription;
            msrLnExpField.DocValue = expression.DocValue;

            return msrLnExpField;
        }

        /// <summary>
        /// Throws if either date fails Verify.IsValidDate, or if the initial calendar day is after
        /// the final one. Only .Date is compared, so an initial date of the 10th at 18:00 with a
        /// final date of the 10th at 08:00 passes.
        /// </summary>
        private void ValidReferenceDates(Measurement measurement)
        {
            if (!Verify.IsValidDate(measurement.ReferenceDateInitial)) throw new System.Exception("Data de referência inicial não informada");
            if (!Verify.IsValidDate(measurement.ReferenceDateFinal)) throw new System.Exception("Data de referência final não informada");
            if (measurement.ReferenceDateInitial.Date > measurement.ReferenceDateFinal.Date) throw new System.Exception("Data de referência inicial não pode ser superior a data de referência final");
        }

        /// <summary>
        /// Lines still in insert state are taken out of the collection, and the others stay with
        /// their state set to delete. In both cases their measurement and line taxes are removed.
        /// </summary>
        private void RemoveMeasurementLines(List<MeasurementLine> msrLines, Measurement measurement)
        {
            // Matches against products that are not deleted.
            var linesToRemove = msrLines.ToList().Where(msrLine => !measurement.Products.NotDeleteds().Any(prod => prod.ProductUnitId.Equals(msrLine.ProductUnitId)));

            foreach (var msrLine in linesToRemove)
            {
                if (eState.insert.Equals(msrLine.StateRecord)) measurement.Lines.Remove(msrLine);
                else msrLine.StateRecord = eState.delete;

                measurement.RemoveMsrTaxAndMsrLineTax(msrLine);
            }
        }

        /// <summary>
        /// Each contract-line group loses all its lines and gets back one line filled from the
        /// contract line.
        /// </summary>
        private void RestoreOriginalLines(List<MeasurementLine> msrLines, Contract contract, Measurement measurement)
        {
            var groupLinesByContractLine = msrLines.GroupBy(c => c.ContractLineId);

            foreach (var group in groupLinesByContractLine)
            {
                var contractLine = DBContractOne.GetByKey<ContractLine>(group.Key);
                RestoreOriginalLine(contract, contractLine, measurement, group.ToList());
            }
        }

        private void RestoreOriginalLine(Contract contract, ContractLine contractLine,
            Measurement measurement, List<MeasurementLine> msrLines)
        {
            foreach (var line in msrLines) RemoveMeasurementLine(measurement, line);
            var originalLine = AddMsrLine(measurement, contract, contractLine);
            measurement.Lines.Add(originalLine);
        }

        private void RemoveMeasurementLine(Measurement measurement, MeasurementLine measurementLine)
        {
            if (eState.insert.Equals(measurementLine.StateRecord)) measurement.Lines.Remove(measurementLine);
            else measurementLine.StateRecord = eState.delete;

            measurement.RemoveMsrTaxAndMsrLineTax(measurementLine);
        }

        /// <summary>
        /// Passes null as the last fill argument. The caller must add the returned line to
        /// measurement.Lines.
        /// </summary>
        private MeasurementLine AddMsrLine(Measurement measurement, Contract contract, ContractLine contractLine)
        {
            var msrLine = DBContractOne.CreateObject<MeasurementLine>();
            measurement.FillMsrLineBy(contract, contractLine, msrLine, null);

            return msrLine;
        }

        private void RefreshTotalFromMeasurement(Measurement measurement)
        {
            measurement.Lines.ToList().ForEach(l => l.MeasurementId = measurement.Id);
            measurement.RefreshTotal();
        }

    }
}
