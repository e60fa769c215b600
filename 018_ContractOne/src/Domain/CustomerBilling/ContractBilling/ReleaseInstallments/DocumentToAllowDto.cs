using ContractOne.Domain.Billings;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

/// <summary>
/// DocumentToAllowId identifies the document being released; in measurement release it is read as
/// the measurement id.
/// </summary>
public class DocumentToAllowDto
{
  public int DocumentToAllowId { get; set; }
  public int ContractId { get; set; }
  public DateTime DueDate { get; set; }
  public string CardCode { get; set; }
  public ReleaseInstallmentTypeEnum ReleaseInstallmentTypeEnum { get; set; }

  public bool IsReleaseInstallmentTypeNone()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.None;

  public bool IsReleaseInstallmentTypeSimple()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Simple;

  public bool IsReleaseInstallmentTypeGrouped()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Grouped;

  public bool IsReleaseInstallmentTypePartial()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Partial;
}
