/*
 * Maps a disagreement contract document onto its table through TableAdapter fields and keeps its
 * attachment list in step with the document's own saves and deletes. The constructor wires the
 * save events. Before an add or update, a non-zero DisagreementContractId is required. After an
 * add or update, every new or changed attachment gets this document's Id, new ones get their file
 * renamed, and those attachments are saved. After a remove, every attachment currently held in
 * Attachments is marked deleted and saved. Attachments are only read from the database by
 * FillAttachments, so a delete reaches only attachments that were loaded or added beforehand.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ContractOne.DI.Contracts.Disagreement
{

    public class DisagreementContractDocument : TableAdapter
    {


        public DisagreementContractDocument() : base(DisagreementContractDocument.Definition.TableName, false)
        {
            this.Attachments = new List<DisagreementContractDocumentAttach>();
            // The same check is hooked to both add and update, so neither can write a row without
            // a contract id.
            this.OnBeforeAdd += new TableAdapterEventHandler(DisagreementDocument_OnBeforeSave);
            this.OnBeforeUpdate += new TableAdapterEventHandler(DisagreementDocument_OnBeforeSave);
            this.OnAfterRemove += new TableAdapterEventHandler(DisagreementDocument_OnAfterRemove);
            this.OnAfterAdd += new TableAdapterEventHandler(DisagreementDocument_OnAfterAdd);
            // Updates reuse the after-add handler, so attachments added to an existing document
            // are stamped and saved the same way as on a first add.
            this.OnAfterUpdate += new TableAdapterEventHandler(DisagreementDocument_OnAfterAdd);
        }

        /// <summary>
        /// Starts as an empty list and is replaced as a whole by FillAttachments; the setter is
        /// private, so callers change its contents rather than the list itself.
        /// </summary>
        public List<DisagreementContractDocumentAttach> Attachments { get; private set; }

        public void FillAttachments()
        {
            // Loads the attachments whose DisagreementDocumentId equals this document's Id; any
            // attachments already held in the list and not yet saved are dropped by the
            // replacement.
            this.Attachments = DI.Factory.DBContractOne.GetAll<DisagreementContractDocumentAttach>( new KeyValuePair<string,object>(DisagreementContractDocumentAttach.FieldsName.DisagreementDocumentId, this.Id));
        }

        private void DisagreementDocument_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            // Acts only when the record's state is Delete.
            if (this.StateRecord == eState.Delete)
            {
                // Every held attachment is forced to Delete before being passed to SaveLines,
                // whatever state it had.
                this.Attachments.ForEach(c=> c.StateRecord = eState.Delete);
                this.SaveLines(this.Attachments);
            }
        }

        private void DisagreementDocument_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            // States to skip: unchanged rows need no write, and deleted rows are not re-parented.
            var status = new List<eState>() { eState.Unchanged, eState.Delete };
            // ToList takes a copy before the ForEach, which changes the attachments it iterates
            // over.
            this.Attachments.Where(c => !status.Contains(c.StateRecord)).ToList().ForEach(c=> {
                // The link to the parent is set here, after the document row has been written,
                // rather than when the attachment is added to the list.
                c.DisagreementDocumentId = this.Id; 
                this.RenameAttachmentFileName(c);
            });


           // The filter is evaluated again rather than reused, so it reflects attachment states as
           // they are after the loop above.
           this.SaveLines( this.Attachments.Where(c=> !status.Contains(c.StateRecord)).ToList());
        }

        private void DisagreementDocument_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            // Throws on zero, which also covers a document that FillByDisagreement has never
            // filled.
            if (this.DisagreementContractId == 0) throw new ArgumentException("O id da distrato é obrigatório.".i18n());
        }

        /// <summary>
        /// Chains to this() first so the event handlers and the empty Attachments list exist before
        /// CopyBy copies the field values.
        /// </summary>
        public DisagreementContractDocument(DisagreementContractDocument pMeasurementDocument) : this()
        {
            base.CopyBy(pMeasurementDocument);
        }

        private Obberel.DI.TableAdapterField m_Id = new TableAdapterField(DisagreementContractDocument.FieldsName.Id, DisagreementContractDocument.FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private Obberel.DI.TableAdapterField m_DisagreementContractId = new TableAdapterField(DisagreementContractDocument.FieldsName.DisagreementContractId, DisagreementContractDocument.FieldsDescription.DisagreementContractId, DbType.Int32);

        private Obberel.DI.TableAdapterField m_Description = new TableAdapterField(DisagreementContractDocument.FieldsName.Description, DisagreementContractDocument.FieldsDescription.Description, 200);

        private Obberel.DI.TableAdapterField m_ArchiveId = new TableAdapterField(DisagreementContractDocument.FieldsName.ArchiveId, DisagreementContractDocument.FieldsDescription.ArchiveId, DbType.Int32);

        private Obberel.DI.TableAdapterField m_Comments = new TableAdapterField(DisagreementContractDocument.FieldsName.Comments, DisagreementContractDocument.FieldsDescription.Comments, 200);

        private Obberel.DI.TableAdapterField m_DateAdd = new TableAdapterField(DisagreementContractDocument.FieldsName.DateAdd, DisagreementContractDocument.FieldsDescription.DateAdd, DbType.DateTime);
        


        public struct Definition
        {
            /// <summary>
            /// Table name comes from Prefix.DefaultTableName, so the actual name depends on that
            /// prefix rule and is not the bare literal.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractDocument");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DisagreementContractId = "DisagreementContractId";
            public static readonly string Description = "Description";
            public static readonly string ArchiveId = "ArchiveId";
            public static readonly string Comments = "Comments";
            public static readonly string DateAdd = "DateAdd";
        }

        /// <summary>
        /// These are static readonly fields, so each label is translated once, when the struct's
        /// static fields are first initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string DisagreementContractId = "Distrato".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string ArchiveId = "Arquivo".i18n();
            public static readonly string Comments = "Observação".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
        }

        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }
        public string Description
        {
            get { return this.m_Description.GetString(); }
            set { this.m_Description.Value = value; }
        }
        public int DisagreementContractId
        {
            get { return this.m_DisagreementContractId.GetInt32(); }
            set { this.m_DisagreementContractId.Value = value; }
        }
    

        /// <summary>
        /// The setter is private and nothing in this class assigns it, so ArchiveId is only ever
        /// set from stored or copied data.
        /// </summary>
        public int ArchiveId
        {
            get { return this.m_ArchiveId.GetInt32(); }
            private set { this.m_ArchiveId.Value = value; }
        }
        
        public string Comments
        {
            get { return this.m_Comments.GetString(); }
            set { this.m_Comments.Value = value; }
        }
        public DateTime DateAdd
        {
            get { return this.m_DateAdd.GetDateTime(); }
            private set { this.m_DateAdd.Value = value; }
        }
        /// <summary>
        /// Não vai para o banco
        /// </summary>
        public string FileName { get; set; }

        public void FillByDisagreement(DisagreementContract document)
        {
            this.DisagreementContractId = document.Id;
            // DateAdd is taken from the database server's clock, not from the local machine; this
            // is the only member shown that assigns it.
            this.DateAdd = DataBaseAdapter.GetServerDate();
        }

        private void RenameAttachmentFileName(DisagreementContractDocumentAttach attachment)
        {
            // Only attachments in the New state are renamed, so saving again does not append the
            // suffix a second time; changed attachments keep their name.
            if (!eState.New.Equals(attachment.StateRecord)) return;
            
            var extension = Path.GetExtension(attachment.FileName);
            var fileName = Path.GetFileNameWithoutExtension(attachment.FileName);
            // The suffix is the contract id, not this document's id: with "ata.pdf" and
            // DisagreementContractId 42, the result is "ata_42.pdf"; a name with no extension,
            // such as "ata", becomes "ata_42".
            var newName = $"{fileName}_{this.DisagreementContractId}";
            attachment.FileName = newName + extension;
        }
    }
}
