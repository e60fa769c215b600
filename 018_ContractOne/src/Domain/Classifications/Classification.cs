/*
 * Classification record carrying the type id and description, billing and delivery flags, and the
 * withholding code and name for distribution tax. It also holds the measurement accounting
 * accounts with their names and history texts, and the base reduction values.
 */
namespace ContractOne.Domain.Classifications
{
    /// <summary>
    /// entidade usada para o cadastro de classificacoes via codigo
    /// </summary>
    public class Classification
    {
        public Classification()
        {
        }

        public int   Id   { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public bool AllowInsertSalesOrderToDelivery { get; set; }
        public string TypeDescription { get; set; }
        public bool AllowBillingByC1 { get; set; }
        public bool AllowFutureDeliveyInvoice { get; set; }
        public bool AllowLinkedProduct { get; set; }
        public bool NotConsiderInTheCashFlow { get; set; }
        /// <summary>
        /// Provision type is kept as a plain int, with no enum mapping in this class.
        /// </summary>
        public int ClassificationProvisionType { get; set; }
        public string DistributionTaxWtCode { get; set; }
        public string DistributionTaxWtName { get; set; }
        /// <summary>
        /// AccountingMeasurement is the switch; each account field below pairs a code with its
        /// display name.
        /// </summary>
        public bool AccountingMeasurement { get; set; }
        public string AccountMeasurement { get; set; }
        public string AccountNameMeasurement { get; set; }
        public string AccountingHistory { get; set; }
        public string DebitDiscountMeasurement { get; set; }
        public string DebitDiscountNameMeasurement { get; set; }
        public string DiscountCreditMeasurement { get; set; }
        public string DiscountCreditNameMeasurement { get; set; }
        public string HistoticalMeasurementDiscount { get; set; }
        public bool NotCreateSalesOrder { get; set; }
        public bool UseMarketingDocNumbering { get; set; }
        public bool AllowIndividualizedIrrfcalculation { get; set; }
        /// <summary>
        /// Both base reduction amounts are plain decimals with no range checks here.
        /// </summary>
        public decimal BaseReductionLimitValue { get; set; }
        public decimal BaseReductionValue { get; set; }
    }
}
