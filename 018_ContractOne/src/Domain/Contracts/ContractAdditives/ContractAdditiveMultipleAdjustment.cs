/*
 * Records which header settings a contract additive changes, pairing integer Chk flags with old
 * and new values. Each Is method returns the negation of IsNullOrZero on its flag, so a nonzero
 * flag marks that setting as chosen. Warehouse has only a new value, and the two participation
 * flags carry no values here.
 */
using ContractOne.Common.Verifications;

namespace ContractOne.Domain.Contracts.ContractAdditives;

public class ContractAdditiveMultipleAdjustment
{
    public int Id { get; set; }
    public int ContractAdditiveId { get; set; }
    public int ChkCompanyId { get; set; }
    public int OldCompanyId { get; set; }
    public int NewCompanyId { get; set; }
    public int ChkPaymentTerms { get; set; }
    public string OldPaymentTerms { get; set; }
    public int NewPaymentTerms { get; set; }
    public int ChkPayMethod { get; set; }
    public string OldPayMethod { get; set; }
    public string NewPayMethod { get; set; }
    public int ChkWhsCode { get; set; }
    public string NewWhsCode { get; set; }
    public int ChkAsForParticipation { get; set; }
    public int ChkAccountsForParticipation { get; set; }

	public bool IsChkCompanyId() => !ChkCompanyId.IsNullOrZero();
    public bool IsChkPaymentTerms() => !ChkPaymentTerms.IsNullOrZero();
    public bool IsChkPayMethod() => !ChkPayMethod.IsNullOrZero();
    public bool IsChkWhsCode() => !ChkWhsCode.IsNullOrZero();
    public bool IsChkAsForParticipation() => !ChkAsForParticipation.IsNullOrZero();
    public bool IsChkAccountsForParticipation() => !ChkAccountsForParticipation.IsNullOrZero();
}
