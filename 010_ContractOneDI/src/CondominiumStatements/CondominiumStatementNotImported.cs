/*
 * Describes a condominium statement row that failed to import, with the same columns as
 * CondominiumStatement plus an ErrorMessage text. Its properties read and write through private
 * TableAdapterField instances built from FieldsName and FieldsDescription, as in
 * CondominiumStatement. It declares no Definition.TableName, and its constructor passes nothing to
 * the base. It has no Validate, so any values can be stored, including zero amounts and unset
 * dates.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using System;
using System.Text;

namespace ContractOne.DI.CondominiumStatements
{
    public class CondominiumStatementNotImported : TableAdapter
    { 
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_IdentificationCode = new TableAdapterField(FieldsName.IdentificationCode, FieldsDescription.IdentificationCode, 10);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        /// <summary>
        /// RecordType is Int32 here and exposed as an int, whereas CondominiumStatement keeps it as
        /// text and exposes a string.
        /// </summary>
        private readonly TableAdapterField m_RecordType = new TableAdapterField(FieldsName.RecordType, FieldsDescription.RecordType, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_DocValue = new TableAdapterField(FieldsName.DocValue, FieldsDescription.DocValue, System.Data.DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        /// <summary>
        /// This is the only column with no counterpart in CondominiumStatement.
        /// </summary>
        private readonly TableAdapterField m_ErrorMessage = new TableAdapterField(FieldsName.ErrorMessage, FieldsDescription.ErrorMessage, 200);

        /// <summary>
        /// An empty override: calling Create on this type does nothing, whatever the base
        /// implementation would do.
        /// </summary>
        public override void Create()
        {
        }

        public CondominiumStatementNotImported()
        {
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public string IdentificationCode { get { return m_IdentificationCode.GetString(); } set { m_IdentificationCode.Value = value; } }

        public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

        public string Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }

        public int RecordType { get { return m_RecordType.GetInt32(); } set { m_RecordType.Value = value; } }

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
        /// Uses the same unchecked int-to-enum cast as CondominiumStatement, but this class offers
        /// no Is/Set helpers on top of it.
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

        public string ErrorMessage { get { return m_ErrorMessage.GetString(); } set { m_ErrorMessage.Value = value; } }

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
            public static readonly string ErrorMessage = "ErrorMessage";

        }

        /// <summary>
        /// Plain string literals that are not passed through i18n, unlike the other adapters in
        /// this namespace, so they are used exactly as written.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string IdentificationCode = "Código Ident.";
            public static readonly string UndertakingId = "Empreendimento";
            public static readonly string Description = "Descrição";
            public static readonly string RecordType = "Tipo de Registro";
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string DocValue = "Valor";
            public static readonly string Status = "Status";
            public static readonly string ErrorMessage = "Erro";
        }

    }
}
