/*
 * Stores a document belonging to a down payment together with its list of file attachments, which
 * are saved as dependent lines of the document. After every insert or update, each attachment in
 * Attachments is stamped with the document's Id and saved through SaveLines. After a delete, every
 * attachment in the list is marked for deletion and saved the same way. Attachments starts empty
 * and is filled from the database only by FillAttachments, so call it before removing a document
 * if its stored attachments should go with it.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts
{
    public class ContractDownPaymentDocument : TableAdapter
    {
        #region Static Members

        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractDownPaymentDocument");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractDownPaymentDocumentId = "ContractDownPaymentDocumentId";
            public static readonly string Description = "Description";
            public static readonly string Comments = "Comments";

        }
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ContractDownPaymentDocumentId = LanguageExtension.i18n("Adiantamento");
            public static readonly string Description = LanguageExtension.i18n("Descrição");
            public static readonly string Comments = LanguageExtension.i18n("Observação");
        }
        #endregion

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractDownPaymentDocumentId = new TableAdapterField(FieldsName.ContractDownPaymentDocumentId, FieldsDescription.ContractDownPaymentDocumentId, DbType.Int32);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);


        public ContractDownPaymentDocument() : base(ContractDownPaymentDocument.Definition.TableName, false)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractDownPaymentDocument_OnBeforeSave);
            OnBeforeUpdate += new TableAdapterEventHandler(ContractDownPaymentDocument_OnBeforeSave);
            // Created before any handler can run, so the handlers iterate an empty list rather
            // than null when no attachments were added or loaded.
            this.Attachments = new List<ContractDownPaymentDocumentAttach>();
            OnAfterAdd += new TableAdapterEventHandler(ContractDownPaymentDocument_OnAfterAdd);
            OnAfterUpdate += new TableAdapterEventHandler(ContractDownPaymentDocument_OnAfterAdd);
            OnAfterRemove += new TableAdapterEventHandler(ContractDownPaymentDocument_OnAfterRemove);
        }

        /// <summary>
        /// Acts only while the record state is still SR_Delete, marking each attachment in the list
        /// for deletion before handing the list to SaveLines.
        /// </summary>
        private void ContractDownPaymentDocument_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {

            if (base.StateRecord == eState.SR_Delete)
            {
                Attachments.ForEach(c => c.StateRecord = eState.SR_Delete);
                SaveLines(Attachments);
            }

        }

        private void ContractDownPaymentDocument_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Also wired to the after-update event, so attachments added later pick up the key
            // too. For example, a document with Id 42 gives every listed attachment
            // ContractDownPaymentDocumentId 42 before they are saved.
            Attachments.ForEach(c => c.ContractDownPaymentDocumentId = Id);
            SaveLines(Attachments);
        }

        private void ContractDownPaymentDocument_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            // Wired to both the before-add and the before-update events, so a zero down payment id
            // is rejected on insert and on update alike.
            if (ContractDownPaymentDocumentId == 0)
                throw new ArgumentException(LanguageExtension.i18n("Não definido id do adiantamento."));
        }

        public ContractDownPaymentDocument(ContractDownPaymentDocument pContractDownPaymentDocument)
            : this()
        {
            base.CopyBy(pContractDownPaymentDocument);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractDownPaymentDocumentId
        {
            get { return m_ContractDownPaymentDocumentId.GetInt32(); }
            set { m_ContractDownPaymentDocumentId.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        

        /// <summary>
        /// Replaces the list rather than merging into it, so attachments added in memory but not
        /// yet saved are dropped.
        /// </summary>
        public void FillAttachments()
        {
            Attachments = Factory.DBContractOne.GetAll<ContractDownPaymentDocumentAttach>(
                new KeyValuePair<string, object>(
                    ContractDownPaymentDocumentAttach.FieldsName.ContractDownPaymentDocumentId,
                    this.Id
                )
            );
        }

        public List<ContractDownPaymentDocumentAttach> Attachments { get; private set; }

    }
}
