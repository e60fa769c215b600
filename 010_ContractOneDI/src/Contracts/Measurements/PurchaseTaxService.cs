/*
 * Keeps an in-memory set of per-line withholding taxes for a measurement and turns them into
 * document withholding-tax lines and per-code measurement totals, ignoring records whose
 * StateRecord is Delete when reading or building. Taxes enter through FillLineTaxes or
 * FillLineTaxesByLine, which store fresh copies created by DBContractOne.CreateObject.
 * CreateDocWithholdingTaxes and CreateMsrTaxes rebuild their targets from scratch on each call.
 * GetTotalPay and GetTaxBase compute amounts from the document and the stored measurement line.
 * ValidIfExistDuplicateTax rejects a set that uses one withholding code more than once.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Linq;


namespace ContractOne.DI.Contracts.Measurements
{
    public class PurchaseTaxService : IPurchaseTaxService
    {
        /// <summary>
        /// Holds copies made in AddMeasurementLineTax, not the caller's objects, so later edits to
        /// the source records do not reach this list.
        /// </summary>
        public List<MeasurementLineTax> LineTaxes { get; set; }
        public List<MeasurementTax> Taxes { get; set; }
        public bool IsModifiedTax { get; set; }

        public PurchaseTaxService()
        {
            Taxes = new List<MeasurementTax>();
            LineTaxes = new List<MeasurementLineTax>();
        }

        public List<MeasurementLineTax> GetLineTaxes()
        {
            return LineTaxes.Where(w => w.StateRecord != eState.Delete).ToList();
        }

        /// <summary>
        /// A tax belongs to the document line when its MeasurementId equals the line's
        /// MeasurementLineId.
        /// </summary>
        public List<MeasurementLineTax> GetLineTaxes(DocumentsSBOLine line)
        {
            var lineTax = LineTaxes
                .Where(c => c.MeasurementId == line.MeasurementLineId && c.StateRecord != eState.Delete)
                .ToList();
            return lineTax;
        }

        public void FillLineTaxes(List<MeasurementLine> msrLines)
        {
            foreach (var l in msrLines)
                AddMeasurementLineTax(l.Taxes.ToList());
        }

        public void FillLineTaxesByLine(IList<MeasurementLineTax> lineTaxes, DocumentsSBOLine line)
        {
            // Every stored tax for this line is removed, including ones marked Delete, before the
            // new valid ones are added, so the line's set is replaced rather than merged.
            var MsrLineTax = LineTaxes.Where(c => c.MeasurementId == line.MeasurementLineId).ToList();

            foreach (var tax in MsrLineTax)
                RemoveLineTax(tax);

            AddMeasurementLineTax(ValidLines(lineTaxes));
        }

        private void RemoveLineTax(MeasurementLineTax lineTax)
        {
            LineTaxes.Remove(lineTax);
        }

        private void AddMeasurementLineTax(IList<MeasurementLineTax> lineTaxes)
        {
            var lines = ValidLines(lineTaxes);

            foreach (var l in lines)
            {
                // Each field is copied into a new object, so the stored entry keeps its own
                // values, including the source Id.
                MeasurementLineTax lTax = DBContractOne.CreateObject<MeasurementLineTax>();
                lTax.Id = l.Id;
                lTax.MeasurementId = l.MeasurementId;
                lTax.WtCode = l.WtCode;
                lTax.WtName = l.WtName;
                lTax.Rate = l.Rate;
                lTax.EffecDate = l.EffecDate;
                lTax.PrctBsAmnt = l.PrctBsAmnt;
                lTax.TaxBase = l.TaxBase;
                lTax.TaxCalcBase = l.TaxCalcBase;
                lTax.TaxSum = l.TaxSum;
                lTax.Category = l.Category;
                LineTaxes.Add(lTax);
            }
        }

        public void CreateDocWithholdingTaxes(DocumentsSBOLine line, IList<MeasurementLineTax> msrLineTaxes)
        {
            // Clearing first stops repeated calls from stacking duplicate withholding entries on
            // the line.
            line.WithholdingTaxes.Clear();
            var lineTaxes = ValidLines(msrLineTaxes);
            foreach (MeasurementLineTax lineTax in lineTaxes)
            {
                DocumentWithholdingTax wTax = new DocumentWithholdingTax(line.DBName, line.ObjType);
                wTax.WTCode = lineTax.WtCode;
                wTax.TaxbleAmnt = lineTax.TaxBase;
                wTax.WTAmnt = lineTax.TaxSum;
                line.WithholdingTaxes.Add(wTax);
            }
        }

        public List<MeasurementTax> CreateMsrTaxes(IList<MeasurementLineTax> linesTaxes, int measurementId)
        {
            // The shared Taxes list is cleared and returned, so a list returned by an earlier call
            // changes when this runs again.
            Taxes.Clear();
            var lines = ValidLines(linesTaxes);
            foreach (var lineTaxGrouped in lines.GroupBy(c => c.WtCode))
            {
                // This is the group's first entry; its header fields are copied, and the two sums
                // below then overwrite the amounts. Two code-A lines with TaxBase 100 and 50 and
                // TaxSum 1.5 and 0.75 give TaxBase 150 and TaxSum 2.25.
                var l = lineTaxGrouped.FirstOrDefault(c => c.WtCode == lineTaxGrouped.Key);

                MeasurementTax mTax = DBContractOne.CreateObject<MeasurementTax>();
                mTax.FillByMeasurementLineTax(l);
                mTax.TaxBase = lineTaxGrouped.Sum(c => c.TaxBase);
                mTax.TaxSum = lineTaxGrouped.Sum(c => c.TaxSum);
                mTax.MeasurementId = measurementId;
                Taxes.Add(mTax);
            }

            return Taxes;
        }

        public decimal GetTotalPay(DocumentsSBO doc, Measurement measurement)
        {
            // Adds every withholding amount on every document line. With DocTotal 1000, down
            // payment 200, withholdings 30 and DiscSum 10, the result is 760.
            decimal totalLine = doc.LinesSbo.Sum(c => c.WithholdingTaxes
                                            .Sum(w => w.WTAmnt));

            decimal totalBaseAmnt = doc.DocTotal
                                    - measurement.DownPaymentTotal
                                    - totalLine - doc.DiscSum;

            decimal result = Math.Round(totalBaseAmnt, 2);

            return result;
        }

        public decimal GetTaxBase(DocumentsSBOLine line)
        {
            MeasurementQuerys query = new MeasurementQuerys();
            var msrLine = query.GetMeasurementLineById(line.MeasurementLineId);
            // Reads the measurement line from the database on each call and subtracts its discount
            // from the line total, rounded to six decimals.
            var result = Math.Round(line.LineTotal - msrLine.Discount, 6);
            return result;
        }

        private List<MeasurementLineTax> ValidLines(IList<MeasurementLineTax> msrLineTaxes)
        {
            return msrLineTaxes.Where(c => c.StateRecord != eState.Delete).ToList();
        }

        public void ValidIfExistDuplicateTax(IList<MeasurementLineTax> msrLineTaxes)
        {
            // Only the first code found with more than one active entry is reported; the exception
            // message names its code and name.
            var result = msrLineTaxes
                .Where(c => !eState.Delete.Equals(c.StateRecord))
                .GroupBy(c => c.WtCode);

            foreach (var lineTaxGrouped in result)
            {
                var qty = lineTaxGrouped.Count();
                if (qty > 1)
                {
                    MeasurementLineTax tax = lineTaxGrouped.FirstOrDefault();
                    throw new Exception($"Existe mais de um imposto com o código [{tax.WtCode}] - [{tax.WtName}]");
                }
            }
        }
    }
}
