/*
 * Budget header carrying project and cost-center codes, dates and its lines. Construction stamps
 * both dates with local time and starts an empty line list. UpdateRelation copies Id onto every
 * line, and Validate checks lines before header fields.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.WorkPlans;

public class BudgetWork
{
    public BudgetWork()
    {
        CreatedDate = DateTime.Now;
        ApprovalDate = DateTime.Now;
        Lines = new List<BudgetWorkLine>();
    }


    public int Id { get; set; }
    /// <summary>
    /// SetCancel sets this to Y; no other value is assigned here.
    /// </summary>
    public string Canceled { get; set; }
    public string Name { get; set; }
    public string PrjCode { get; set; }
    public string PrjName { get; set; }
    public string OcrCode { get; set; }
    public string OcrName { get; set; }
    public string OcrCode2 { get; set; }
    public string OcrName2 { get; set; }
    public string OcrCode3 { get; set; }
    public string OcrName3 { get; set; }
    public string OcrCode4 { get; set; }
    public string OcrName4 { get; set; }
    public string OcrCode5 { get; set; }
    public string OcrName5 { get; set; }
    public DateTime ApprovalDate { get; set; }
    public DateTime CreatedDate { get; set; }
    public List<BudgetWorkLine> Lines { get; set; }



    public string GetIdentity()
    {
       return Id.ToString();
    }
    public void SetCancel()
    {
        Canceled = "Y";
    }

    /// <summary>
    /// Call after Id is set, because each line gets the current Id; earlier calls leave lines with
    /// the default 0.
    /// </summary>
    public void UpdateRelation()
    {
        Lines.ForEach(x=>x.BudgetId = Id);
    }

    public void Validate()
    {
        // An empty list throws a plain Exception before any line is checked. Header errors
        // therefore surface only once lines exist and pass their own Validate.
        if (Lines == null || Lines.Count <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));
        }

        Lines.ForEach(e =>
        {
            e.Validate();
        });

        // These are null checks only, so an empty Name, OcrCode or PrjCode passes.
        Validation.AssertNotNull(Name, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.Name));
        Validation.AssertNotNull(OcrCode, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter));
        Validation.AssertNotNull(PrjCode, MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.Project));
    }
   
}
