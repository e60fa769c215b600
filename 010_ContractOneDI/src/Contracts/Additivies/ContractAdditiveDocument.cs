/*
 * Represents a document that a contract additive requires, together with the list of files
 * attached to it. The constructor wires base-class hooks. Before an add or update, it checks that
 * an additive id and a description are present. After an add or update, it stamps every attachment
 * with this document's Id and saves the list through SaveLines. After a remove, it deletes the
 * archive this row points to through ArchiveService. Attachments starts empty and is filled from
 * the database only when FillAttachments is called.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveDocument : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveDocument");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string Description = "Description";
            public static readonly string NeedAttach = "NeedAttach";
            public static readonly string NeedAttachInTheLastMeasurement = "NeedAttachInTheLastMeasurement";
            public static readonly string Received = "Received";
            public static readonly string ArchiveId = "ArchiveId";
            public static readonly string Comments = "Comments";
            public static readonly string DateAdd = "DateAdd";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractAdditiveId = "Aditivo".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string NeedAttach = "Obrigar Anexo".i18n();
            public static readonly string NeedAttachInTheLastMeasurement = "Obg. Anexo na últ. medição".i18n();
            public static readonly string Received = "Recebido".i18n();
            public static readonly string ArchiveId = "Arquivo".i18n();
            public static readonly string Comments = "Observação".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, System.Data.DbType.Int32);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_NeedAttach = new TableAdapterField(FieldsName.NeedAttach, FieldsDescription.NeedAttach, System.Data.DbType.Boolean);
        private TableAdapterField m_NeedAttachInTheLastMeasurement = new TableAdapterField(FieldsName.NeedAttachInTheLastMeasurement, FieldsDescription.NeedAttachInTheLastMeasurement, System.Data.DbType.Boolean);
        private TableAdapterField m_Received = new TableAdapterField(FieldsName.Received, FieldsDescription.Received, System.Data.DbType.Boolean);
        private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, System.Data.DbType.Int32);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);

        /// <summary>
        /// Attachments is created here so the after-save handler can always iterate it, even when
        /// FillAttachments was never called.
        /// </summary>
        public ContractAdditiveDocument() : base(Definition.TableName, false)
        {
            Attachments = new List<ContractAdditiveDocumentAttach>();
            // The same validation runs for both insert and update.
            OnBeforeAdd += ContractAdditiveDocument_OnBeforeSave;
            OnBeforeUpdate += ContractAdditiveDocument_OnBeforeSave;
            OnAfterRemove += ContractAdditiveDocument_OnAfterRemove;
            // The after-add handler also runs after an update, so attachments added to the list
            // later are stamped and saved on the next update.
            OnAfterAdd += ContractAdditiveDocument_OnAfterAdd;
            OnAfterUpdate += ContractAdditiveDocument_OnAfterAdd;
        }

        /// <summary>
        /// Runs after the row is written, so Id is read at that point and copied into each
        /// attachment's AdditiveDocumentId before SaveLines receives the whole list.
        /// </summary>
        private void ContractAdditiveDocument_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Attachments.ForEach(c => c.AdditiveDocumentId = Id);
            SaveLines(Attachments);
        }

        /// <summary>
        /// Only this document's own ArchiveId is passed to RemoveIfExists; this handler does not
        /// touch the attachment rows or their archives.
        /// </summary>
        private void ContractAdditiveDocument_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            ArchiveService.RemoveIfExists(ArchiveId);
        }

        /// <summary>
        /// Throws from inside the before-add and before-update hooks. ContractAdditiveId 0 is the
        /// int default, so it counts as "not set".
        /// </summary>
        private void ContractAdditiveDocument_OnBeforeSave(object ender, TableAdapterEventArgs e)
        {
            if (this.ContractAdditiveId == 0)
                throw new ArgumentException("O id do aditivo é obrigatório.".i18n());

            // IsNullOrEmpty lets a description made only of spaces pass.
            if(String.IsNullOrEmpty(Description))
                throw new ArgumentException("Não definido descrição do documento requerido.".i18n());
        }

        public ContractAdditiveDocument(ContractAdditiveDocument pContractAdditiveDocument) : this()
        {
            this.CopyBy(pContractAdditiveDocument);
        }

        #region Propriedades

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }
        public int ContractAdditiveId { get => m_ContractAdditiveId.GetInt32(); set => m_ContractAdditiveId.Value = value; }
        public bool NeedAttach { get => m_NeedAttach.GetBoolean(); set => m_NeedAttach.Value = value; }
        public bool NeedAttachInTheLastMeasurement { get => m_NeedAttachInTheLastMeasurement.GetBoolean(); set => m_NeedAttachInTheLastMeasurement.Value = value; }
        public bool Received { get => m_Received.GetBoolean(); set => m_Received.Value = value; }
        /// <summary>
        /// ArchiveId and DateAdd have private setters that this class never calls, so their values
        /// come only from the underlying fields.
        /// </summary>
        public int ArchiveId { get => m_ArchiveId.GetInt32(); private set => m_ArchiveId.Value = value; }

        public string Comments { get => m_Comments.GetString(); set => m_Comments.Value = value; }

        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); private set => m_DateAdd.Value = value; }

        /// <summary>
        /// FileName is a plain auto-property with no TableAdapterField behind it, so it is not one
        /// of the mapped columns.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Replaces the list with the rows whose AdditiveDocumentId equals the current Id. Any
        /// unsaved attachments already in the list are dropped, and with Id still 0 the query looks
        /// for rows linked to 0.
        /// </summary>
        public void FillAttachments()
        {
            Attachments = DBContractOne.GetAll<ContractAdditiveDocumentAttach>(
                new KeyValuePair<string, object>(ContractAdditiveDocumentAttach.FieldsName.AdditiveDocumentId, Id));
        }

        /// <summary>
        /// The private setter means only the constructor and FillAttachments swap the list; callers
        /// add or remove items in place.
        /// </summary>
        public List<ContractAdditiveDocumentAttach> Attachments { get; private set; }
        #endregion
    }
}
