/*
 * Models one line of a purchase request as a TableAdapter row, mapping each property onto a
 * TableAdapterField column whose name comes from FieldsName and whose label comes from
 * FieldsDescription. A new instance starts Pending with both dates set to the server date and
 * hooks OnBeforeAdd. Every add therefore first copies Quantity into QuantityApproval for approved
 * lines and then runs Validate, which throws on a blank item code, name or unit, or on a
 * non-positive quantity. Status changes are guarded by ValidateStatus and by
 * SetAttendedOrPartialAttend, which persists the new status with Update and then asks
 * RequestPurchase to recompute the whole request from its lines.
 */
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Data;

namespace ContractOne.DI.Supply
{
    public class RequestPurchaseLine : TableAdapter
    {
        /// <summary>
        /// Holds the table name, built by Prefix.DefaultTableName from the bare name and passed to
        /// the base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RequestPurchaseLine");
        }

        /// <summary>
        /// Column names used both to build each TableAdapterField and as keys for code that refers
        /// to the columns by name; QuantityOnStock has a name here but no matching
        /// TableAdapterField below.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string RequestId = "RequestId";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string DateNeed = "DateNeed";
            public static readonly string Urgent = "Urgent";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string QuantityApproval = "QuantityApproval";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Mark = "Mark";
            public static readonly string AddInfo = "AddInfo";
            public static readonly string Comments = "Comments";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string QuantityOnStock = "QuantityOnStock";
        }

        /// <summary>
        /// Display labels paired one-to-one with FieldsName, passed as the second argument of each
        /// TableAdapterField.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string RequestId = "Requisição";
            public static readonly string StatusId = "Status";
            public static readonly string DateUpdate = "Ultima Atualização";
            public static readonly string DateNeed = "Data de Necessidade";
            public static readonly string Urgent = "Urgente?";
            public static readonly string ItemCode = "Nº do Item";
            public static readonly string ItemName = "Descrição";
            public static readonly string Quantity = "Quantidade";
            public static readonly string QuantityApproval = "Quantidade Aprovada";
            public static readonly string MeasureUnitId = "Unidade de Medida";
            public static readonly string Mark = "Marca";
            public static readonly string AddInfo = "Complemento";
            public static readonly string Comments = "Observações";
            public static readonly string OcrCode = "Dimensão 1";
            public static readonly string OcrCode2 = "Dimensão 2";
            public static readonly string OcrCode3 = "Dimensão 3";
            public static readonly string OcrCode4 = "Dimensão 4";
            public static readonly string OcrCode5 = "Dimensão 5";
            public static readonly string QuantityOnStock = "Qtd. Estoque";
        }

        /// <summary>
        /// The only key column, flagged auto-incrementing, so Id is assigned on insert rather than
        /// by callers.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id,
                                                                        FieldsDescription.Id,
                                                                        DbType.Int32,
                                                                        11,
                                                                        0,
                                                                        isKeyField: true,
                                                                        autoInc: true);

        private readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequestId,
                                                                               FieldsDescription.RequestId,
                                                                               DbType.Int32);

        /// <summary>
        /// Stores the numeric value behind StatusEnum; read and written through that enum wrapper
        /// in all the status logic.
        /// </summary>
        private readonly TableAdapterField m_StatusId      = new TableAdapterField(FieldsName.StatusId,
                                                                              FieldsDescription.StatusId,
                                                                              DbType.Int32);
        private readonly TableAdapterField m_DateUpdate    = new TableAdapterField(FieldsName.DateUpdate,
                                                                              FieldsDescription.DateUpdate,
                                                                              DbType.DateTime);
        private readonly TableAdapterField m_DateNeed      = new TableAdapterField(FieldsName.DateNeed,
                                                                              FieldsDescription.DateNeed,
                                                                              DbType.DateTime);
        private readonly TableAdapterField m_Urgent        = new TableAdapterField(FieldsName.Urgent,
                                                                              FieldsDescription.Urgent,
                                                                              DbType.Boolean);
        /// <summary>
        /// Text columns read back with GetString use the overload that takes a single number
        /// instead of a DbType (40 here, 250 for the name, 20 for unit and dimension codes, 1000
        /// for free text).
        /// </summary>
        private readonly TableAdapterField m_ItemCode      = new TableAdapterField(FieldsName.ItemCode,
                                                                              FieldsDescription.ItemCode,
                                                                              40);
        private readonly TableAdapterField m_ItemName      = new TableAdapterField(FieldsName.ItemName,
                                                                              FieldsDescription.ItemName,
                                                                              250);
        /// <summary>
        /// Quantity must be greater than zero by the time Validate runs; QuantityApproval is
        /// compared against it to choose between full and partial attendance.
        /// </summary>
        private readonly TableAdapterField m_Quantity      = new TableAdapterField(FieldsName.Quantity,
                                                                              FieldsDescription.Quantity,
                                                                              DbType.Decimal);
        private readonly TableAdapterField m_QuantityApproval   = new TableAdapterField(FieldsName.QuantityApproval,
                                                                              FieldsDescription.QuantityApproval,
                                                                              DbType.Decimal);
        private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId,
                                                                                   FieldsDescription.MeasureUnitId,
                                                                                   20);
        private readonly TableAdapterField m_Mark          = new TableAdapterField(FieldsName.Mark,
                                                                              FieldsDescription.Mark,
                                                                              100);

        private readonly TableAdapterField m_AddInfo       = new TableAdapterField(FieldsName.AddInfo, FieldsDescription.AddInfo, 1000);

        private TableAdapterField m_Comments   = new TableAdapterField(FieldsName.Comments,
                                                                              FieldsDescription.Comments,
                                                                              1000);
        private readonly TableAdapterField m_OcrCode       = new TableAdapterField(FieldsName.OcrCode,
                                                                              FieldsDescription.OcrCode,
                                                                              20);
        private readonly TableAdapterField m_OcrCode2      = new TableAdapterField(FieldsName.OcrCode2,
                                                                              FieldsDescription.OcrCode2,
                                                                              20);
        private readonly TableAdapterField m_OcrCode3      = new TableAdapterField(FieldsName.OcrCode3,
                                                                              FieldsDescription.OcrCode3,
                                                                              20);
        private readonly TableAdapterField m_OcrCode4      = new TableAdapterField(FieldsName.OcrCode4,
                                                                              FieldsDescription.OcrCode4,
                                                                              20);
        private readonly TableAdapterField m_OcrCode5      = new TableAdapterField(FieldsName.OcrCode5,
                                                                              FieldsDescription.OcrCode5,
                                                                              20);

        /// <summary>
        /// Defaults are set before the OnBeforeAdd hook, so a line added without further changes is
        /// Pending with today's server date as both update and need date.
        /// </summary>
        public RequestPurchaseLine() : base(Definition.TableName, true)
        {
            this.StatusEnum = RequestStatusEnum.Pending;
            // The chained assignment stores one server-date read in both fields, so the two dates
            // start out identical.
            DateUpdate = DateNeed = DataBaseAdapter.GetServerDate();

            // Subscribing here means every constructor path, including the copy constructor
            // through this(), runs the pre-add logic.
            base.OnBeforeAdd += RequestPurchaseLine_OnBeforeAdd;
        }

        /// <summary>
        /// Runs before each add: an approved line gets its approved quantity equal to the requested
        /// one, and only then is the row validated, so validation sees the final values.
        /// </summary>
        private void RequestPurchaseLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (IsApproved())
                QuantityApproval = Quantity;

            Validate();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so a line with no item code
        /// reports only that, even if its other fields are blank too; later messages include the
        /// item code and name.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrWhiteSpace(ItemCode))
                throw new Exception("Toda linha deve conter o Nº do Item.");

            if (string.IsNullOrWhiteSpace(ItemName))
                throw new Exception("É Obrigatório informar uma descrição para o item [{0}].".Fmt(ItemCode));

            if (string.IsNullOrWhiteSpace(MeasureUnitId))
                throw new Exception("Deve ser especificado uma unidade de medida para o item [{0}-{1}].".Fmt(ItemCode, ItemName));

            // Zero and negative quantities are both rejected, e.g. Quantity 0 for item A1 throws
            // with A1 in the message.
            if (Quantity <= 0)
                throw new Exception("Quantidade não pode ser menor ou igual zero, para o item [{0}-{1}]".Fmt(ItemCode, ItemName));
        }

        /// <summary>
        /// Calls this() first so the default status, dates and OnBeforeAdd hook are set up, then
        /// CopyBy fills in values from the given line.
        /// </summary>
        public RequestPurchaseLine(RequestPurchaseLine pRequestPurchase) : this()
        {
            base.CopyBy<RequestPurchaseLine>(pRequestPurchase);
        }

        /// <summary>
        /// An ordinary auto-property, not backed by a TableAdapterField, so its value lives only on
        /// this instance.
        /// </summary>
        public decimal QuantityOnStock { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int RequestId
        {
            get { return m_RequestId.GetInt32(); }
            set { m_RequestId.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer straight to the enum, so any StatusId without a matching member
        /// still casts without error.
        /// </summary>
        public RequestStatusEnum StatusEnum
        {
            get => (RequestStatusEnum)this.StatusId;
            set => this.StatusId = value.To<int>();
        }

        public DateTime DateUpdate
        {
            get { return m_DateUpdate.GetDateTime(); }
            set { m_DateUpdate.Value = value; }
        }

        public DateTime DateNeed
        {
            get { return m_DateNeed.GetDateTime(); }
            set { m_DateNeed.Value = value; }
        }

        public bool Urgent
        {
            get { return m_Urgent.GetBoolean(); }
            set { m_Urgent.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public decimal QuantityApproval
        {
            get { return m_QuantityApproval.GetDecimal(); }
            set { m_QuantityApproval.Value = value; }
        }

        public string MeasureUnitId
        {
            get { return m_MeasureUnitId.GetString(); }
            set { m_MeasureUnitId.Value = value; }
        }

        public string Mark
        {
            get { return m_Mark.GetString(); }
            set { m_Mark.Value = value; }
        }

        public string AddInfo
        {
            get { return m_AddInfo.GetString(); }
            set { m_AddInfo.Value = value; }
        }
        
        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }

        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }

        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }

        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }

        /// <summary>
        /// Plain in-memory flag with no column behind it; nothing in this class reads it.
        /// </summary>
        public bool ResendApproval { get; set; }

        /// <summary>
        /// Both dates pass through FirstHour before comparing, so the same normalization applies to
        /// each; the line fails only when its need date comes out strictly earlier than the request
        /// date, and equal values pass.
        /// </summary>
        internal void ValidateDateNeeded(DateTime dateAdd)
        {
            if (DateNeed.FirstHour().CompareTo(dateAdd.FirstHour()) < 0)
                throw new Exception("Data de Necessidade do item [{0}] não pode ser inferor a data da Requisição.".Fmt(ItemCode));
        }

        /// <summary>
        /// Only a line in OnQuotation gets past the check; its new status is Attended when the
        /// approved quantity equals the requested one, otherwise AttendedPartial, e.g. Quantity 10
        /// and QuantityApproval 6 give AttendedPartial.
        /// </summary>
        internal void SetAttendedOrPartialAttend()
        {
            CheckIfApprovedOrPartialApproved();

            RequestStatusEnum status = RequestStatusEnum.Attended;
            if (Quantity != QuantityApproval)
                status = RequestStatusEnum.AttendedPartial;

            // The line is saved with Update before the request-level call, which receives only
            // RequestId, so that call runs after this line's new status has been written.
            if (StatusEnum != status)
            {
                StatusEnum = status;
                Update();

                RequestPurchase.SetAttendedOrPartialAttendByLines(RequestId);
            }
        }

        public bool IsApproved() => StatusEnum == RequestStatusEnum.Approved;

        public bool IsDisapproved() => StatusEnum == RequestStatusEnum.Disapproved;

        public bool IsCanceled() => StatusEnum == RequestStatusEnum.Canceled;

        public bool IsOnQuotation() => StatusEnum == RequestStatusEnum.OnQuotation;

        public bool IsAttended() => StatusEnum == RequestStatusEnum.Attended;

        /// <summary>
        /// Despite its name, the only status this accepts is OnQuotation; any other status throws
        /// with item code, name and request id in the message.
        /// </summary>
        private void CheckIfApprovedOrPartialApproved()
        {
            if (StatusEnum != RequestStatusEnum.OnQuotation)
                throw new Exception("A linha da requisição [{0}-{1}] não está em cotação para a requisição [{2}]".Fmt(ItemCode, ItemName, RequestId));
        }

        /// <summary>
        /// A Pending line passes for any new status. Approved, Disapproved or Canceled lines pass
        /// only when the new status is Canceled, e.g. Approved to Canceled is allowed but Approved
        /// to Approved throws. OnQuotation and Attended lines always throw, whatever the new
        /// status.
        /// </summary>
        public void ValidateStatus(RequestStatusEnum newStatus)
        {
            if ((IsApproved() || IsDisapproved() || IsCanceled()) && newStatus != RequestStatusEnum.Canceled)
                throw new Exception("Item da requisição não está pendente de aprovação");

            if (IsOnQuotation() || IsAttended())
                throw new Exception("Item da requisição não está pendente de aprovação");
        }
    }
}
