/*
 * Maps rows of IV_C1_ContractGuaranteePaymentLine. Each row sits under the guarantee payment given
 * by ContractGuaranteePaymentId and holds an AbsEntry, a WtCode and WtName, a WTAmnt amount, an
 * account and an integer Origin.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.ContractGuaranteePayments;

[Table(Name = "IV_C1_ContractGuaranteePaymentLine")]
public class ContractGuaranteePaymentLine
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column]
    public int ContractGuaranteePaymentId { get; set; }
    [Column]
    public int AbsEntry { get; set; }
    [Column]
    public string WtCode { get; set; }
    [Column]
    public string WtName { get; set; }
    [Column]
    public decimal WTAmnt { get; set; }
    [Column]
    public string Account { get; set; }
    [Column]
    public int Origin { get; set; }
}
