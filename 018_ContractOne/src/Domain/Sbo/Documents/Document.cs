/*
 * Holds a document header mapped by LinqToDB, together with child collections and approval-request
 * fields that carry NotColumn. No attribute fixes its table; DefineMappingScheme points the entity
 * at "O" plus the suffix that DocObjectType gives for a document kind, so the same class serves
 * every kind. DocObjectTypeEnum and DocStatusEnum are typed views over the ObjType and DocStatus
 * columns.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

public class Document
{
    /// <summary>
    /// Every collection and the tax extension start as empty objects rather than null, so callers
    /// can add lines or read Count straight away.
    /// </summary>
    public Document()
    {
        Lines = new List<Line>();
        TaxExtension = new DocumentTaxExtension();
        Installments = new List<DocumentInstallment>();
        Expenses = new List<DocumentAdditionalExpenses>();
        DownPaymentsToDraw = new List<DocumentDownPaymentsToDraw>();
        DocumentRefenceList = new List<DocumentReferenceInformation>();
    }

    /// <summary>
    /// A document known only by its key (e.g. a draft just added, to be turned into the document).
    /// </summary>
    public Document(int docEntry) : this()
    {
        // The parameterless constructor runs first, so a document known only by its key still gets
        // its empty collections.
        DocEntry = docEntry;
    }

    public List<Line> Lines { get; set; }
    public DocumentTaxExtension TaxExtension { get; set; }
    public List<DocumentInstallment> Installments { get; set; }
    public List<DocumentAdditionalExpenses> Expenses { get; set; }
    public List<DocumentDownPaymentsToDraw> DownPaymentsToDraw { get; set; }
    public List<DocumentReferenceInformation> DocumentRefenceList { get; set; }
    
    [NotColumn]
    public eDocObjectType DocObjectTypeEnum
    {
        // Casts in both directions, so ObjType and DocObjectTypeEnum always hold the same number.
        get => (eDocObjectType)ObjType;
        set => ObjType = (int)value;
    }

    [NotColumn]
    public eDocStatus DocStatusEnum
    {
        get => DocStatus.ToDocStatusEnum();
        set => DocStatus = value.ToDocStatusString();
    }
    
    /// <summary>
    /// The approval request the document waits on (ERP approval: request code, draft key,
    /// process and the date the request was made); not columns of the document table.
    /// </summary>
    [NotColumn]
    public int WddCode { get; set; }

    [NotColumn]
    public int draftKey { get; set; }

    [NotColumn]
    public int ProcessId { get; set; }

    [NotColumn]
    public DateTime DateAdd { get; set; }

    /// <summary>
    /// The rest of the approval request as the approval screens list it (its creation date, the
    /// approval stage, the document kind and project, draft or not); not columns either.
    /// </summary>
    [NotColumn]
    public DateTime? CreateDate { get; set; }

    [NotColumn]
    public int DocTypeObject { get; set; }

    [NotColumn]
    public string PrjCode { get; set; }

    [NotColumn]
    public string PrjName { get; set; }

    [NotColumn]
    public int StepCode { get; set; }

    [NotColumn]
    public string StepName { get; set; }

    [NotColumn]
    public int WstCode { get; set; }

    [NotColumn]
    public bool IsDraft { get; set; }

    /// <summary>
    /// DocEntry is the only key column, and it is the value the keyed constructor sets.
    /// </summary>
    [Column(IsPrimaryKey = true)]
    public int DocEntry { get; set; }
    
    [Column]
    public int DocNum { get; set; }
    
    [Column]
    public string Handwrtten { get; set; }
    
    [Column]
    public string DocStatus { get; set; }
    
    [Column] 
    public string DocType { get; set; }
    
    /// <summary>
    /// The column name is given explicitly because it differs from the property name in case; isIns
    /// below is mapped the same way.
    /// </summary>
    [Column(Name = "CANCELED")]
    public string Canceled { get; set; }
    
    [Column]
    public string Printed { get; set; }
    
    [Column]
    public int ObjType { get; set; }
    
    [Column]
    public string CurSource { get; set; }

    [Column]
    public string DocCur { get; set; }
    
    [Column]
    public decimal DocRate { get; set; }
    
    [Column]
    public DateTime DocDate { get; set; }
    
    [Column]
    public int DocTime { get; set; }
    
    [Column]
    public DateTime ReqDate { get; set; }
    
    [Column]
    public string Requester { get; set; }
    
    [Column]
    public string ReqName { get; set; }
    
    [Column]
    public DateTime TaxDate { get; set; }

    [Column]
    public DateTime DocDueDate { get; set; }
    
    [Column]
    public string Confirmed { get; set; }
    
    [Column]
    public DateTime CancelDate { get; set; }
    
    [Column]
    public string Reserve { get; set; }
    
    [Column]
    public string CardCode { get; set; }
    
    [Column]
    public string CardName { get; set; }
    
    [Column]
    public string ShipToCode { get; set; }
    
    [Column]
    public string PayToCode { get; set; }
    
    [Column]
    public string NumAtCard { get; set; }
    
    [Column]
    public string PeyMethod { get; set; }
    
    [Column]
    public int Installmnt { get; set; }
    [Column]
    public short SlpCode { get; set; }
    
    [Column]
    public string Indicator { get; set; }
    
    [Column]
    public int GroupNum { get; set; }
    
    [Column]
    public int Model { get; set; }
    
    [Column]
    public int Serial { get; set; }
    
    [Column]
    public string SeriesStr { get; set; }
    
    [Column]
    public string SubStr { get; set; }
    
    [Column]
    public decimal TotalExpns { get; set; }
    
    [Column]
    public decimal DiscPrcnt { get; set; }
    
    [Column]
    public decimal DiscSum { get; set; }
    
    [Column]
    public string Rounding { get; set; }
    
    [Column]
    public decimal PaidToDate { get; set; }
    
    [Column]
    public decimal DocTotal { get; set; }
    
    [Column]
    public int OwnerCode { get; set; }
    
    [Column]
    public string Comments { get; set; }
    
    [Column]
    public decimal PaidSum { get; set; }
    
    [Column]
    public decimal DpmAppl { get; set; }
    
    [Column]
    public int CntctCode { get; set; }
    
    [Column]
    public string Project { get; set; }
    
    [Column]
    public string PartSupply { get; set; }
    
    [Column]
    public int SeqCode { get; set; }
    
    [Column]
    public int TrnspCode { get; set; }
    
    [Column]
    public string Header { get; set; }
    
    [Column]
    public string Footer { get; set; }
    
    [Column]
    public int ImportEnt { get; set; }
    
    [Column]
    public string AgentCode { get; set; }
    
    [Column]
    public string JrnlMemo { get; set; }
    
    [Column]
    public int BPLId { get; set; }
    [Column]
    public string BPLName { get; set; }
    
    [Column(Name = "isIns")]
    public string IsIns { get; set; }
    
    [Column]
    public short WeightUnit { get; set; }
    
    [Column]
    public decimal DocTotalFC { get; set; }
    
    [Column]
    public decimal DocTotalSy { get; set; }
    
    [Column]
    public string VersionNum { get; set; }
    
    [Column]
    public string BPChCode { get; set; }
    
    [Column]
    public int BPChCntc { get; set; }
    
    [Column]
    public decimal NfeValue { get; set; }
    
    [Column]
    public int U_C1_IntegrationKey { get; set; }
    
    [Column]
    public int U_C1_IntegrationType { get; set; }

    /// <summary>
    /// Sets Document's table to "O" plus the suffix for the given kind, then builds the mapping.
    /// For example, a suffix ABC gives the table OABC. Calling it with another kind points the
    /// entity at that kind's table instead.
    /// </summary>
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        fluentMappingBuilder
            .Entity<Document>()
            .HasTableName("O" + DocObjectType.GetTableNameSufix(eDocObjectType));

        // Build applies the entity configuration above; without it, the table name set here does
        // not take effect.
        fluentMappingBuilder.Build();
    }
}
