/*
 * Models a purchase requisition header as a table-backed record that owns lists of lines and
 * attachments, and drives their saving and approval routing through the adapter's lifecycle
 * events. The constructor wires handlers so that a header is validated before it is added. Before
 * an update, lines that changed, await correction or are new get flagged for resend. After an add
 * or update, the children are stamped with the header Id and saved, approval calls run, and the
 * record is reloaded. Selecting a header loads its children by Id, and removing it marks them
 * removed and saves them. Static helpers derive an attended status from stored line statuses, and
 * a search joins lines to match item text, comments or a numeric Id.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Sbo;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Archives;
using ContractOne.DI.Approvals;
using ContractOne.DI.Extentions;

namespace ContractOne.DI.Supply
{
    public class RequestPurchase : TableAdapter
    {
        /// <summary>
        /// Table name is built once through Prefix.DefaultTableName, so every instance maps to the
        /// same table.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RequestPurchase");
        }
        /// <summary>
        /// Column names used both to declare the fields below and to address columns in queries and
        /// comparisons.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string RequesterId = "RequesterId";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateNeed = "DateNeed";
            public static readonly string Urgent = "Urgent";
            public static readonly string Comments = "Comments";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string ContractId = "ContractId";
            public static readonly string SourceId = "SourceId";
            public static readonly string TypeDocumentId = "TypeDocumentId";
        }
        /// <summary>
        /// Display captions, paired with the entries of FieldsName that have the same member name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string CompanyId = "Empresa";
            public static readonly string PrjCode = "Projeto";
            public static readonly string RequesterId = "Solicitante";
            public static readonly string StatusId = "Status";
            public static readonly string DateAdd = "Data de Requisição";
            public static readonly string DateNeed = "Data de Necessidade";
            public static readonly string Urgent = "Urgente";
            public static readonly string Comments = "Observações";
            public static readonly string OcrCode = "Dimensão 1";
            public static readonly string OcrCode2 = "Dimensão 2";
            public static readonly string OcrCode3 = "Dimensão 3";
            public static readonly string OcrCode4 = "Dimensão 4";
            public static readonly string OcrCode5 = "Dimensão 5";
            public static readonly string ContractId = "Contrato";
            public static readonly string SourceId = "Origem";
            public static readonly string TypeDocumentId = "Tipo de Documento";
        }

        /// <summary>
        /// The key field is the only one that passes the extra size and flag arguments; the other
        /// fields rely on the constructor overloads' defaults.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// String fields pass only a length: 20 for project and dimension codes, 1000 for comments.
        /// </summary>
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        /// <summary>
        /// Backs the RequesterId column but is exposed through the RequestId property.
        /// </summary>
        private readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequesterId, FieldsDescription.RequesterId, DbType.Int32);
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_DateNeed = new TableAdapterField(FieldsName.DateNeed, FieldsDescription.DateNeed, DbType.DateTime);
        private readonly TableAdapterField m_Urgent = new TableAdapterField(FieldsName.Urgent, FieldsDescription.Urgent, DbType.Boolean);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 1000);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 20);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 20);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 20);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 20);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 20);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);

        /// <summary>
        /// Starts with empty child lists, so Validate and the save handlers can enumerate them
        /// without null checks. Both dates are set to the server date, which lets the "DateNeed not
        /// before DateAdd" rule pass until a caller changes them.
        /// </summary>
        public RequestPurchase () : base(Definition.TableName, true)
        {
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.RequestPurchase;
            Lines = new List<RequestPurchaseLine>();
            Ataches = new List<RequestPurchaseAtach>();
            DateNeed = DateAdd = DataBaseAdapter.GetServerDate();
            SourceEnum = RequestSourceEnum.Manual;

            // Handlers run inside the base adapter's add, update, remove and select operations, so
            // every save path goes through them.
            OnBeforeAdd += RequestPurchase_OnBeforeAdd;
            OnBeforeUpdate += RequestPurchase_OnBeforeUpdate;
            OnAfterAdd += RequestPurchase_OnAfterAdd;
            OnAfterUpdate += RequestPurchase_OnAfterUpdate;
            OnAfterUpdate += RequestPurchase_OnAfterUpdate;
            OnAfterRemove += RequestPurchase_OnAfterRemove;
            OnAfterSelect += RequestPurchase_OnAfterSelect;
        }

        /// <summary>
        /// Children are saved first, so new lines have the header Id and their own Id before
        /// ReSendToApproval receives them. GetByKey then reloads the header after the approval
        /// calls.
        /// </summary>
        private void RequestPurchase_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            RequestPurchase_OnAfterSave(sender, e);
            UpdateApprovalFlow();
            GetByKey();
        }

        /// <summary>
        /// Only lines whose ResendApproval flag was set during the before-update step are resent,
        /// each with the header Id, the line Id and the connected user's name.
        /// </summary>
        private void UpdateApprovalFlow()
        {
            var approvalService = CreateApprovalService();
            var resendApprovals = Lines.Where(c => c.ResendApproval);
            foreach (var requestLine in resendApprovals)
            {
                approvalService.ReSendToApproval(Id, requestLine.Id,Connection.Instance.ConnectionParameter.UserName);
            }
        }

        /// <summary>
        /// Flags must be set here, before the save, because UpdateApprovalFlow reads them only
        /// after the lines have been written.
        /// </summary>
        private void RequestPurchase_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            SetLinesToResendIfNeeded();
        }

        /// <summary>
        /// A line can be flagged by more than one of these steps; the flag is a plain boolean, so
        /// repeats have no extra effect.
        /// </summary>
        private void SetLinesToResendIfNeeded()
        {
            ResendChangedLines();
            ResendRequestCorrection();
            ResendNewLines();
        }

        private void ResendNewLines()
        {
            Lines.Addes()
                .ForEach(ResendToApproval);
        }

        /// <summary>
        /// ToList materialises the filter before ForEach, since ResendToApproval changes the state
        /// of the lines being enumerated.
        /// </summary>
        private void ResendRequestCorrection()
        {
            Lines.Where(c => c.StatusEnum == RequestStatusEnum.RequestCorrection)
                .ToList().ForEach(ResendToApproval);
        }

        /// <summary>
        /// A removed line keeps its removed state; only other lines are switched to modified, so
        /// the flag is saved with them.
        /// </summary>
        private void ResendToApproval(RequestPurchaseLine obj)
        {
            obj.ResendApproval = true;
            if (obj.StateRecord != eState.Removed) obj.SetModifyState();
        }

        /// <summary>
        /// For each line returned by Updates(), the stored copy is read by Id and the seven listed
        /// columns are compared with object equality, which compares boxed values by value. The
        /// first difference flags the line and stops the inner loop. Example: stored Quantity 5 and
        /// edited Quantity 6 flag the line, while a change only to OcrCode, which is not in the
        /// list, does not. This costs one database read per updated line.
        /// </summary>
        private void ResendChangedLines()
        {
            var compareCols = new List<string>()
            {
                RequestPurchaseLine.FieldsName.ItemCode,
                RequestPurchaseLine.FieldsName.MeasureUnitId,
                RequestPurchaseLine.FieldsName.Quantity,
                RequestPurchaseLine.FieldsName.Urgent,
                RequestPurchaseLine.FieldsName.Mark,
                RequestPurchaseLine.FieldsName.DateNeed,
                RequestPurchaseLine.FieldsName.AddInfo
            };
            foreach (var requestLine in Lines.Updates())
            {
                var originRequestLine = Factory.DBContractOne.GetByKey<RequestPurchaseLine>(requestLine.Id, "Linha da Requisição");
                foreach (var field in compareCols)
                {
                    if (!EqualityComparer<object>.Default.Equals(originRequestLine.Collumns[field].Value, requestLine.Collumns[field].Value))
                    {
                        ResendToApproval(requestLine);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike an update, an add sends every line to approval through SendAllLinesToApproval
        /// rather than only flagged lines.
        /// </summary>
        private void RequestPurchase_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            RequestPurchase_OnAfterSave(sender, e);
           
            Approvals.ApprovalService approvalService = CreateApprovalService();
            approvalService.SendAllLinesToApproval(Id, Connection.Instance.ConnectionParameter.UserName);
            GetByKey();
        }

        /// <summary>
        /// A new approval service is created for each operation through ApprovalServiceFactory; no
        /// instance is cached on the requisition.
        /// </summary>
        private static Approvals.ApprovalService CreateApprovalService()
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForRequest();
            return approvalService;
        }

        /// <summary>
        /// Replaces both lists with rows whose RequestId equals this header's Id. The same key pair
        /// works for attachments because RequestPurchaseAtach also names its column RequestId.
        /// </summary>
        private void RequestPurchase_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            var keyValueForRequestLines = new KeyValuePair<string, object>(RequestPurchaseLine.FieldsName.RequestId, Id);
            Lines = Factory.DBContractOne.GetAll<RequestPurchaseLine>(keyValueForRequestLines);
            Ataches = Factory.DBContractOne.GetAll<RequestPurchaseAtach>(keyValueForRequestLines);
        }
        /// <summary>
        /// Validation is hooked only to add; the before-update handler flags lines for resend and
        /// does not call Validate.
        /// </summary>
        private void RequestPurchase_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        /// <summary>
        /// Throws a plain Exception at the first failed rule, in this order: no lines, CompanyId 0,
        /// empty PrjCode, DateNeed earlier than DateAdd (both first passed through FirstHour), each
        /// line's own date check against DateAdd, then the dimension rules.
        /// </summary>
        public void Validate()
        {
            if (Lines.IsEmpty()) throw new Exception("Toda Requisição devem conter ao menos um item.");
            if (CompanyId == 0) throw new Exception("A empresa é obrigatória um uma Requisição de compra");
            if (String.IsNullOrEmpty(PrjCode)) throw new Exception("O Projeto é obrigatório em uma Requisição de compra");
            if (DateTime.Compare(DateNeed.FirstHour(), DateAdd.FirstHour()) < 0) throw new Exception("A data de necessidade não pode ser menor que a data de Requisição");
            foreach (var line in Lines) line.ValidateDateNeeded(DateAdd);
            CheckIfDimensionNeeded(new DimensionService());
        }
        /// <summary>
        /// Runs only when the setting IsMandatoryDimensionContract is on. The five header codes are
        /// checked first with one shared message. Then each line not in the removed state is
        /// checked, with a message that names its item code and name.
        /// </summary>
        public void CheckIfDimensionNeeded(DimensionService dimensionService)
        {
            CompanySource companySource = Factory.DBContractOne.GetByKey<CompanySource>(CompanyId);
            Setting setting = Setting.GetSetting();
            if (setting.IsMandatoryDimensionContract)
            {
                CheckDimension(dimensionService, 1, OcrCode, "Obrigatório informar centro de custo no cabecalho da Requisição.");
                CheckDimension(dimensionService, 2, OcrCode2, "Obrigatório informar centro de custo no cabecalho da Requisição.");
                CheckDimension(dimensionService, 3, OcrCode3, "Obrigatório informar centro de custo no cabecalho da Requisição.");
                CheckDimension(dimensionService, 4, OcrCode4, "Obrigatório informar centro de custo no cabecalho da Requisição.");
                CheckDimension(dimensionService, 5, OcrCode5, "Obrigatório informar centro de custo no cabecalho da Requisição.");

                foreach (var requestLine in Lines.Where(c => c.StateRecord != eState.Removed))
                {
                    var line = requestLine;
                    var dimensionErrormessage = $"Obrigatório informar centro de custo nos insumos.\nItem " +
                                                $" = {requestLine.ItemCode} - {requestLine.ItemName}";
                    CheckDimension(dimensionService, 1, line.OcrCode, dimensionErrormessage);
                    CheckDimension(dimensionService, 2, line.OcrCode2, dimensionErrormessage);
                    CheckDimension(dimensionService, 3, line.OcrCode3, dimensionErrormessage);
                    CheckDimension(dimensionService, 4, line.OcrCode4, dimensionErrormessage);
                    CheckDimension(dimensionService, 5, line.OcrCode5, dimensionErrormessage);
                }


            }
        }
        /// <summary>
        /// Throws only when the dimension is active and its code is null or empty. Example: with
        /// dimension 3 inactive, an empty OcrCode3 passes.
        /// </summary>
        internal static void CheckDimension(DimensionService pService, int pDimenstionId, string pOcrCode, string messageException)
        {
            if (pService.IsActive(pDimenstionId) && string.IsNullOrEmpty(pOcrCode)) throw new Exception(messageException);
        }
        /// <summary>
        /// Cascades a header removal: every line and attachment is marked removed and then handed
        /// to SaveLines.
        /// </summary>
        private void RequestPurchase_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.StateRecord = eState.Removed);
            SaveLines(Lines);
            Ataches.ForEach(c => c.StateRecord = eState.Removed);
            SaveLines(Ataches);
        }
        /// <summary>
        /// Copies the header Id onto every child before SaveLines, so lines and attachments added
        /// in memory end up linked to this header.
        /// </summary>
        private void RequestPurchase_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.RequestId = Id);
            SaveLines(Lines);
            Ataches.ForEach(c => c.RequestId = Id);
            SaveLines(Ataches);
        }
        /// <summary>
        /// Chains to the default constructor first, so handlers and lists exist before CopyBy fills
        /// in the values from the source.
        /// </summary>
        public RequestPurchase(RequestPurchase pRequestPurchase): this()
        {
            CopyBy(pRequestPurchase);
        }
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int CompanyId { get { return m_CompanyId.GetInt32(); } set { m_CompanyId.Value = value; } }
        public string PrjCode { get { return m_PrjCode.GetString(); } set { m_PrjCode.Value = value; } }
        public int RequestId { get { return m_RequestId.GetInt32(); } set { m_RequestId.Value = value; } }
        public int StatusId { get { return m_StatusId.GetInt32(); } set { m_StatusId.Value = value; } }
        /// <summary>
        /// Casts the stored integer without a range check, so an unknown stored number gives an
        /// undefined enum value instead of an error.
        /// </summary>
        public RequestStatusEnum StatusEnum { get { return (RequestStatusEnum)StatusId; } set { StatusId = value.To<int>(); } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } set { m_DateAdd.Value = value; } }
        public DateTime DateNeed { get { return m_DateNeed.GetDateTime(); } set { m_DateNeed.Value = value; } }
        public bool Urgent { get { return m_Urgent.GetBoolean(); } set { m_Urgent.Value = value; } }
        public string Comments { get { return m_Comments.GetString(); } set { m_Comments.Value = value; } }
        public string OcrCode { get { return m_OcrCode.GetString(); } set { m_OcrCode.Value = value; } }
        public string OcrCode2 { get { return m_OcrCode2.GetString(); } set { m_OcrCode2.Value = value; } }
        public string OcrCode3 { get { return m_OcrCode3.GetString(); } set { m_OcrCode3.Value = value; } }
        public string OcrCode4 {get { return m_OcrCode4.GetString(); } set { m_OcrCode4.Value = value; } }
        public string OcrCode5 { get { return m_OcrCode5.GetString(); } set { m_OcrCode5.Value = value; } }
        public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }
        public int SourceId { get { return m_SourceId.GetInt32(); } set { m_SourceId.Value = value; } }
        public RequestSourceEnum SourceEnum { get { return (RequestSourceEnum)SourceId; } set { SourceId = value.To<int>(); } }
        /// <summary>
        /// Both this property and ObjetcTypeDocumentEnum read and write the same field; the
        /// constructor sets it through the enum.
        /// </summary>
        public int TypeDocumentId { get { return m_TypeDocumentId.GetInt32(); } private set { m_TypeDocumentId.Value = value; } }
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum { get { return (ObjectTypeDocumentEnum)m_TypeDocumentId.GetInt32(); } private set { m_TypeDocumentId.Value = value.To<int>(); } }
        public List<RequestPurchaseLine> Lines { get; set; }
        public List<RequestPurchaseAtach> Ataches { get; set; }
        /// <summary>
        /// Returns true only when the status is in the list. Canceled, Attended, AttendedPartial
        /// and Disapproved are absent, so those statuses return false.
        /// </summary>
        public bool IsEditbale()
        {
            var list = new List<RequestStatusEnum>()
            {
                RequestStatusEnum.Pending,
                RequestStatusEnum.InApproving,
                RequestStatusEnum.RequestCorrection,
                RequestStatusEnum.Approved,
                RequestStatusEnum.None,
                RequestStatusEnum.Pending,
                RequestStatusEnum.Approved
            };
            return list.Contains(StatusEnum);
        }
        /// <summary>
        /// The editable check runs before the transaction opens. Inside it, each line gets a
        /// history record and an approval cancel, then the header is marked Canceled and updated.
        /// If any step throws, trans.Complete is not reached.
        /// </summary>
        public void Cancel()
        {
            CheckIfDocumentMayCancel();
            using (var trans = TransManager.GetTrans("default",true))
            {
                var approvalService = Approvals.ApprovalServiceFactory.CreateApprovalForRequest();
                foreach (var requestLine in Lines)
                {
                    RequestPurchaseHist.Add(HistSourceEnum.RequestPurchase,"Usuário cancelou a requisição.",Id,requestLine.Id);
                    approvalService.Cancel(requestLine.RequestId, requestLine.Id, Connection.Instance.ConnectionParameter.UserName);
                }

                StatusEnum = RequestStatusEnum.Canceled;
                Update();
                trans.Complete();
            }
        }
        /// <summary>
        /// The message includes the Id and the status description.
        /// </summary>
        private void CheckIfDocumentMayCancel()
        {
            if (!IsEditbale())
            {
                throw new Exception("A requisição [{0}] não pode ser cancelado, pois eu status é [{1}]"
                    .Fmt(Id, StatusEnum.Description()));
            }
        }
        public bool IsPendingApproval()
        {
            return false;
        }
        public bool IsActived()
        {
            return false;
        }

        /// <summary>
        /// True when any line awaits correction; an empty Lines list gives false.
        /// </summary>
        public bool IsPendingCorrection()
        {
            return Lines.Any(c => c.StatusEnum == RequestStatusEnum.RequestCorrection);
        }
        /// <summary>
        /// A blank instance is used only to reach the instance helpers. The statuses come straight
        /// from the stored lines, so unsaved changes in memory are not seen. The rules: all
        /// Attended gives Attended; otherwise, if every line is in the partial set, the result is
        /// AttendedPartial; otherwise the header is left as it is. Example: Attended plus Approved
        /// gives AttendedPartial, while Attended plus Pending changes nothing. The header is loaded
        /// and updated only when the computed status differs from the stored one.
        /// </summary>
        internal static void SetAttendedOrPartialAttendByLines(int requestId)
        {
            var request = Factory.DBContractOne.CreateObject<RequestPurchase>();
            var linesData = request.GetLineStatusBy(requestId);
            var statusEnum = RequestStatusEnum.None;
            if (request.WasAllLinesAttended(linesData))
            {
                statusEnum = RequestStatusEnum.Attended;
            }
            else if (request.WasAllLinesPartialAttend(linesData))
            {
                statusEnum = RequestStatusEnum.AttendedPartial;
            }

            if (statusEnum != RequestStatusEnum.None)
            {
                request = Factory.DBContractOne.GetByKey<RequestPurchase>(requestId, "Requisição");
                if (request.StatusEnum != statusEnum)
                {
                    request.StatusEnum = statusEnum;
                    request.Update();
                }
            }
        }
        /// <summary>
        /// DataRowExtensions.Field&lt;int&gt; throws on a null StatusId. An empty table would give
        /// true from All, but GetLineStatusBy throws before that can happen.
        /// </summary>
        public bool WasAllLinesAttended(DataTable linesData)
        {
            Func<int, bool> isFinished = statusId =>
            {
                var enumerator = (RequestStatusEnum)statusId;
                return enumerator == RequestStatusEnum.Attended;
            };
            return linesData.AsEnumerable().All(c => isFinished(c.Field<int>(RequestPurchaseLine.FieldsName.StatusId)));
        }
        /// <summary>
        /// The set includes Approved and Disapproved, so a requisition whose lines are all Approved
        /// counts as AttendedPartial.
        /// </summary>
        public bool WasAllLinesPartialAttend(DataTable data)
        {
            Func<int, bool> isFinished = statusId =>
            {
                var enumerator = (RequestStatusEnum)statusId;
                switch (enumerator)
                {
                    case RequestStatusEnum.Attended:
                    case RequestStatusEnum.AttendedPartial:
                    case RequestStatusEnum.Approved:
                    case RequestStatusEnum.Disapproved:
                        return true;

                    default:
                        return false;
                }
            };
            return data.AsEnumerable().All(c => isFinished(c.Field<int>(RequestPurchaseLine.FieldsName.StatusId)));
        }
        /// <summary>
        /// Selects only the StatusId column of lines whose RequestId equals docBaseId, and throws
        /// when no line is found.
        /// </summary>
        public DataTable GetLineStatusBy(int docBaseId)
        {
            var request = Factory.DBContractOne.CreateObject<RequestPurchaseLine>();
            var query = new TableQuery(request);
            query.Fields.Add(request.Collumns[RequestPurchaseLine.FieldsName.StatusId]);
            query.Where.Add(new QueryParam(request.Collumns[RequestPurchaseLine.FieldsName.RequestId], docBaseId));
            var data = request.GetData(query);
            if (data.Rows.Count == 0) throw new Exception("Não encontrado linhas para o pedido de compra [{0}]".Fmt(docBaseId));
            return data;
        }
 
        /// <summary>
        /// Queries through this instance; Distinct is set because joining lines would repeat a
        /// header once per matching line. With no search value, every header is returned. Otherwise
        /// a header matches when a line's item code or name contains the text, its comments contain
        /// it, or, for numeric text, its Id equals it. Example: "42" finds header 42 and any header
        /// whose lines or comments contain "42". Results are ordered by Id, newest first.
        /// </summary>
        public List<RequestPurchase> GetBySearchValue(string searchValue = null)
        {
            var request = this;
            var query = new TableQuery(request,true);
            query.Distinct = true;
            if (!string.IsNullOrEmpty(searchValue))
            {
                var wheres = new WhereCollection();
                var line = Factory.DBContractOne.CreateObject<RequestPurchaseLine>();
                var lineQuery = new TableQuery(line, false, "T1");
                var joinExpression = new QueryParam(request.Collumns[FieldsName.Id])
                {
                    Value1Column = new QueryParam(line.Collumns[RequestPurchaseLine.FieldsName.RequestId])
                };
                query.Joins.Add(new Join(lineQuery, new WhereCollection(joinExpression)));

                wheres.Add(new QueryParam(line.Collumns[RequestPurchaseLine.FieldsName.ItemCode], eCondition.Contains, searchValue));
                wheres.Add(new QueryParam(line.Collumns[RequestPurchaseLine.FieldsName.ItemName], eCondition.Contains, searchValue));
                wheres.Add(new QueryParam(request.Collumns[FieldsName.Comments], eCondition.Contains, searchValue));
                TryAddQueryForId(request, wheres, searchValue);
                // OR is applied after TryAddQueryForId, so the optional Id condition is also
                // joined by OR rather than narrowing the match.
                wheres.ForEach(c => c.Relationship = eRelationship.OR);
                query.Wheres.Add(wheres);
            }
            query.OrderBy.Add(new OrderBy(new QueryParam(request.Collumns[FieldsName.Id]), eOrder.Descending));
            return request.FillCollection<RequestPurchase>(query);
        }
        private void TryAddQueryForId(RequestPurchase request, WhereCollection wheres, string searchValue)
        {
            if (int.TryParse(searchValue, out int id)) wheres.Add(new QueryParam(request.Collumns[FieldsName.Id], eCondition.Equal, id));
        }
        /// <summary>
        /// Looks up one Archive per attachment by the attachment's Id, one database read each.
        /// </summary>
        public List<Archive> GetArchives()
        {
            return Ataches.Select(attachment => { return Factory.DBContractOne.GetByKey<Archive>(attachment.Id); }).ToList();
        }

    }
}
