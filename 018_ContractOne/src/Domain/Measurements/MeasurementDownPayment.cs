/*
 * Holds one down payment's links to a contract and a measurement, its document total, paid sum and
 * balance, and integer fields for payment, selection and status.
 */
namespace ContractOne.Domain.Measurements;

public class MeasurementDownPayment
{
    public int? Id { get; set; }
    public int? ContractId { get; set; }
    public int DocEntry { get; set; }
    public decimal PaidSum { get; set; }
    public decimal Balance { get; set; }
    public decimal DocTotal { get; set; }
    public int? MeasurId { get; set; }
    public int? SequenceNumberMeasur { get; set; }
    public int IsPaid { get; set; }
    public int? Sel { get; set; }
    public int? StatusId { get; set; }

    public void Validate()
    {

    }
}
