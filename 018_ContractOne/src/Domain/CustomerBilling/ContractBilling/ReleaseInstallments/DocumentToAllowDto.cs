/*
 * Carries one document picked for billing release: the id of the installment or measurement it
 * addresses, its contract, due date, card code and release type. Alias properties read and write
 * the same backing values under other names. Each of the four predicates compares the stored
 * release type with one enum member, so at most one of them is true at a time.
 */
using ContractOne.Domain.Billings;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public class DocumentToAllowDto
{
  public int DocumentToAllowId { get; set; }
  public int ContractId { get; set; }
  public DateTime DueDate { get; set; }
  public string CardCode { get; set; }
  public ReleaseInstallmentTypeEnum ReleaseInstallmentTypeEnum { get; set; }
  /// <summary>
  /// What DocumentToAllowId addresses: an installment, or (in measurement release) a measurement.
  /// </summary>
  public AddressTypeEnum AddressType { get; set; }

  // The same fields by the names the automatic billing's callers use.
  public int Id { get => DocumentToAllowId; set => DocumentToAllowId = value; }
  /// <summary>
  /// Like Id above, these aliases have no storage of their own: writing ContractDoc changes
  /// ContractId, and writing ContractId changes what ContractDoc returns.
  /// </summary>
  public int ContractDoc { get => ContractId; set => ContractId = value; }
  public ReleaseInstallmentTypeEnum ReleaseInstallmentType { get => ReleaseInstallmentTypeEnum; set => ReleaseInstallmentTypeEnum = value; }

  public bool IsReleaseInstallmentTypeNone()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.None;

  public bool IsReleaseInstallmentTypeSimple()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Simple;

  public bool IsReleaseInstallmentTypeGrouped()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Grouped;

  public bool IsReleaseInstallmentTypePartial()
    => ReleaseInstallmentTypeEnum is ReleaseInstallmentTypeEnum.Partial;
}
