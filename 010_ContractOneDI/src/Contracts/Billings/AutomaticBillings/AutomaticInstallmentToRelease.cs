/*
 * One installment that the query reads and the service processes. IsSimpleRelease lets the run
 * release the installment when its type is Simple, and also when it is Null, which the query uses
 * for missing or unknown codes.
 */
using ContractOne.Domain.Billings;
using System;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public class AutomaticInstallmentToRelease
{
    public int InstallmentId { get; set; }
    public int Sequence { get; set; }
    public int ContractId { get; set; }
    public string CardCode { get; set; }
    /// <summary>
    /// Holds DateTime.MinValue when the source row had no due date.
    /// </summary>
    public DateTime DueDate { get; set; }
    public ReleaseInstallmentTypeEnum ReleaseInstallmentType { get; set; }

    public bool IsSimpleRelease()
    {
        return ReleaseInstallmentType == ReleaseInstallmentTypeEnum.Simple ||
               ReleaseInstallmentType == ReleaseInstallmentTypeEnum.Null;
    }
}
