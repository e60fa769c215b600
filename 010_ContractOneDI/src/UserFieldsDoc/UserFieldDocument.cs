/*
 * Maps a user-field document row (Id and Description) onto its table through TableAdapter fields
 * and holds its UserFieldDocumentLine children in memory. FillLines loads the children by matching
 * their UserFieldDocId to this document's Id. After each add or update of the document, a handler
 * stamps every child with the current Id and passes the list to SaveLines, so children are saved
 * only as part of saving the parent.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.UserFieldsDoc
{
    public class UserFieldDocument : TableAdapter
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UserFieldDocument");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string Description = "Descrição".i18n();
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, false);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);

        public UserFieldDocument() : base(Definition.TableName, false)
        {
            Lines = new List<UserFieldDocumentLine>();

            // Add and update both run the same handler, so lines placed in Lines before either
            // call are saved along with the document.
            OnAfterAdd += SaveDocumentLine;
            OnAfterUpdate += SaveDocumentLine;
        }

        private void SaveDocumentLine(object sender, TableAdapterEventArgs e)
        {
            // Each child's UserFieldDocId is overwritten with this document's Id here, so callers
            // never set the parent key by hand.
            Lines.ForEach(c => c.UserFieldDocId = this.Id);

            SaveLines(Lines);
        }

        public UserFieldDocument(UserFieldDocument pUserFieldDocument) : this()
        {
            CopyBy(pUserFieldDocument);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public string Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }

        /// <summary>
        /// Replaces Lines rather than merging into it, so Id must be set first and any unsaved
        /// entries in the old list are dropped.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<UserFieldDocumentLine>(new KeyValuePair<string, object>(UserFieldDocumentLine.FieldsName.UserFieldDocId, Id));
        }

        public List<UserFieldDocumentLine> Lines { get; private set; }
    }
}
