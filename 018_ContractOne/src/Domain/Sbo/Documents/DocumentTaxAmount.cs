using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents
{
    /// <summary>
    /// One tax amount row of a document, read from the table whose name is the document type's
    /// suffix with "4" appended.
    /// </summary>
    public class DocumentTaxAmount
    {
        #region Attributes

        /// <summary>
        /// Typed view over RelateType. RelateType is not mapped either, so rows loaded from the
        /// table leave it at 0 unless code sets it.
        /// </summary>
        [NotColumn]
        public RelationTypeEnum RelateTypeEnum { get => (RelationTypeEnum)this.RelateType; set => this.RelateType = (int)value; }

        #endregion

        #region Table Columns

        [Column]
        public int DocEntry { get; set; }

        /// <summary>
        /// This field is a row ID of a temporary table for the calculation of taxes. 
        /// If there are values for the total of the tax and the total of the base, 
        /// the template can use these values, and the calculation will not take place. 
        /// *del: Base item removed during the calculation. 
        /// *new: can completely replace the template during the calculation.
        /// </summary>
        [Column]
        public int LineNum { get; set; }

        /// <summary>
        /// tNO for sales tax codes, tYES for purchase tax code. 
        /// tNO = sales tax, tYES = purchase tax trans code ID reference.
        /// </summary>
        [NotColumn]
        public int RelateType { get; set; }

        /// <summary>
        /// Internal tax template code from the user interface. Uniqueness at table level. Tax 
        /// code.
        /// </summary>
        [Column]
        public string StcCode { get; set; }

        /// <summary>
        /// Uniqueness at tax combination level. Tax agency code.
        /// </summary>
        [Column]
        public string StaCode { get; set; }

        /// <summary>
        /// 0 – Sales tax
        /// 1 – Withholding tax
        /// 2 – Fixed amount
        /// 3 – Excise by rate
        /// 4 – Excise by Euro amount
        /// 5 – Manually
        /// </summary>
        [Column]
        public int StaType { get; set; }

        /// <summary>
        /// Total tax template base amount in local currency.
        /// </summary>
        [Column]
        public decimal BaseSum { get; set; }

        /// <summary>
        /// The amount to use as a base for the calculation can be any of line amount, line total, 
        /// before or after discount, etc. This is internal code 
        /// </summary>
        [Column]
        public decimal TaxRate { get; set; }

        /// <summary>
        /// Total tax amount in local currency.
        /// </summary>
        [Column]
        public decimal TaxSum { get; set; }

        /// <summary>
        /// tYES = This tax template code and the combination for the sum amount is the 
        /// inclusive tax. temporary variable
        /// The inclusive tax is the value that is added to the line taxable amount. 
        /// False, tNO = This tax template code and the combination are not the inclusive tax.
        /// </summary>
        [Column]
        public string TaxInPrice { get; set; }

        /// <summary>
        /// Exempt from the calculation.
        /// </summary>
        [Column]
        public string Exempt { get; set; }

        /// <summary>
        /// The percentage that will not be calculated on the tax.
        /// </summary>
        [Column]
        public decimal NonDdctPrc { get; set; }

        #endregion

        /// <summary>
        /// Sets only the table name for the given document type. Since each call overwrites the
        /// name on the same entity, one builder serves one document type at a time.
        /// </summary>
        public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
        {
            fluentMappingBuilder.Entity<DocumentTaxAmount>()
                .HasTableName(eDocObjectType.GetTableNameSufix() + "4");
        }
    }
}
