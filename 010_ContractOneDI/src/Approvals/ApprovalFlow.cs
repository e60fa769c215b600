using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using Obberel.Framework;

namespace ContractOne.DI.Approvals
{
  /// <inheritdoc />
  /// <summary>
  ///   ApprovalFlow
  /// </summary>
  public class ApprovalFlow : TableAdapter {
    /// <summary>
    /// The two trailing boolean arguments mark Id as the key column. CopyBy and GetByKey both rely
    /// on Id identifying the row, so keep it as the first declared field.
    /// </summary>
    TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
    TableAdapterField m_PlaceId = new TableAdapterField(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
    TableAdapterField m_PatternId = new TableAdapterField(FieldsName.PatternId, FieldsDescription.PatternId, DbType.Int32);
    TableAdapterField m_AnyValue = new TableAdapterField(FieldsName.AnyValue, FieldsDescription.AnyValue, DbType.Boolean);
    TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal);
    TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue, FieldsDescription.EndValue, DbType.Decimal);
    TableAdapterField m_RangeTypeId = new TableAdapterField(FieldsName.RangeTypeId, FieldsDescription.RangeTypeId, DbType.Int32);
    TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, DbType.Int32);
    TableAdapterField m_SeqName = new TableAdapterField(FieldsName.SeqName, FieldsDescription.SeqName, 200);
    TableAdapterField m_DocId = new TableAdapterField(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
    TableAdapterField m_DocLineId = new TableAdapterField(FieldsName.DocLineId, FieldsDescription.DocLineId, DbType.Int32);
    TableAdapterField m_DocQuantity = new TableAdapterField(FieldsName.DocQuantity, FieldsDescription.DocQuantity, DbType.Decimal);
    TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
    TableAdapterField m_MachineName = new TableAdapterField(FieldsName.MachineName, FieldsDescription.MachineName, 200);
    TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
    TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
    TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 400);
    TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
    TableAdapterField m_SequenceId = new TableAdapterField(FieldsName.SequenceId, FieldsDescription.SequenceId, DbType.Int32);
    TableAdapterField m_UserApproval = new TableAdapterField(FieldsName.UserApproval, FieldsDescription.UserApproval, 200);
    private readonly TableAdapterField m_EffectiveDate = new TableAdapterField(FieldsName.EffectiveDate, FieldsDescription.EffectiveDate, DbType.DateTime);
    private readonly TableAdapterField m_RangeId = new TableAdapterField(FieldsName.RangeId, FieldsDescription.RangeId, DbType.Int32);


    /// <summary>
    /// Table metadata
    /// </summary>
    public struct Definition {
      /// <summary>
      /// ApprovalFlow table name
      /// </summary>
      public static readonly string TableName = Prefix.DefaultTableName("ApprovalFlow");
    }

    /// <summary>
    /// Name of table fields.
    /// </summary> 
    public struct FieldsName
    {
      /// <summary>
      /// Id
      /// </summary>
      public static readonly string Id = "Id";

      /// <summary>
      /// CompanyId
      /// </summary>
      public static readonly string CompanyId = "CompanyId";

      /// <summary>
      /// PlaceId
      /// </summary>
      public static readonly string PlaceId = "PlaceId";
      
      /// <summary>
      /// PatternId
      /// </summary>
      public static readonly string PatternId = "PatternId";

      /// <summary>
      /// AnyValue
      /// </summary>
      public static readonly string AnyValue = "AnyValue";

      /// <summary>
      /// InitialValue
      /// </summary>
      public static readonly string InitialValue = "InitialValue";

      /// <summary>
      /// EndValue
      /// </summary>
      public static readonly string EndValue = "EndValue";

      /// <summary>
      /// RangeTypeId
      /// </summary>
      public static readonly string RangeTypeId = "RangeTypeId";

      /// <summary>
      /// SeqId
      /// </summary>
      public static readonly string SeqId = "SeqId";

      /// <summary>
      /// SeqName
      /// </summary>
      public static readonly string SeqName = "SeqName";

      /// <summary>
      /// DocId
      /// </summary>
      public static readonly string DocId = "DocId";

      /// <summary>
      /// DocLineId
      /// </summary>
      public static readonly string DocLineId = "DocLineId";

      /// <summary>
      /// DocQuantity
      /// </summary>
      public static readonly string DocQuantity = "DocQuantity";

      /// <summary>
      /// UserName
      /// </summary>
      public static readonly string UserName = "UserName";

      /// <summary>
      /// MachineName
      /// </summary>
      public static readonly string MachineName = "MachineName";

      /// <summary>
      /// DateAdd
      /// </summary>
      public static readonly string DateAdd = "DateAdd";

      /// <summary>
      /// DateUpdate
      /// </summary>
      public static readonly string DateUpdate = "DateUpdate";
      
      /// <summary>
      /// Reason
      /// </summary>
      public static readonly string Reason = "Reason";

      /// <summary>
      /// StatusId
      /// </summary>
      public static readonly string StatusId = "StatusId";

      /// <summary>
      /// SequenceId
      /// </summary>
      public static readonly string SequenceId = "SequenceId";

      /// <summary>
      /// UserApproval
      /// </summary>
      public static readonly string UserApproval = "UserApproval";
      
      /// <summary>
      /// EffectiveDate
      /// </summary>
      public static readonly string EffectiveDate = "EffectiveDate";

      /// <summary>
      /// RangeId
      /// </summary>
      public static readonly string RangeId = "RangeId";
    }

    /// <summary>
    /// Field description.
    /// </summary> 
    public struct FieldsDescription
    {
      /// <summary>
      /// Id
      /// </summary>
      public static readonly string Id = "Nº".i18n();

      /// <summary>
      /// CompanyId
      /// </summary>
      public static readonly string CompanyId = "Empresa".i18n();

      /// <summary>
      /// PlaceId 
      /// </summary>
      public static readonly string PlaceId = "Local de Aprovação".i18n();
      
      /// <summary>
      /// PatternId
      /// </summary>
      public static readonly string PatternId = "Modelo de Aprovação".i18n();

      /// <summary>
      /// AnyValue
      /// </summary>
      public static readonly string AnyValue = "Qualquer Valor?".i18n();

      /// <summary>
      /// InitialValue
      /// </summary>
      public static readonly string InitialValue = "A Partir do Valor".i18n();

      /// <summary>
      /// EndValue
      /// </summary>
      public static readonly string EndValue = "Até o Valor".i18n();

      /// <summary>
      /// RangeTypeId
      /// </summary>
      public static readonly string RangeTypeId = "O que fazer?".i18n();

      /// <summary>
      /// SeqId
      /// </summary>
      public static readonly string SeqId = "Nº da Sequência".i18n();

      /// <summary>
      /// SeqName
      /// </summary>
      public static readonly string SeqName = "Descrição da Sequência".i18n();

      /// <summary>
      /// DocId
      /// </summary>
      public static readonly string DocId = "Documento de Origem".i18n();

      /// <summary>
      /// DocLineId
      /// </summary>
      public static readonly string DocLineId = "Linha do Documento de Origem".i18n();

      /// <summary>
      /// DocQuantity
      /// </summary>
      public static readonly string DocQuantity = "Quantidade Aprovada".i18n();

      /// <summary>
      /// UserName
      /// </summary>
      public static readonly string UserName = "Usuário".i18n();

      /// <summary>
      /// MachineName
      /// </summary>
      public static readonly string MachineName = "Máquina".i18n();

      /// <summary>
      /// DateAdd
      /// </summary>
      public static readonly string DateAdd = "Data de Adição".i18n();

      /// <summary>
      /// DateUpdate
      /// </summary>
      public static readonly string DateUpdate = "Data de Atualização".i18n();

      /// <summary>
      /// Reason
      /// </summary>
      public static readonly string Reason = "Histórico".i18n();
      
      /// <summary>
      /// StatusId
      /// </summary>
      public static readonly string StatusId = "Status".i18n();

      /// <summary>
      /// SequenceId
      /// </summary>
      public static readonly string SequenceId = "SequenceId";

      /// <summary>
      /// UserApproval
      /// </summary>
      public static readonly string UserApproval = "Usuário Aprovador".i18n();
      
      /// <summary>
      /// EffectiveDate
      /// </summary>
      public static readonly string EffectiveDate = "Vigência".i18n();

      /// <summary>
      /// RangeId
      /// </summary>
      public static readonly string RangeId = "Cód. Intervalo";
    }

    /// <summary>
    /// Initialize ClassApprovalFlow
    /// </summary> 
    public ApprovalFlow()
      : base(Definition.TableName, true)
    {
      // Creation stamps come from the database server clock rather than the local machine, so rows
      // written from different workstations sort consistently by DateAdd.
      DateAdd = DataBaseAdapter.GetServerDate();
      // MachineName and UserName are filled at construction, so a copy made through the copy
      // constructor is overwritten by CopyBy with the source row's values.
      MachineName = Environment.MachineName;
      UserName = Connection.Instance.ConnectionParameter.UserName;
      // Subscribing in the parameterless constructor means every instance, including copies and
      // rows loaded by FillCollection, refreshes DateUpdate before it is updated.
      OnBeforeUpdate += ApprovalFlow_OnBeforeUpdate;
    }

    /// <summary>
    /// DateUpdate changes only when the status differs from what is stored. Editing the reason,
    /// quantity or other fields alone leaves the previous update date in place.
    /// </summary>
    private void ApprovalFlow_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
      // This reloads the stored row by Id to compare against, which costs one extra read per
      // update. The comparison must run before the new values are written.
      var _local = Factory.DBContractOne.GetByKey<ApprovalFlow>(Id);
      // When no stored row matches this Id, there is nothing to compare against, so DateUpdate is
      // left untouched.
      if (_local == null)
        return;

      if (StatusEnum != _local.StatusEnum)
        DateUpdate = DataBaseAdapter.GetServerDate();
    }

    /// <summary>
    /// Copy Construtor
    /// </summary>     
    public ApprovalFlow(ApprovalFlow pApprovalFlow)
      : this()
    {
      // The base constructor runs first and sets the creation stamps, then CopyBy replaces them
      // with the source row's values.
      CopyBy(pApprovalFlow);
    }
    

    /// <summary>
    /// Id
    /// </summary> 
    public int Id {
      get { return m_Id.GetInt32(); }
      set { m_Id.Value = value; }
    }

    /// <summary>
    /// CompanyId
    /// </summary> 
    public int CompanyId {
      get { return m_CompanyId.GetInt32(); }
      set { m_CompanyId.Value = value; }
    }

    /// <summary>
    /// PlaceId
    /// </summary>
    public int PlaceId {
      get { return m_PlaceId.GetInt32(); }
      set { m_PlaceId.Value = value; }
    }

    /// <summary>
    /// PlaceEnum
    /// </summary> 
    public ApprovalPlaceEnum PlaceEnum {
      // This is a plain cast, so a stored PlaceId with no matching member still converts, to an
      // unnamed enum value rather than failing.
      get { return (ApprovalPlaceEnum)PlaceId; }
      set { PlaceId = value.To<int>(); }
    }

    /// <summary>
    /// PatternId
    /// </summary>
    public int PatternId {
      get { return m_PatternId.GetInt32(); }
      set { m_PatternId.Value = value; }
    }

    /// <summary>
    /// AnyValue
    /// </summary> 
    public bool AnyValue {
      get { return m_AnyValue.GetBoolean(); }
      set { m_AnyValue.Value = value; }
    }

    /// <summary>
    /// InitialValue
    /// </summary> 
    public decimal InitialValue {
      get { return m_InitialValue.GetDecimal(); }
      set { m_InitialValue.Value = value; }
    }

    /// <summary>
    /// EndValue
    /// </summary> 
    public decimal EndValue {
      get { return m_EndValue.GetDecimal(); }
      set { m_EndValue.Value = value; }
    }

    /// <summary>
    /// RangeTypeId
    /// </summary>
    public int RangeTypeId {
      get { return m_RangeTypeId.GetInt32(); }
      set { m_RangeTypeId.Value = value; }
    }

    /// <summary>
    /// RangeTypeEnum
    /// </summary> 
    public ApprovalRangeTypeEnum RangeTypeEnum {
      // This is a plain cast. An unknown RangeTypeId converts to an unnamed enum value without
      // error.
      get { return (ApprovalRangeTypeEnum)RangeTypeId; }
      set { RangeTypeId = value.To<int>(); }
    }

    /// <summary>
    /// SeqId
    /// </summary>
    public int SeqId {
      get { return m_SeqId.GetInt32(); }
      set { m_SeqId.Value = value; }
    }

    /// <summary>
    /// SeqName
    /// </summary> 
    public string SeqName {
      get { return m_SeqName.GetString(); }
      set { m_SeqName.Value = value; }
    }

    /// <summary>
    /// DocId
    /// </summary>
    public int DocId {
      get { return m_DocId.GetInt32(); }
      set { m_DocId.Value = value; }
    }

    /// <summary>
    /// DocLineId
    /// </summary>
    public int DocLineId {
      get { return m_DocLineId.GetInt32(); }
      set { m_DocLineId.Value = value; }
    }

    /// <summary>
    /// DocQuantity
    /// </summary> 
    public decimal DocQuantity {
      get { return m_DocQuantity.GetDecimal(); }
      set { m_DocQuantity.Value = value; }
    }

    /// <summary>
    /// UserName
    /// </summary> 
    public string UserName {
      get { return m_UserName.GetString(); }
      set { m_UserName.Value = value; }
    }

    /// <summary>
    /// MachineName
    /// </summary> 
    public string MachineName {
      get { return m_MachineName.GetString(); }
      set { m_MachineName.Value = value; }
    }

    /// <summary>
    /// DateAdd
    /// </summary> 
    public DateTime DateAdd {
      get { return m_DateAdd.GetDateTime(); }
      set { m_DateAdd.Value = value; }
    }

    /// <summary>
    /// DateUpdate
    /// </summary> 
    public DateTime DateUpdate {
      get { return m_DateUpdate.GetDateTime(); }
      set { m_DateUpdate.Value = value; }
    }

    /// <summary>
    /// Reason
    /// </summary> 
    public string Reason {
      get { return m_Reason.GetString(); }
      set { m_Reason.Value = value; }
    }

    /// <summary>
    /// StatusId
    /// </summary>
    public int StatusId {
      get { return m_StatusId.GetInt32(); }
      set { m_StatusId.Value = value; }
    }

    /// <summary>
    /// StatusEnum
    /// </summary> 
    public ApprovalFlowStatusEnum StatusEnum
    {
      // StatusId is stored as an int. An unmatched value becomes an unnamed enum value, so
      // IsApproved, IsPending and IsPengingSeq all return false for it.
      get { return (ApprovalFlowStatusEnum)StatusId; }
      set { StatusId = value.To<int>(); }
    }

    /// <summary>
    /// SequenceId
    /// </summary>
    public int SequenceId {
      get { return m_SequenceId.GetInt32(); }
      set { m_SequenceId.Value = value; }
    }

    /// <summary>
    /// UserApproval
    /// </summary> 
    public string UserApproval {
      get { return m_UserApproval.GetString(); }
      set { m_UserApproval.Value = value; }
    }

    /// <summary>
    /// EffectiveDate
    /// </summary>     
    public DateTime EffectiveDate {
      get { return m_EffectiveDate.GetDateTime(); }
      set { m_EffectiveDate.Value = value; }
    }

    /// <summary>
    /// RangeId
    /// </summary>     
    public int RangeId
    {
      get { return m_RangeId.GetInt32(); }
      set { m_RangeId.Value = value; }
    }

    /// <summary>
    /// Get ApprovalFlow by DocId and LineId
    /// </summary> 
    /// <param name="docId">DocId</param>
    /// <param name="lineId">LineId</param>
    /// <param name="placeId">PlaceId</param>
    /// <returns></returns>
    public List<ApprovalFlow> GetBy(int docId, int lineId, ApprovalPlaceEnum placeId)
    {
      // Filters by document and place. A lineId of zero or less drops the line filter, so every
      // line of the document is returned, for example lineId 0 on document 10 returns all of its
      // approvals at that place.
      TableQuery tblQry = new TableQuery(this);
      tblQry.Where.Add(new QueryParam(m_DocId, docId));
      tblQry.Where.Add(new QueryParam(m_PlaceId, (int)placeId));
      if (lineId > 0)
        tblQry.Where.Add(new QueryParam(m_DocLineId, lineId));

      return FillCollection<ApprovalFlow>(tblQry);
    }

    /// <summary>
    /// Get ApprovalFlow by DocId and LineId
    /// </summary> 
    /// <param name="docId">DocId</param>
    /// <param name="lineId">LineId</param>
    /// <param name="placeId">PlaceId</param>
    /// <returns></returns>    
    public Task<List<ApprovalFlow>> GetApprovalsFlowAsync(int docId, int lineId, ApprovalPlaceEnum placeId)
    {
      // This uses the same filter rules as GetBy. A lineId of zero or less returns every line of
      // the document.
      TableQuery tbQry = new TableQuery(this);
      tbQry.Where.Add(new QueryParam(m_DocId, docId));
      tbQry.Where.Add(new QueryParam(m_PlaceId, (int)placeId));
      if (lineId > 0)
        tbQry.Where.Add(new QueryParam(m_DocLineId, lineId));

      // The query runs on a thread-pool task, so callers must not touch this instance while the
      // task is pending, because FillCollection runs against it.
      return Task.Factory.StartNew(() => FillCollection<ApprovalFlow>(tbQry));
    }

    /// <summary>
    /// Get ApprovalFlow by DocId and LineId
    /// </summary> 
    /// <param name="docId">DocId</param>
    /// <param name="lineId">LineId</param>
    /// <param name="placeId">PlaceId</param>
    /// <returns></returns>
    public DataTable GetDataTableBy(int docId, int lineId, ApprovalPlaceEnum placeId)
    {
      // This uses the same filter rules as GetBy, but returns raw rows as a DataTable instead of
      // mapped ApprovalFlow objects.
      TableQuery tblQry = new TableQuery(this);
      tblQry.Where.Add(new QueryParam(m_DocId, docId));
      tblQry.Where.Add(new QueryParam(m_PlaceId, (int)placeId));
      if (lineId > 0)
        tblQry.Where.Add(new QueryParam(m_DocLineId, lineId));

      var sql = SqlDialectFactory.Generator.GetSelectStatment(tblQry).Item1;
      return GetData(tblQry);
    }

    /// <summary>
    /// Check if it is approved.
    /// </summary>
    /// <returns></returns>
    public bool IsApproved()
    {
      // Only the Approve status counts as approved. Pending, rejected, cancelled and
      // correction-request rows all return false.
      return (StatusEnum == ApprovalFlowStatusEnum.Approve);
    }

    /// <summary>
    /// Busca todas a sequência de aprovação.
    /// </summary>
    /// <param name="purchaseOrderLinesId"></param>
    /// <returns></returns>
    public List<ApprovalFlow> GetApprovalBySeqId(List<int> purchaseOrderLinesId)
    {
      // The document and sequence come from this instance's DocId and SeqId, so set both before
      // calling. The list argument only restricts which lines are considered.
      TableQuery tbQry = new TableQuery(this);
      tbQry.Where.Add(new QueryParam(Collumns[FieldsName.DocId], DocId));
      // The line list feeds an IN condition, so the result holds only rows whose DocLineId appears
      // in purchaseOrderLinesId.
      tbQry.Where.Add(new QueryParam(Collumns[FieldsName.DocLineId], eCondition.ceIn, purchaseOrderLinesId));
      tbQry.Where.Add(new QueryParam(Collumns[FieldsName.SeqId], SeqId)); // Utilizar o Seq
      // Rows in PengingSeq are left out because only Pending counts here. Approvals still waiting
      // on a lower sequence are therefore not returned.
      tbQry.Where.Add(new QueryParam(Collumns[FieldsName.StatusId], ApprovalFlowStatusEnum.Pending)); // Considerar somente as pendentes
      return FillCollection<ApprovalFlow>(tbQry);
    }

    /// <summary>
    /// Busca a aprovação pelo id da aprovação
    /// </summary>
    /// <param name="flowId"></param>
    /// <returns></returns>
    public static ApprovalFlow GetByFlowId(int flowId)
    {
      // This is a direct key lookup on Id. A caller that gets null back must treat the approval as
      // not existing.
      return Factory.DBContractOne.GetByKey<ApprovalFlow>(flowId);
    }

    /// <summary>
    /// Verifica se o status da aprovação é pendente.
    /// </summary>
    /// <returns></returns>
    public bool IsPending() => ApprovalFlowStatusEnum.Pending.Equals(StatusEnum);

    /// <summary>
    /// Verifica se o status da aprovação é pendente de sequência inferior.
    /// </summary>
    /// <returns></returns>
    public bool IsPengingSeq() => ApprovalFlowStatusEnum.PengingSeq.Equals(StatusEnum);

    /// <summary>
    /// Verifica se o status da aprovação é pendente ou pendente de sequência inferior.
    /// </summary>
    /// <returns></returns>
    public bool IsPendingOrPendingSeq() => IsPending() || IsPengingSeq();
  }
}
