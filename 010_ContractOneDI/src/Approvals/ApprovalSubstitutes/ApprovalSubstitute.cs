/*
 * Stores one substitution rule: a substitute user who may act for an approving user between a
 * start and an end date, plus the approval places (models) the rule covers. Each column is a
 * TableAdapterField behind a typed property. The constructor hooks the adapter's before and after
 * events, so validation, audit stamps and the saving of the child place rows run around the
 * record's own add, update or remove. Places are edited in memory through
 * AddOrRemoveAppSubstitutePlace, which marks rows with eState values. The after-save handlers
 * write those marks through SaveLines and then clear them. Validate rejects an empty Places list,
 * so a loaded record needs its places filled, for example by FillPlaces, before it can be updated.
 */
using Obberel.DI;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstitute : TableAdapter
    {
        #region Inicialização do Objeto...
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalSubstitute");
        }
        /// <summary>
        /// Column names used by the fields below; queries that filter on a column look it up by
        /// these names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UserApprovalCode = "UserApprovalCode";
            public static readonly string UserApprovalName = "UserApprovalName";
            public static readonly string UserSubstituteCode = "UserSubstituteCode";
            public static readonly string UserSubstituteName = "UserSubstituteName";
            public static readonly string DateStart = "DateStart";
            public static readonly string DateEnd = "DateEnd";
            public static readonly string Active = "Active";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string UserName = "UserName";
            public static readonly string Pattern = "Pattern";
        }
        /// <summary>
        /// Captions are passed through i18n once, when the struct's static fields are initialised,
        /// so they follow the language active at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string UserApprovalCode = "Código Aprovador".i18n();
            public static readonly string UserApprovalName = "Nome Aprovador".i18n();
            public static readonly string UserSubstituteCode = "Código Substituto".i18n();
            public static readonly string UserSubstituteName = "Nome Substituto".i18n();
            public static readonly string DateStart = "Data Inicial".i18n();
            public static readonly string DateEnd = "Data Final".i18n();
            public static readonly string Active = "Ativo".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string UpdateDate = "Data de Atualização".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string Pattern = "Modelo".i18n();
        }

        /// <summary>
        /// The key column. Unlike the other fields it is declared with an explicit Int32 type, a
        /// size and two flags; the string fields pass only a length of 50 or 200.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32
            , 11, 0, true, true);
        private TableAdapterField m_UserApprovalCode = new TableAdapterField(FieldsName.UserApprovalCode, FieldsDescription.UserApprovalCode
            , 50);
        private TableAdapterField m_UserApprovalName = new TableAdapterField(FieldsName.UserApprovalName, FieldsDescription.UserApprovalName
            , 200);
        private TableAdapterField m_UserSubstituteCode = new TableAdapterField(FieldsName.UserSubstituteCode, FieldsDescription.UserSubstituteCode
            , 50);
        private TableAdapterField m_UserSubstituteName = new TableAdapterField(FieldsName.UserSubstituteName, FieldsDescription.UserSubstituteName
            , 200);
        private TableAdapterField m_DateStart = new TableAdapterField(FieldsName.DateStart, FieldsDescription.DateStart
            , DbType.DateTime);
        private TableAdapterField m_DateEnd = new TableAdapterField(FieldsName.DateEnd, FieldsDescription.DateEnd
            , DbType.DateTime);
        private TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, FieldsDescription.Active
            , DbType.Boolean);
        private TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate
            , DbType.DateTime);
        private TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate
            , DbType.DateTime);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName
            , 50);

        /// <summary>
        /// Places starts as an empty list, so the event handlers and Validate can use it on a fresh
        /// object without a null check. Active defaults to true.
        /// </summary>
        public ApprovalSubstitute() : base(Definition.TableName)
        {
            OnBeforeAdd += ApprovalSubstitute_OnBeforeAdd;
            OnBeforeUpdate += ApprovalSubstitute_OnBeforeUpdate;
            OnBeforeRemove += ApprovalSubstitute_OnBeforeRemove;

            OnAfterAdd += ApprovalSubstitute_OnAfterAdd;
            OnAfterUpdate += ApprovalSubstitute_OnAfterUpdate;

            Active = true;
            Places = new List<ApprovalSubstitutePlace>();
        }

        /// <summary>
        /// Chaining to this() first wires the event handlers and creates Places before CopyBy
        /// copies the other record's adapter data.
        /// </summary>
        public ApprovalSubstitute(ApprovalSubstitute approvalSubstitute) : this()
        {
            base.CopyBy(approvalSubstitute);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Validate runs first, so an invalid record throws before anything is stamped or written.
        /// CreateDate comes from the database server's clock, not the local machine, and UserName
        /// from the current connection.
        /// </summary>
        private void ApprovalSubstitute_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            CreateDate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Same as the add handler, but it stamps UpdateDate and leaves CreateDate as it was.
        /// </summary>
        private void ApprovalSubstitute_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
            UpdateDate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Every child place is marked for deletion and saved before the parent row is removed, so
        /// the children go first.
        /// </summary>
        private void ApprovalSubstitute_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            Places.ForEach(c => c.StateRecord = eState.delete);
            SaveLines(Places);
        }

        /// <summary>
        /// By this point the parent has been added and its Id is read to link each place. Resetting
        /// every state to none afterwards stops a later update from saving these places as new rows
        /// again.
        /// </summary>
        private void ApprovalSubstitute_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Places.ForEach(c => c.ApprovalSubstituteId = Id);
            SaveLines(Places);
            Places.ForEach(c => c.StateRecord = eState.none);
        }

        /// <summary>
        /// Only rows in the add state receive the parent Id, since saved rows already carry it. The
        /// rows being deleted are captured before SaveLines and dropped from the list afterwards,
        /// so Places then holds only rows that still exist.
        /// </summary>
        private void ApprovalSubstitute_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Places.Where(c => eState.add.Equals(c.StateRecord)).ToList().ForEach(c => c.ApprovalSubstituteId = Id);
            var deleted = Places.FindAll(c => eState.delete.Equals(c.StateRecord));
            SaveLines(Places);
            Places.RemoveAll(deleted.Contains);
            Places.ForEach(c => c.StateRecord = eState.none);
        }
        #endregion

        public List<ApprovalSubstitutePlace> Places { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string UserApprovalCode
        {
            get { return m_UserApprovalCode.GetString(); }
            set { m_UserApprovalCode.Value = value; }
        }

        public string UserApprovalName
        {
            get { return m_UserApprovalName.GetString(); }
            set { m_UserApprovalName.Value = value; }
        }

        public string UserSubstituteCode
        {
            get { return m_UserSubstituteCode.GetString(); }
            set { m_UserSubstituteCode.Value = value; }
        }

        public string UserSubstituteName
        {
            get { return m_UserSubstituteName.GetString(); }
            set { m_UserSubstituteName.Value = value; }
        }

        public DateTime DateStart
        {
            get { return m_DateStart.GetDateTime(); }
            set { m_DateStart.Value = value; }
        }

        public DateTime DateEnd
        {
            get { return m_DateEnd.GetDateTime(); }
            set { m_DateEnd.Value = value; }
        }

        public bool Active
        {
            get { return m_Active.GetBoolean(); }
            set { m_Active.Value = value; }
        }

        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return m_UpdateDate.GetDateTime(); }
            set { m_UpdateDate.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        /// <summary>
        /// Checks run in order and the first one that fails throws an Exception with a localised
        /// message. For example, approver "A" and substitute "A" pass the two presence checks and
        /// fail the third. DateTime.MinValue counts as a missing date. A start equal to the end is
        /// allowed; only a start later than the end is rejected.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(UserApprovalCode))
                throw new Exception("Usuário aprovador não informado".i18n());

            if (string.IsNullOrEmpty(UserSubstituteCode))
                throw new Exception("Usuário substituto não informado".i18n());

            if (UserApprovalCode.Equals(UserSubstituteCode))
                throw new Exception("Usuário substituto não pode ser usuário aprovador".i18n());

            if (DateTime.MinValue.Equals(DateStart))
                throw new Exception("Data inicial não informada".i18n());

            if (DateTime.MinValue.Equals(DateEnd))
                throw new Exception("Data final não informada".i18n());

            if (DateStart > DateEnd)
                throw new Exception("Data inicial não pode ser superior a data final".i18n());

            if (decimal.Zero.Equals(Places.Count))
                throw new Exception("Nenhum modelo (local) de aprovação informado".i18n());
        }

        /// <summary>
        /// Replaces Places with every stored place whose ApprovalSubstituteId equals this Id, which
        /// discards any pending in-memory marks.
        /// </summary>
        public void FillPlaces()
        {
            Places = Factory.DBContractOne.GetAll<ApprovalSubstitutePlace>(new KeyValuePair<string, object>(ApprovalSubstitutePlace.FieldsName.ApprovalSubstituteId, Id));
        }

        /// <summary>
        /// Brings Places in line with the selected approval places by matching PlaceEnum against
        /// ApprovalPlace.ID. For example, take Places {1: none, 2: delete} and a selection {2, 3}.
        /// Place 3 is added, place 1 is removed, and place 2 has its deletion undone. The undo
        /// query is lazy and is enumerated before any add or remove changes Places. SetModifyState
        /// is called only when something was added or removed.
        /// </summary>
        public void AddOrRemoveAppSubstitutePlace(List<ApprovalPlace> appPlaces)
        {
            var appSubPlacesToAdd = appPlaces.Where(c => !Places.Any(x => x.PlaceEnum.Equals(c.ID))).ToList();
            var appSubPlacesToRemove = Places.Where(c => !appPlaces.Any(x => x.ID.Equals(c.PlaceEnum))).ToList();
            var appSubPlacesToUndoRemove = Places.Where(c => appPlaces.Any(p => p.ID.Equals(c.PlaceEnum)) && eState.delete.Equals(c.StateRecord));

            foreach (var appSubstPlace in appSubPlacesToUndoRemove)
                appSubstPlace.StateRecord = eState.none;

            CreateAppSubstitutePlaces(appSubPlacesToAdd);
            RemoveAppSubstitutePlaces(appSubPlacesToRemove);

            if (appSubPlacesToAdd.Any() || appSubPlacesToRemove.Any())
                SetModifyState();
        }

        /// <summary>
        /// New places get only their PlaceEnum here. Their ApprovalSubstituteId is set by the
        /// after-add or after-update handler once the parent is saved.
        /// </summary>
        private void CreateAppSubstitutePlaces(List<ApprovalPlace> appPlaces)
        {
            foreach (var approvalPlace in appPlaces)
            {
                var approvalSubstitutePlace = Factory.DBContractOne.CreateObject<ApprovalSubstitutePlace>();
                approvalSubstitutePlace.PlaceEnum = approvalPlace.ID;
                Places.Add(approvalSubstitutePlace);
            }
        }

        /// <summary>
        /// A row still in the add state has never been stored, so it is simply dropped from the
        /// list. A stored row is marked delete instead, so the next SaveLines removes it from the
        /// database.
        /// </summary>
        private void RemoveAppSubstitutePlaces(List<ApprovalSubstitutePlace> appSubstPlaces)
        {
            foreach (var appSubstPlace in appSubstPlaces)
            {
                if (eState.add.Equals(appSubstPlace.StateRecord))
                    Places.Remove(appSubstPlace);
                else
                    appSubstPlace.StateRecord = eState.delete;
            }
        }
    }
}
