/*
 * Holds one expense apportionment record (company, item code and name, period, status) as a table
 * adapter row, with its child items kept in memory. The constructor hooks validation before each
 * add or update, and after each save it stamps the header Id onto the items and passes them all to
 * SaveLines. Status checks and the 100% check can be called before state changes. ExpenseAppFilter
 * is a plain holder for company, item code, period and status criteria.
 */
#nullable disable
namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;

public class ExpenseAppFilter
{
    public ExpenseAppFilter(int companyId, string itemCode, DateTime periodInitial, DateTime periodFinal, ExpenseApportionmentStatusEnum status)
    {
        CompanyId = companyId;
        ItemCode = itemCode;
        PeriodInitial = periodInitial;
        PeriodFinal = periodFinal;
        Status = status;
    }
    
    public int CompanyId { get; set; }
    public string ItemCode { get; set; }
    public DateTime PeriodInitial { get; set; }
    public DateTime PeriodFinal { get; set; }
    public ExpenseApportionmentStatusEnum Status { get; set; }
}

public class ExpenseApportionment : TableAdapter
{
    #region Constructors

    /// <summary>
    /// Handlers are wired here, so every instance validates on save. Items starts as an empty list
    /// so the status checks and CanEdit work before FillItems is called.
    /// </summary>
    public ExpenseApportionment() : base(Definition.TableName, true)
    {
        OnBeforeAdd += ExpenseApportionment_OnBeforeAdd;
        OnBeforeUpdate += ExpenseApportionment_OnBeforeUpdate;
        OnAfterAdd += ExpenseApportionment_OnAfterAdd;
        OnAfterUpdate += ExpenseApportionment_OnAfterUpdate;

        StatusEnum = ExpenseApportionmentStatusEnum.Active;
        Items = new List<ExpenseApportionmentItem>();
    }


    /// <summary>
    /// this() runs first, so handlers and defaults exist before CopyBy overwrites the values.
    /// </summary>
    public ExpenseApportionment(ExpenseApportionment expApp) : this()
    {
        CopyBy(expApp);
    }
    
    #endregion

    #region Events

    /// <summary>
    /// Validate throws on bad data, and the exception propagates out of this handler.
    /// </summary>
    private void ExpenseApportionment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    private void ExpenseApportionment_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }
    
    /// <summary>
    /// Every item gets the header Id, because new items have none until the header row is added.
    /// </summary>
    private void ExpenseApportionment_OnAfterAdd(object sender, TableAdapterEventArgs e)
    {
        Items.ForEach(c => c.ExpenseApportionmentId = Id);
        SaveLines(Items);
    }

    /// <summary>
    /// Only items in Insert state get the Id; the others already carry it. The whole list, whatever
    /// each item's state, still goes to SaveLines.
    /// </summary>
    private void ExpenseApportionment_OnAfterUpdate(object sender, TableAdapterEventArgs e)
    {
        Items.Where(c => eState.Insert.Equals(c.StateRecord)).ToList()
            .ForEach(c => c.ExpenseApportionmentId = Id);
        
        SaveLines(Items);
    }
    
    #endregion

    #region Columns
    private readonly TableAdapterField m_Id =
        new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    
    private readonly TableAdapterField m_CompanyId =
        new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);

    private readonly TableAdapterField m_ItemCode =
        new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);

    private readonly TableAdapterField m_ItemName =
        new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
    
    private readonly TableAdapterField m_PeriodInitial =
        new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
    
    private readonly TableAdapterField m_PeriodFinal =
        new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);

    private readonly TableAdapterField m_Status =
        new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
    #endregion

    #region Relations

    /// <summary>
    /// Not loaded automatically; FillItems replaces it. The setter accepts null, which would break
    /// ValidateStatus, CanEdit and the after-save handlers.
    /// </summary>
    public List<ExpenseApportionmentItem> Items { get; set; }

    #endregion

    #region Fields
    
    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }
    
    public int CompanyId
    {
        get => m_CompanyId.GetInt32();
        set => m_CompanyId.Value = value;
    }

    public string ItemCode
    {
        get => m_ItemCode.GetString();
        set => m_ItemCode.Value = value;
    }

    public string ItemName
    {
        get => m_ItemName.GetString();
        set => m_ItemName.Value = value;
    }
    
    public DateTime PeriodInitial
    {
        get => m_PeriodInitial.GetDateTime();
        set => m_PeriodInitial.Value = value;
    }
    
    public DateTime PeriodFinal
    {
        get => m_PeriodFinal.GetDateTime();
        set => m_PeriodFinal.Value = value;
    }
    
    public int Status
    {
        get => m_Status.GetInt32();
        set => m_Status.Value = value;
    }
    
    /// <summary>
    /// Casts the stored int directly, with no check that it matches a defined enum member.
    /// </summary>
    public ExpenseApportionmentStatusEnum StatusEnum
    {
        get => (ExpenseApportionmentStatusEnum)Status;
        set => Status = (int)value;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// A CompanyId of 0 and DateTime.MinValue dates count as not informed. The period test uses
    /// only &gt;, so equal initial and final dates pass. The first failing check throws and the
    /// later ones are not run.
    /// </summary>
    public void Validate()
    {
        if (0.Equals(CompanyId)) throw new Exception("Empresa não iformada");
        if (string.IsNullOrEmpty(ItemCode)) throw new Exception("Código do item não informado.");
        if (DateTime.MinValue.Equals(PeriodInitial)) throw new Exception("Período inicial não informado");
        if (DateTime.MinValue.Equals(PeriodFinal)) throw new Exception("Período final não informado");
        if (PeriodInitial > PeriodFinal) throw new Exception("Período inicial não pode ser superior ao período final.");
    }

    /// <summary>
    /// Checks run in order: header, then items, then each item's Lines. The first inactive one
    /// throws. Each item's Lines must be non-null.
    /// </summary>
    public void ValidateStatus()
    {
       if(!IsActive()) throw new Exception("Rateio de despesa precisa estar ativo.");
       if(Items.Any(c => !c.IsActive()))
           throw new Exception(
               "Todas as definições de percentual contábil a serem repassados aos contratos precisam estar ativas.");
       
       if(Items.Any(i => i.Lines.Any(l => !l.IsActive())))
           throw new Exception(
               "Todas as definições de percentual dos subitens por contrato precisam estar ativas.");
    }

    /// <summary>
    /// Throws if any item is not fully applied. An empty Items list passes, since Any finds
    /// nothing.
    /// </summary>
    public void ValidIfAllHundredPercent()
    {
        if(Items.Any(c => !c.IsOneHundredPercentApplied()))
            throw new Exception("Percentual de repasse aplicado deve ser igual a 100% para o encerramento do rateio de despesas.");
    }

    public bool IsActive() => ExpenseApportionmentStatusEnum.Active.Equals(StatusEnum);
    public bool IsClosed() => ExpenseApportionmentStatusEnum.Closed.Equals(StatusEnum);
    public bool IsProvisioned() => ExpenseApportionmentStatusEnum.Provisioned.Equals(StatusEnum);
    public bool IsCanceled() => ExpenseApportionmentStatusEnum.Canceled.Equals(StatusEnum);
    /// <summary>
    /// Gives the same verdict as ValidateStatus as a bool. With no items, the result depends only
    /// on the header being active.
    /// </summary>
    public bool CanEdit() => IsActive() && Items.All(i => i.IsActive() && i.Lines.All(l => l.IsActive()));
    
    /// <summary>
    /// Loads the items whose ExpenseApportionmentId equals the current Id, so Id must already be
    /// set. With Id 0 it queries for items whose ExpenseApportionmentId is 0.
    /// </summary>
    public void FillItems()
    {
        Items = DBContractOne.GetAll<ExpenseApportionmentItem>(new KeyValuePair<string, object>(
            ExpenseApportionmentItem.FieldsName.ExpenseApportionmentId, Id));
    }
    

    #endregion

    #region Static Atributes

    /// <summary>
    /// TableName is computed once, through Prefix.DefaultTableName, when the type is first used.
    /// </summary>
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ExpenseApportionment");
    }

    /// <summary>
    /// These names link the column fields above and are the keys used by GetAll lookups. Renaming
    /// one changes the column it refers to.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
        public static readonly string PeriodInitial = "PeriodInitial";
        public static readonly string PeriodFinal = "PeriodFinal";
        public static readonly string Status = "Status";
    }

    /// <summary>
    /// Labels pass through i18n once, at type initialization, so a later language change does not
    /// update them.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Código".i18n();
        public static readonly string CompanyId = "Empresa".i18n();
        public static readonly string ItemCode = "Nº do Item".i18n();
        public static readonly string ItemName = "Descrição".i18n();
        public static readonly string PeriodInitial = "Período Inicial".i18n();
        public static readonly string PeriodFinal = "Período Final".i18n();
        public static readonly string Status = "Status".i18n();
    }

    #endregion
}
