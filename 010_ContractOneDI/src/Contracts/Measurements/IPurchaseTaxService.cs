/*
 * Handles withholding taxes on purchase documents linked to measurements. It keeps line taxes,
 * document taxes and a modified flag as settable state. It fills line taxes, creates document
 * withholdings and measurement taxes, and computes the total to pay and a line's tax base. It also
 * checks for duplicate taxes.
 */
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements
{
    public interface IPurchaseTaxService
    {
        /// <summary>
        /// These lists and the flag are read-write properties, so callers can replace them between
        /// calls.
        /// </summary>
        List<MeasurementLineTax> LineTaxes { get; set; }
        List<MeasurementTax> Taxes { get; set; }
        bool IsModifiedTax { get; set; }

        /// <summary>
        /// The overload without arguments takes no line, while the other reads taxes for one
        /// DocumentsSBOLine.
        /// </summary>
        List<MeasurementLineTax> GetLineTaxes();
        List<MeasurementLineTax> GetLineTaxes(DocumentsSBOLine line);
        void FillLineTaxes(List<MeasurementLine> msrLines);
        void FillLineTaxesByLine(IList<MeasurementLineTax> lineTaxes, DocumentsSBOLine line);
        void CreateDocWithholdingTaxes(DocumentsSBOLine line, IList<MeasurementLineTax> msrLineTaxes);
        List<MeasurementTax> CreateMsrTaxes(IList<MeasurementLineTax> linesTaxes, int measurementId);
        decimal GetTotalPay(DocumentsSBO doc, Measurement measurement);
        decimal GetTaxBase(DocumentsSBOLine line);
        /// <summary>
        /// Returns void, so a duplicate can only be reported by throwing.
        /// </summary>
        void ValidIfExistDuplicateTax(IList<MeasurementLineTax> msrLineTaxes);
    }
}
