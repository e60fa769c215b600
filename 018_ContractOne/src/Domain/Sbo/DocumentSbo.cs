/*
 * Holds one document record, filled either from a loosely typed dynamic object by FillByDynamic or
 * by LinqToDB through the mapping that DefineMappingScheme registers. FillByDynamic copies members
 * by matching name. Some members are copied only when the source value is present, so earlier
 * values survive for those. Several properties, such as DocDueDate, CardCode and IsDraft, are not
 * set by FillByDynamic.
 */
using LinqToDB.Mapping;
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Sbo
{
  public class DocumentSbo
  {
    public int DocTypeObject { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public string Comments { get; set; }
    public int ProcessId { get; set; }
    public string DocType { get; set; }
    public string CANCELED { get; set; }
    public string DocStatus { get; set; }
    public string ObjType { get; set; }
    public decimal DocTotal { get; set; }
    public DateTime? DateAdd { get; set; }
    public DateTime? DocDueDate { get; set; }
    public DateTime? DateNeed { get; set; }
    public DateTime? CreateDate { get; set; }
    public string Requester { get; set; }
    public string ReqName { get; set; }
    public int BPLId { get; set; }
    public string BPLName { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public string StepName { get; set; }
    public int StepCode { get; set; }
    public int WstCode { get; set; }
    public int WddCode { get; set; }
    public string PrjName { get; set; }
    public string PrjCode { get; set; }
    public int draftKey { get; set; }
    public string PymntGroup { get; set; }
    public bool IsDraft { get; set; } 

    public void FillByDynamic(dynamic dynamic)
    {
      DocNum = dynamic.DocNum;
      CANCELED = dynamic.CANCELED;
      // DocTotal goes through its string form so any numeric source type can become a decimal;
      // Convert.ToDecimal(string) parses using the current culture's number format.
      DocTotal = Convert.ToDecimal(dynamic.DocTotal.ToString());
      // For optional members, a null or empty source value is skipped, and the property keeps
      // whatever it held before.
      if (!String.IsNullOrEmpty(dynamic.PrjCode))
      {
        PrjCode = dynamic.PrjCode.ToString();
      }
      if (!String.IsNullOrEmpty(dynamic.PrjName))
      {
        PrjName = dynamic.PrjName.ToString();
      }
      if (dynamic.BPLId != null)
      {
        BPLId = dynamic.BPLId;
      }
      if (!String.IsNullOrEmpty(dynamic.BPLName))
      {
        BPLName = dynamic.BPLName.ToString();
      }
      DocType = dynamic.DocType.ToString();
      DocEntry = dynamic.DocEntry;
      if (dynamic.ReqName != null)
      {
        ReqName = dynamic.ReqName.ToString();
      }
      if (dynamic.StepCode != null)
      {
        StepCode = dynamic.StepCode;
      }
      StepName = dynamic.StepName.ToString();
      WddCode = dynamic.WddCode;
      if (!String.IsNullOrEmpty(dynamic.Comments))
      {
        Comments = dynamic.Comments.ToString();
      }
      ObjType = dynamic.ObjType.ToString();
      // When Id is present, it overwrites the DocEntry assigned above, so Id takes precedence as
      // the document key.
      if (dynamic.Id != null)
      {
        DocEntry = dynamic.Id;
      }
      DateAdd = dynamic.DateAdd;
      DateNeed = dynamic.DateNeed;
      if (dynamic.ProcessId != null)
      {
        ProcessId = dynamic.ProcessId;
      }
    }

    /// <summary>
    /// The caller supplies the table name, so the same class can map to different tables; DocEntry
    /// becomes the primary key.
    /// </summary>
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, string tableName)
    {
      fluentMappingBuilder.Entity<DocumentSbo>()
          .HasTableName(tableName)
          .HasPrimaryKey(x => x.DocEntry);
    }
  }
}
