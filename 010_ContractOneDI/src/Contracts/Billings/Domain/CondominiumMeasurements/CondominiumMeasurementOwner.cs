/*
 * Maps one owner's share of a measured product onto a database row through the TableAdapter base,
 * with one TableAdapterField per column behind typed properties. The add and update hooks both
 * call Validate. Validate requires the product link, a partner code, a non-zero participation
 * percentage and a status other than None, and it requires OwnerId only for non-centralized rows
 * being inserted. The constructor assigns no status, so if Status is still None when a hook fires,
 * Validate throws. The in-memory IsCentralized flag changes Validate's behaviour without being
 * stored.
 */
using ContractOne.Common;
using Obberel.DI;
using System;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementOwner : TableAdapter
    {
        #region Definition Field
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CondominiumMeasurementProductId = new TableAdapterField(FieldsName.CondominiumMeasurementProductId, FieldsDescription.CondominiumMeasurementProductId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        /// <summary>
        /// The percentage and the total use the same decimal definition, but Validate rejects only
        /// a zero percentage; a zero DocTotal passes.
        /// </summary>
        private readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementOrderId = new TableAdapterField(FieldsName.CondominiumMeasurementOrderId, FieldsDescription.CondominiumMeasurementOrderId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceId = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceId, FieldsDescription.CondominiumMeasurementInvoiceId, System.Data.DbType.Int32);
        #endregion

        /// <summary>
        /// Only the hooks are attached here; unlike the order class, no default status is set.
        /// </summary>
        public CondominiumMeasurementOwner()
            : base(Definition.TableName)
        {
            this.OnBeforeAdd += RentMeasurementBeneficiary_OnBeforeAdd;
            this.OnBeforeUpdate += RentMeasurementBeneficiary_OnBeforeUpdate;
        }

        /// <summary>
        /// The default constructor runs first to attach the hooks, and then CopyBy fills the record
        /// from the source.
        /// </summary>
        public CondominiumMeasurementOwner(CondominiumMeasurementOwner condominiumMeasurementOwner) : this()
        {
            this.CopyBy(condominiumMeasurementOwner);
        }

        /// <summary>
        /// Insert and update share Validate. Its OwnerId rule reads StateRecord to tell an insert
        /// from an update.
        /// </summary>
        private void RentMeasurementBeneficiary_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        private void RentMeasurementBeneficiary_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Other Fields
        /// <summary>
        /// IsCentralized is a plain property, not a column, and it defaults to false. OwnerId is
        /// therefore enforced on insert unless the caller sets this flag to true before saving.
        /// </summary>
        public bool IsCentralized { get; set; }
        /// <summary>
        /// UndertakingId, ProductId and the linked line are also held in memory only, and this
        /// class never reads them.
        /// </summary>
        public int UndertakingId { get; set; }
        public int ProductId { get; set; }
        public CondominiumMeasurementLine CondominiumMeasurementLine { get; set; }
        #endregion

        #region Database Field

        /// <summary>
        /// Each property reads and writes its TableAdapterField through typed Get methods, so the
        /// field objects hold all column state.
        /// </summary>
        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public int CondominiumMeasurementProductId
        {
            get { return this.m_CondominiumMeasurementProductId.GetInt32(); }
            set { this.m_CondominiumMeasurementProductId.Value = value; }
        }

        public int OwnerId
        {
            get { return this.m_OwnerId.GetInt32(); }
            set { this.m_OwnerId.Value = value; }
        }

        public string CardCode
        {
            get { return this.m_CardCode.GetString(); }
            set { this.m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return this.m_CardName.GetString(); }
            set { this.m_CardName.Value = value; }
        }

        public decimal PercentageParticipation
        {
            get { return this.m_PercentageParticipation.GetDecimal(); }
            set { this.m_PercentageParticipation.Value = value; }
        }

        public decimal DocTotal
        {
            get { return this.m_DocTotal.GetDecimal(); }
            set { this.m_DocTotal.Value = value; }
        }

        public int Status
        {
            get { return this.m_Status.GetInt32(); }
            set { this.m_Status.Value = value; }
        }
        /// <summary>
        /// Enum view over Status with unchecked casts; the owner and history classes share this
        /// enum.
        /// </summary>
        public CondominiumMeasurementOwnerStatusEnum StatusEnum
        {
            get => (CondominiumMeasurementOwnerStatusEnum)this.Status;
            set => this.Status = (int)value;
        }

        /// <summary>
        /// The order and invoice links are not validated, so a row can be saved before either one
        /// is known.
        /// </summary>
        public int CondominiumMeasurementOrderId
        {
            get { return this.m_CondominiumMeasurementOrderId.GetInt32(); }
            set { this.m_CondominiumMeasurementOrderId.Value = value; }
        }

        public int CondominiumMeasurementInvoiceId
        {
            get { return this.m_CondominiumMeasurementInvoiceId.GetInt32(); }
            set { this.m_CondominiumMeasurementInvoiceId.Value = value; }
        }

        #endregion

        /// <summary>
        /// The checks run top to bottom and the first failure throws. Example: with IsCentralized
        /// false and OwnerId 0, an insert (StateRecord Insert) throws at the owner check. An update
        /// of the same row passes that check and moves on to CardCode. With IsCentralized true, the
        /// owner check is skipped in both cases, but CardCode is still required.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(this.CondominiumMeasurementProductId)) { throw new Exception("Código da distribuição do produto não informado"); }
            if (!this.IsCentralized)
            {
                if (decimal.Zero.Equals(this.OwnerId) && eState.Insert.Equals(this.StateRecord)) { throw new Exception("Código do proprietário não informado"); }
            }
            if (string.IsNullOrEmpty(this.CardCode)) { throw new Exception("Código do proprietário/parceiro não informado"); }
            // Only exactly zero is rejected; any other value, including a negative one, passes.
            if (decimal.Zero.Equals(this.PercentageParticipation)) { throw new Exception("% de participação não informado"); }
            // The constructor sets no status, so a caller must assign one through a Set method or
            // StatusEnum for this check to pass.
            if (this.IsStatusNone()) { throw new Exception("Status não informado"); }
        }

        /// <summary>
        /// Each predicate compares StatusEnum with one member, and none returns true when Status
        /// has no matching member.
        /// </summary>
        public bool IsStatusNone() => CondominiumMeasurementOwnerStatusEnum.None.Equals(this.StatusEnum);
        public bool IsStatusAllowed() => CondominiumMeasurementOwnerStatusEnum.Allowed.Equals(this.StatusEnum);
        public bool IsStatusProvisioned() => CondominiumMeasurementOwnerStatusEnum.Provisioned.Equals(this.StatusEnum);
        public bool IsStatusWaitingRelease() => CondominiumMeasurementOwnerStatusEnum.WaitingRelease.Equals(this.StatusEnum);
        /// <summary>
        /// Each setter assigns its status unconditionally; this class enforces no order of
        /// transitions.
        /// </summary>
        public void SetAllowed()
        {
            this.StatusEnum = CondominiumMeasurementOwnerStatusEnum.Allowed;
        }
        public void SetProvisioned()
        {
            this.StatusEnum = CondominiumMeasurementOwnerStatusEnum.Provisioned;
        }
        public void SetWaitingRelease()
        {
            this.StatusEnum = CondominiumMeasurementOwnerStatusEnum.WaitingRelease;
        }

        public partial struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name, so renaming the class changes the
            /// mapped table.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(CondominiumMeasurementOwner));
        }
        public partial struct FieldsName
        {
            /// <summary>
            /// Column names equal the member names through nameof.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string CondominiumMeasurementProductId = nameof(CondominiumMeasurementProductId);
            public static readonly string OwnerId = nameof(OwnerId);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string PercentageParticipation = nameof(PercentageParticipation);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string Status = nameof(Status);
            public static readonly string CondominiumMeasurementOrderId = nameof(CondominiumMeasurementOrderId);
            public static readonly string CondominiumMeasurementInvoiceId = nameof(CondominiumMeasurementInvoiceId);
        }
        public partial struct FieldsDescription
        {
            /// <summary>
            /// These labels are passed as the description argument of each field.
            /// </summary>
            public static readonly string Id = "Código";
            public static readonly string CondominiumMeasurementProductId = "Cód. Med. Produto";
            public static readonly string OwnerId = "Cód. Prop.";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string PercentageParticipation = "% Produto";
            public static readonly string DocTotal = "Total";
            public static readonly string Status = "Status";
            public static readonly string CondominiumMeasurementOrderId = "Cód. Med. Pedido";
            public static readonly string CondominiumMeasurementInvoiceId = "Cód. Med. Nota";
        }
    }
}
