/*
 * Maps one condominium statement row onto a TableAdapter. Each private TableAdapterField pairs a
 * column name from FieldsName with a label from FieldsDescription. Every public property reads
 * through its field's typed getter or writes to its Value. The table name comes from
 * Definition.TableName and is handed to the base constructor by the parameterless constructor.
 * Status is stored as an int, and StatusEnum plus the Is/Set helpers give the enum view of it.
 * Validate throws at the first failing check, so a caller sees one message per call.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.CondominiumStatements
{
    public class CondominiumStatement : TableAdapter
    {
        public CondominiumStatement() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Builds the new instance from the given one by handing it to the inherited CopyBy.
        /// </summary>
        public CondominiumStatement(CondominiumStatement condominiumStatement)
        {
            CopyBy(condominiumStatement);
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_IdentificationCode = new TableAdapterField(FieldsName.IdentificationCode, FieldsDescription.IdentificationCode, 10);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        /// <summary>
        /// RecordType is declared here as text and exposed as a string, while
        /// CondominiumStatementNotImported stores the same column name as Int32 and exposes an int,
        /// so values moved between the two types need converting.
        /// </summary>
        private readonly TableAdapterField m_RecordType = new TableAdapterField(FieldsName.RecordType, FieldsDescription.RecordType, 1);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DocValue = new TableAdapterField(FieldsName.DocValue, FieldsDescription.DocValue, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public string IdentificationCode { get { return m_IdentificationCode.GetString(); } set { m_IdentificationCode.Value = value; } }

        public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

        public string Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }

        public string RecordType { get { return m_RecordType.GetString(); } set { m_RecordType.Value = value; } }

        public DateTime ReferenceDateInitial { get { return m_ReferenceDateInitial.GetDateTime(); } set { m_ReferenceDateInitial.Value = value; } }

        public DateTime ReferenceDateFinal { get { return m_ReferenceDateFinal.GetDateTime(); } set { m_ReferenceDateFinal.Value = value; } }

        public decimal DocValue { get { return m_DocValue.GetDecimal(); } set { m_DocValue.Value = value; } }

        public int Status
        {
            get
            {
                return m_Status.GetInt32();
            }
            set
            {
                m_Status.Value = value;
            }
        }

        /// <summary>
        /// Casts the stored int in both directions with no range check. A Status that matches no
        /// CondominiumStatementEnum member still yields an enum value, and IsNone, IsActive and
        /// IsClosed all return false for it.
        /// </summary>
        public CondominiumStatementEnum StatusEnum
        {
            get
            {
                return (CondominiumStatementEnum)Status;
            }
            set
            {
                Status = (int)value;
            }
        }

        /// <summary>
        /// Throws a plain Exception carrying an i18n message at the first failed check; the checks
        /// after it do not run.
        /// </summary>
        public void Validate()
        {
            decimal zero = decimal.Zero;

            if (zero.Equals(UndertakingId))
                throw new Exception(i18n("Empreendimento não informado"));

            // Both reference dates must pass Verify.IsValidDate; nothing here compares the initial
            // date with the final one.
            if (!Verify.IsValidDate(ReferenceDateInitial))
                throw new Exception(i18n("Referência inicial não informada"));

            if (!Verify.IsValidDate(ReferenceDateFinal))
                throw new Exception(i18n("Referência final não informada"));

            zero = decimal.Zero;

            // DocValue is a decimal, so this is a decimal-to-decimal comparison: 0 and 0.00 both
            // throw, while any negative value passes.
            if (zero.Equals(DocValue))
                throw new Exception(i18n("Preço unitário não informado"));
        }

        /// <summary>
        /// Each check goes through StatusEnum, so it reflects whatever int is currently stored in
        /// Status.
        /// </summary>
        public bool IsNone() => CondominiumStatementEnum.None.Equals(StatusEnum);

        public bool IsActive() => CondominiumStatementEnum.Active.Equals(StatusEnum);

        public bool IsClosed() => CondominiumStatementEnum.Closed.Equals(StatusEnum);

        /// <summary>
        /// SetActive and SetClosed write through StatusEnum into Status; there is no setter for
        /// None, so going back to it needs StatusEnum or Status directly.
        /// </summary>
        public void SetActive() => StatusEnum = CondominiumStatementEnum.Active;

        public void SetClosed() => StatusEnum = CondominiumStatementEnum.Closed;

        /// <summary>
        /// Resolved once, when the struct is first initialized, by Prefix.DefaultTableName, and
        /// passed on by the parameterless constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumStatement");
        }

        /// <summary>
        /// Column names passed as the first argument of each TableAdapterField above; they match
        /// the property names one for one.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string IdentificationCode = "IdentificationCode";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Description = "Description";
            public static readonly string RecordType = "RecordType";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DocValue = "DocValue";
            public static readonly string Status = "Status";
        }

        /// <summary>
        /// Display labels passed as the second field argument; unlike the copies in
        /// CondominiumStatementNotImported, these go through i18n when the struct is initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Id");
            public static readonly string IdentificationCode = i18n("Código Ident.");
            public static readonly string UndertakingId = i18n("Empreendimento");
            public static readonly string Description = i18n("Descrição");
            public static readonly string RecordType = i18n("Tipo de Registro");
            public static readonly string ReferenceDateInitial = i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = i18n("Referência Final");
            public static readonly string DocValue = i18n("Valor");
            public static readonly string Status = i18n("Status");
        }
    }
}
