/*
 * Holds one contract additive's multiple adjustment: Chk flags choose which changes apply, beside
 * old and new values for branch, payment terms, payment method and warehouse. Validate checks how
 * the flags and values combine and returns every error message in a list instead of throwing.
 */
using ContractOne.Domain.Additivies.Exceptions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Additivies;

[Table(Name = "IV_C1_ContractAdditiveMultipleAdjustment")]
public class ContractAdditiveMultipleAdjustment
{
    [Column (IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column]
    public int ContractAdditiveId { get; set; }
    [Column]
    public int OldCompanyId { get; set; }
    [Column]
    public int NewCompanyId { get; set; }
    [Column]
    public bool ChkCompanyId { get; set; }
    [Column]
    public bool ChkPaymentTerms { get; set; }
    [Column]
    public int OldPaymentTerms { get; set; }
    [Column]
    public int NewPaymentTerms { get; set; }
    [Column]
    public bool ChkPayMethod { get; set; }
    [Column]
    public string OldPayMethod { get; set; }
    [Column]
    public string NewPayMethod { get; set; }
    [Column]
    public bool ChkWhsCode { get; set; }
    [Column]
    public string NewWhsCode { get; set; }
    [Column]
    public bool ChkAsForParticipation { get; set; }
    [Column]
    public bool ChkAccountsForParticipation { get; set; }
    [NotColumn]
    public bool ChkAsForDate { get; set; }

    /// <summary>
    /// Runs every rule and collects each failing message; an empty list means valid. The exceptions
    /// are created only to read their Message and are never thrown.
    /// </summary>
    public List<string> Validate()
    {
        var validation = new List<string>();
        // ChkAccountsForParticipation is not part of this test, so setting only that flag still
        // adds the select-an-option message.
        if (!ChkCompanyId && !ChkPaymentTerms && !ChkPayMethod && !ChkWhsCode && !ChkAsForParticipation && !ChkAsForDate)
            validation.Add(new SelectAnOptionInsertException().Message);       
            
        // Rules can stack: with ChkCompanyId set and both NewCompanyId and OldCompanyId at 0, this
        // message and the one below are both added.
        if (ChkCompanyId && NewCompanyId == OldCompanyId)
            validation.Add(new SelectADifferentBranchException().Message);
            
        if (ChkCompanyId && 0.Equals(NewCompanyId))
            validation.Add(new SelectABranchException().Message);
                
        if (ChkPayMethod && string.IsNullOrEmpty(NewPayMethod))
            validation.Add(new SelectAPaymentMethod().Message);
        
        // A branch change also needs a warehouse. ChkCompanyId true with ChkWhsCode false gives
        // this message; with ChkWhsCode true and an empty NewWhsCode, this and the next message
        // both appear.
        if (ChkCompanyId && (!ChkWhsCode || string.IsNullOrEmpty(NewWhsCode)))
            validation.Add(new WhenChangingTheCompanyNecessaryInformNewDepositException().Message);
            
        if (ChkWhsCode && string.IsNullOrEmpty(NewWhsCode))
            validation.Add(new SelectADeposit().Message);
        return validation;
    }
}
