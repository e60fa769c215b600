/*
 * Stores a named SQL query text that is linked to a draft document through DraftDocumentId.
 * Handlers wired in the constructor run Validate before every add and update, so a query with a
 * missing or too-long name or text is never written. DraftDocument sets DraftDocumentId, and it
 * saves or removes these rows as part of its own save and remove.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftDocumentQuery : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DraftDocumentId = new TableAdapterField(FieldsName.DraftDocumentId, FieldsDescription.DraftDocumentId, DbType.Int32);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        /// <summary>
        /// Query text column declared with length 4000; Validate checks the text against this
        /// field's Size.
        /// </summary>
        private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);

        public DraftDocumentQuery() : base(Definition.TableName, false)
        {
            OnBeforeAdd += DraftDocumentQuery_OnBeforeAdd;
            OnBeforeUpdate += DraftDocumentQuery_OnBeforeUpdate;
        }

        /// <summary>
        /// The default constructor runs first so the validation handlers are wired before CopyBy
        /// copies the source values.
        /// </summary>
        public DraftDocumentQuery(DraftDocumentQuery draftDocumentQuery) : this()
        {
            CopyBy(draftDocumentQuery);
        }

        private void DraftDocumentQuery_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        private void DraftDocumentQuery_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Struct
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DraftDocumentQuery");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DraftDocumentId = "DraftDocumentId";
            public static readonly string Name = "Name";
            public static readonly string Query = "Query";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string DraftDocumentId = LanguageExtension.i18n("Código Minuta");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            public static readonly string Query = LanguageExtension.i18n("Query");
        }
        #endregion

        public int Id
        {
            set => m_Id.Value = value;
            get => m_Id.GetInt32();
        }

        /// <summary>
        /// DraftDocument sets this from its own Id before saving, and FillQueries filters on this
        /// column.
        /// </summary>
        public int DraftDocumentId
        {
            set => m_DraftDocumentId.Value = value;
            get => m_DraftDocumentId.GetInt32();
        }

        public string Name
        {
            set => m_Name.Value = value;
            get => m_Name.GetString();
        }

        public string Query
        {
            set => m_Query.Value = value;
            get => m_Query.GetString();
        }

        /// <summary>
        /// The checks run in order, emptiness before length, so Length is never read on a null Name
        /// or Query. The limits are the fields' Size values, declared as 200 and 4000 above; for
        /// example, a 250-character name fails the second check, and the message reports the limit
        /// and 250.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Name))
                throw new Exception(LanguageExtension.i18n("Nome da consulta não informado"));
            if (Name.Length > m_Name.Size)
                throw new Exception(LanguageExtension.i18n("Nome da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.", m_Name.Size, Name.Length));
            if (string.IsNullOrEmpty(Query))
                throw new Exception(LanguageExtension.i18n("Consulta não informada"));
            if (Query.Length > m_Query.Size)
                throw new Exception(LanguageExtension.i18n("Tamanho da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.", m_Query.Size, Query.Length));
        }
    }
}
