/*
 * Stores a named SQL query for an undertaking as a TableAdapter row, together with a reference
 * date range and a DreId. The constructor hooks Validate to the base's OnBeforeAdd and
 * OnBeforeUpdate events. An add or update then gets an exception when Name, Query or UndertakingId
 * is missing, when the query text lacks any of the three required parameter names, or when the
 * text exceeds 4000 characters.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.CondominiumStatements
{
    public class FormattedQuery : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DreId = new TableAdapterField(FieldsName.DreId, FieldsDescription.DreId, DbType.Int32);

        public struct TransactionType
        {
            public static readonly string Add = "A";
            public static readonly string Update = "U";
        }

        public FormattedQuery() : base(Definition.TableName, true)
        {
            // Both handlers only call Validate; if it throws, the exception propagates out of the
            // handler to whatever raised the event.
            OnBeforeAdd += UserValidation_OnBeforeAdd;
            OnBeforeUpdate += UserValidation_OnBeforeUpdate;
        }

        private void UserValidation_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void UserValidation_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }

        public string Query { get { return m_Query.GetString(); } set { m_Query.Value = value; } }

        public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

        public DateTime ReferenceDateInitial { get { return m_ReferenceDateInitial.GetDateTime(); } set { m_ReferenceDateInitial.Value = value; } }

        public DateTime ReferenceDateFinal { get { return m_ReferenceDateFinal.GetDateTime(); } set { m_ReferenceDateFinal.Value = value; } }

        public int DreId { get { return m_DreId.GetInt32(); } set { m_DreId.Value = value; } }

        public void Validate()
        {
            if (Verify.IsNullOrEmpty(Name))
                throw new Exception(i18n("Nome da validação não informado"));

            if (Verify.IsNullOrEmpty(Query))
                throw new Exception(i18n("Query não informada"));

            if (Verify.IsNullOrZero(UndertakingId))
                throw new Exception(i18n("Empreendimento não informado"));

            // Example: "SELECT * FROM T WHERE UndertakingId = @UndertakingId" passes this line and
            // then fails at the @ReferenceDateFinal check, which runs before the
            // @ReferenceDateInitial one.
            if (!Query.Contains("@UndertakingId"))
                throw new Exception(i18n("Query não possui parâmetro @UndertakingId"));

            if (!Query.Contains("@ReferenceDateFinal"))
                throw new Exception(i18n("Query não possui parâmetro @ReferenceDateFinal"));

            if (!Query.Contains("@ReferenceDateInitial"))
                throw new Exception(i18n("Query não possui parâmetro @ReferenceDateInitial"));

            // Runs last. A 4001-character query containing all three parameters throws here, while
            // one of exactly 4000 characters passes; the limit matches the 4000 passed when
            // m_Query is declared.
            if (Query.Length > 4000)
                throw new Exception(i18n("Tamanho da consulta ultrapassa 4000 caracteres"));
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("FormattedQuery");
        }

        /// <summary>
        /// The three parameter names that Validate requires in Query are the @-prefixed forms of
        /// UndertakingId, ReferenceDateInitial and ReferenceDateFinal, but Validate uses literal
        /// strings rather than these constants.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string Query = "Query";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DreId = "DreId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string Name = i18n("Nome");
            public static readonly string Query = i18n("Query");
            public static readonly string UndertakingId = i18n("Empreendimento");
            public static readonly string ReferenceDateInitial = i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = i18n("Referência Final");
            public static readonly string DreId = i18n("Código DRE");
        }
    }
}
