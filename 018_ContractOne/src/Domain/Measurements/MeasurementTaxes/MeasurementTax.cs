/*
 * Represents a withholding tax on a measurement, stored in IV_C1_MeasurementTax. Its rate data is
 * copied from a contract tax or from a measurement-line tax. Both fill methods end by recomputing
 * TaxSum, so TaxBase must already hold the intended base before either one is called.
 */
using System;
using ContractOne.Domain.Contracts.ContractTaxes;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using LinqToDB.Mapping;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Measurements.MeasurementTaxes
{
    [Table(Name = "IV_C1_MeasurementTax")]
    public class MeasurementTax
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int MeasurementId { get; set; }

        [Column] 
        public int ContractTaxId { get; set; }
        
        [Column]
        public string WtCode { get; set; }

        [Column]
        public string WtName { get; set; }

        [Column]
        public decimal Rate { get; set; }

        [Column]
        public DateTime EffecDate { get; set; }

        [Column]
        public decimal PrctBsAmnt { get; set; }
        
        [Column]
        public decimal TaxBase { get; set; }

        [Column]
        public decimal TaxSum { get; set; }
        
        [Column]
        public int DocEntry { get; set; }

        [Column]
        public string Category { get; set; }

        public void Validate()
        {
            // The checks run in order and the first one that fails throws, so a tax missing both a
            // measurement and a code reports only the measurement.
            if (MeasurementId == 0)
                throw new Exception(i18n("Medição é obrigatório no imposto."));

            if (string.IsNullOrEmpty(WtCode))
                throw new Exception(i18n("O Código do imposto é obrigatório."));

            if (string.IsNullOrEmpty(Category))
                throw new Exception("Categoria do imposto não informada.");
                

        }

        public void RefreshTaxSum()
        {
            // The raw sum comes from ContractTax.GetTaxSum. Math.Round then keeps two decimals
            // using its default banker's rounding, so 12.345 becomes 12.34.
            TaxSum = Math.Round(new ContractTax().GetTaxSum(EffecDate, TaxBase, PrctBsAmnt, Rate), 2);
        }

        /// <summary>
        /// ContractTaxId is filled from the id of the contract tax line.
        /// </summary>
        public void FillByContractTax(ContractTax pTax)
        {
            ContractTaxId = pTax.Id;
            WtCode = pTax.WtCode;
            WtName = pTax.WtName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }
        
        public void FillByMeasurementLineTax(MeasurementLineTax pTax)
        {
            // Unlike FillByContractTax, this leaves ContractTaxId and MeasurementId as they were.
            WtCode = pTax.WtCode;
            WtName = pTax.WtName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }

        public bool IsPaymentCategory()
        {
            // The comparison is exact and case-sensitive, so only "P" counts.
            return Category == "P";
        }
    }
}
