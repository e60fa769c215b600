/*
 * Maps a row of the IV_C1_Classification table through LinqToDB attributes to a settings object: a
 * name, a type id, boolean switches, account codes and names, and two decimal values. The database
 * generates the Id identity key on insert. Only AccountingTypeEnum is left unmapped; it is a typed
 * view over the AccountingType integer column.
 */
using ContractOne.Common.Extentions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Classifications;

[Table(Name = "IV_C1_Classification")]
public class Classification
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public string Name { get; set; }

    [Column]
    public int TypeId { get; set; }

    [Column]
    public bool AllowInsertSalesOrderToDelivery { get; set; }

    [Column]
    public bool AllowBillingByC1 { get; set; }

    [Column]
    public bool AllowFutureDeliveyInvoice { get; set; }

    [Column]
    public bool AllowLinkedProduct { get; set; }

    [Column]
    public bool NotConsiderInTheCashFlow { get; set; }

    [Column]
    public int ClassificationProvisionType { get; set; }

    [Column]
    public int AccountingType { get; set; }

    /// <summary>
    /// Not stored. It casts to and from AccountingType, so setting it changes the persisted column.
    /// Reading it never throws: an integer that matches no named member becomes an unnamed enum
    /// value.
    /// </summary>
    [NotColumn]
    public AccountingTypeEnum AccountingTypeEnum
    {
        get => (AccountingTypeEnum)AccountingType;
        set => AccountingType = (int)value;
    }

    [Column]
    public string DistributionTaxWtCode { get; set; }

    [Column]
    public string DistributionTaxWtName { get; set; }

    [Column]
    public bool AccountingMeasurement { get; set; }

    [Column]
    public string AccountMeasurement { get; set; }

    [Column]
    public string AccountNameMeasurement { get; set; }

    [Column]
    public string AccountingHistory { get; set; }

    [Column]
    public bool NotCreateSalesOrder { get; set; }

    [Column]
    public bool AllowIndividualizedIrrfcalculation { get; set; }

    [Column]
    public bool UseMarketingDocNumbering { get; set; }

    [Column]
    public decimal BaseReductionLimitValue { get; set; }

    [Column]
    public decimal BaseReductionValue { get; set; }

    [Column]
    public string DebitDiscountMeasurement { get; set; }

    [Column]
    public string DebitDiscountNameMeasurement { get; set; }

    [Column]
    public string DiscountCreditMeasurement { get; set; }

    [Column]
    public string DiscountCreditNameMeasurement { get; set; }

    [Column]
    public string HistoticalMeasurementDiscount { get; set; }
}
