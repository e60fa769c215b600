/*
 * Carries a document header and its item lines in the shape that ScriptApprovalQuery turns into
 * rows of the temporary #Document and #Line tables when it fills an approval script. Each LineTemp
 * holds one item line.
 */
namespace ContractOne.Domain.ScriptsApproval.DocumentsTemp;

using System;
using System.Collections.Generic;

public class DocumentTemp
{
    /// <summary>
    /// The list is created here so the line insert loop can enumerate LinesTemp on a new instance
    /// without a null check. An empty list yields no #Line rows.
    /// </summary>
    public DocumentTemp()
    {
        this.LinesTemp = new List<LineTemp>();
    }
    public List<LineTemp> LinesTemp { get; set; }

    public int ProcessId { get; set; }

    public string CardCode { get; set; }

    public string CardName { get; set; }

    public string Requester { get; set; }

    public int RequesterDepartment { get; set; }

    public int DocumentsOwner { get; set; }

    public int DocObjectCode { get; set; }

    public int ObjType { get; set; }

    public DateTime DocDate { get; set; }

    public DateTime DocDueDate { get; set; }

    public DateTime RequiredDate { get; set; }

    public DateTime TaxDate { get; set; }

    public string Project { get; set; }

    public string UserCode { get; set; }
}

public class LineTemp
{
    public int ProcessId { get; set; }

    public string ItemCode { get; set; }

    public string ItemDescription { get; set; }

    public decimal Quantity { get; set; }

    public string ProjectCode { get; set; }

    public decimal Price { get; set; }

    /// <summary>
    /// ScriptApprovalQuery writes neither LineTotal, ProcessId nor ObjType into #Line.
    /// </summary>
    public decimal LineTotal { get; set; }

    public DateTime RequiredDate { get; set; }

    public string CostingCode { get; set; }

    public string CostingCode2 { get; set; }

    public string CostingCode3 { get; set; }

    public string CostingCode4 { get; set; }

    public string CostingCode5 { get; set; }

    public string FreeText { get; set; }

    public int ObjType { get; set; }
}
