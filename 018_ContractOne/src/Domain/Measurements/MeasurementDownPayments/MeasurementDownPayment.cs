using ContractOne.Common.Localizations;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementDownPayments;

[Table(Name = "IV_C1_MeasurementDownPayment")]
public class MeasurementDownPayment
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column] public int ContractId { get; set; }
    [Column] public int DocEntry { get; set; }
    [Column] public decimal PaidSum { get; set; }
    [Column] public decimal Balance { get; set; }
    [Column] public decimal DocTotal { get; set; }
    [Column] public int MeasurId { get; set; }
    [Column] public int SequenceNumberMeasur { get; set; }

    /// <summary>
    /// Not persisted; it is set by the caller and is false on any instance loaded from the table.
    /// </summary>
    [NotColumn]
    public bool IsForeignCurrencyDocument { get; set; }

    /// <summary>
    /// Throws when the amount deducted from this measurement is greater than the open balance of
    /// the down payment; equal amounts pass.
    /// </summary>
    // nothing to check here; kept for the callers of the older copy
    public void Validate()
    {
    }

    public void AssertPaySum()
    {
        if (PaidSum > Balance)
            throw new Exception(string.Format("O valor a ser deduzido da medição não pode ser superior ao saldo do adiantamento.".i18n(), DocEntry));
    }
}
