/*
 * A table record that links a measurement to a document its contract requires, records whether
 * that document was received, and keeps a list of attachment lines. The constructor hooks into the
 * base save cycle. Before an add or update it demands a measurement id. After an add or update it
 * numbers and renames new attachments and saves the list. After a remove it deletes the linked
 * archive. FillByContract copies the requirement flags from a contract document.
 * ValidateAttachments is not called by any hook here, so callers must run it themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Measurements
{

    public class MeasurementDocument : TableAdapter
    {
        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        TableAdapterField m_ContractDocumentId = new TableAdapterField(FieldsName.ContractDocumentId, FieldsDescription.ContractDocumentId, System.Data.DbType.Int32);
        TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, System.Data.DbType.Int32);
        TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        TableAdapterField m_NeedAttach = new TableAdapterField(FieldsName.NeedAttach, FieldsDescription.NeedAttach, System.Data.DbType.Boolean);
        TableAdapterField m_Received = new TableAdapterField(FieldsName.Received, FieldsDescription.Received, System.Data.DbType.Boolean);
        TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, System.Data.DbType.Int32);
        TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        TableAdapterField m_NeedAttachInTheLastMeasurement = new TableAdapterField(FieldsName.NeedAttachInTheLastMeasurement, FieldsDescription.NeedAttachInTheLastMeasurement, System.Data.DbType.Boolean);
        TableAdapterField m_SaveAttachmentInNfe = new TableAdapterField(FieldsName.SaveAttachmentInNfe, FieldsDescription.SaveAttachmentInNfe, System.Data.DbType.Boolean);
        TableAdapterField m_PaymentBlock = new TableAdapterField(FieldsName.PaymentBlock, FieldsDescription.PaymentBlock, System.Data.DbType.Boolean);

        public struct Definition
        {
            static public readonly string TableName = Prefix.DefaultTableName("MeasurementDocument");
        }

        /// <summary>
        /// Column names, used both to build the fields above and as filter keys in queries such as
        /// FillAttachments.
        /// </summary>
        public struct FieldsName
        {
            static public readonly string Id = ("Id");
            static public readonly string MeasurementId = ("MeasurementId");
            static public readonly string ContractDocumentId = ("ContractDocumentId");
            static public readonly string TypeDocumentId = ("TypeDocumentId");
            static public readonly string Description = ("Description");
            static public readonly string NeedAttach = ("NeedAttach");
            static public readonly string Received = ("Received");
            static public readonly string ArchiveId = ("ArchiveId");
            static public readonly string Comments = ("Comments");
            static public readonly string DateAdd = ("DateAdd");
            static public readonly string NeedAttachInTheLastMeasurement = ("NeedAttachInTheLastMeasurement");
            static public readonly string SaveAttachmentInNfe = ("SaveAttachmentInNfe");
            static public readonly string PaymentBlock = ("PaymentBlock");
        }

        /// <summary>
        /// Display labels, passed through i18n so each caption can be localized.
        /// </summary>
        public struct FieldsDescription
        {
            static public readonly string Id = ("Código").i18n();
            static public readonly string MeasurementId = ("Medição").i18n();
            static public readonly string ContractDocumentId = ("Documento").i18n();
            static public readonly string TypeDocumentId = ("Tipo de Documento").i18n();
            static public readonly string Description = ("Descrição").i18n();
            static public readonly string NeedAttach = ("Obrigar Anexo").i18n();
            static public readonly string Received = ("Recebido").i18n();
            static public readonly string ArchiveId = ("Arquivo").i18n();
            static public readonly string Comments = ("Observação").i18n();
            static public readonly string DateAdd = ("Data de Adição").i18n();
            static public readonly string NeedAttachInTheLastMeasurement = ("Obg. Anexo na últ. medição").i18n();
            static public readonly string SaveAttachmentInNfe = ("Salvar anexo no sap").i18n();
            static public readonly string PaymentBlock = ("Bloqueio de Pagamento").i18n();
        }

        public MeasurementDocument()
            : base(Definition.TableName, false)
        {
            Attachments = new List<MeasurementDocumentAttach>();
            // Add and update share one handler on each side, so the measurement-id check and the
            // attachment numbering run for first saves and later edits alike.
            base.OnBeforeAdd += MeasurementDocument_OnBeforeSave;
            base.OnBeforeUpdate += MeasurementDocument_OnBeforeSave;
            base.OnAfterRemove += MeasurementDocument_OnAfterRemove;
            base.OnAfterAdd += MeasurementDocument_OnAfterAdd;
            base.OnAfterUpdate += MeasurementDocument_OnAfterAdd;
        }

        /// <summary>
        /// Starts as an empty list from the constructor and is replaced only by FillAttachments, so
        /// a loaded record shows no attachments until that is called.
        /// </summary>
        public List<MeasurementDocumentAttach> Attachments { get; private set; }

        public void FillAttachments()
        {
            // Loads the child rows whose MeasurementDocumentId equals this Id, replacing the whole
            // list; any unsaved attachments in the old list are dropped, and Id must already be
            // set for the filter to match.
            Attachments = DBContractOne.GetAll<MeasurementDocumentAttach>(new KeyValuePair<string, object>(MeasurementDocumentAttach.FieldsName.MeasurementDocumentId, Id));
        }

        void MeasurementDocument_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            // Runs after the row is removed and uses the ArchiveId still held in memory to delete
            // the stored file it points to.
            ArchiveService.RemoveIfExists(ArchiveId);
        }

        void MeasurementDocument_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            // Numbering goes on from the highest Sequence among attachments not marked for
            // deletion, which includes the new ones being added. For example, kept sequences 1 and
            // 3, a deleted 5 and two new attachments at 0 give the new ones 4 and 5.
            var attachsNotDel = Attachments.Where(c => c.IsEqualStateRecord(eState.Delete) == false);
            var sequence = attachsNotDel.Any() ? attachsNotDel.Max(c => c.Sequence) : 0;
            // Only Add-state attachments are numbered, so saved ones keep their sequence; ToList
            // fixes the set before the loop changes the items.
            Attachments.Where(c => c.IsEqualStateRecord(eState.Add)).ToList().ForEach(c =>
            {
                // Id is readable here because this handler runs after the row is saved, so each
                // new child points at its saved parent.
                c.MeasurementDocumentId = Id;
                sequence++;
                c.Sequence = sequence;
                // Renaming must follow the sequence assignment, because the new file name includes
                // the sequence.
                RenameAttachmentFileName(c);
            });
            // The whole list is passed to SaveLines, including records that are unchanged or in
            // Delete state.
            base.SaveLines(Attachments);
        }

        void MeasurementDocument_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            // A zero MeasurementId means no measurement was set, and the save is stopped before
            // the row is written.
            if (MeasurementId == 0)
                throw new ArgumentException("O id da medição é obrigatório.".i18n());
        }

        public void ValidateAttachments()
        {
            // Fails only when the document is marked received, an attachment is required, and the
            // list holds no entries; either flag being false lets an empty list pass.
            if (Received && NeedAttach && Attachments.IsEmpty())
                throw new ArgumentException("O anexo é obrigatório na entrega do documento.".i18n());
        }

        /// <summary>
        /// Chaining to this() first registers the event handlers and creates the attachment list
        /// before CopyBy copies the field values from the source record.
        /// </summary>
        public MeasurementDocument(MeasurementDocument pMeasurementDocument)
            : this()
        {
            base.CopyBy(pMeasurementDocument);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int TypeDocumentId
        {
            get => m_TypeDocumentId.GetInt32();
            set => m_TypeDocumentId.Value = value;
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// Private setter; within this class only FillByContract assigns it.
        /// </summary>
        public int ContractDocumentId
        {
            get { return m_ContractDocumentId.GetInt32(); }
            private set { m_ContractDocumentId.Value = value; }
        }

        public bool NeedAttach
        {
            get { return m_NeedAttach.GetBoolean(); }
            private set { m_NeedAttach.Value = value; }
        }

        public bool Received
        {
            get { return m_Received.GetBoolean(); }
            set { m_Received.Value = value; }
        }

        public int ArchiveId
        {
            get { return m_ArchiveId.GetInt32(); }
            private set { m_ArchiveId.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            private set { m_DateAdd.Value = value; }
        }

        public bool NeedAttachInTheLastMeasurement
        {
            get { return m_NeedAttachInTheLastMeasurement.GetBoolean(); }
            set { m_NeedAttachInTheLastMeasurement.Value = value; }
        }

        public bool SaveAttachmentInNfe
        {
            get { return m_SaveAttachmentInNfe.GetBoolean(); }
            set { m_SaveAttachmentInNfe.Value = value; }
        }

        public bool PaymentBlock
        {
            get { return m_PaymentBlock.GetBoolean(); }
            set { m_PaymentBlock.Value = value; }
        }

        /// <summary>
        /// Plain property with no TableAdapterField behind it, so it is not one of the table
        /// columns declared above.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Copies the requirement flags and labels from the contract document. SaveAttachmentInNfe
        /// is taken from the setting's GeneratePurchaseOrderWhenAprovingMsr, and DateAdd is stamped
        /// here rather than on save.
        /// </summary>
        public void FillByContract(ContractDocument document, Setting setting)
        {
            this.ContractDocumentId = document.Id;
            this.TypeDocumentId = document.TypeDocumentId;
            this.NeedAttach = document.NeedAttach;
            this.Description = document.Description;
            this.NeedAttachInTheLastMeasurement = document.NeedAttachInTheLastMeasurement;
            this.PaymentBlock = document.PaymentBlock;
            this.SaveAttachmentInNfe = setting.GeneratePurchaseOrderWhenAprovingMsr;
            // Uses the database server's date, so DateAdd does not depend on the client machine's
            // clock.
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        private string GetNewFileName(string fileName, int msrDocumentId, int attachmentSeq)
        {
            // Joins the three parts with underscores; for example "invoice", 42 and 3 give
            // "invoice_42_3".
            return "{0}_{1}_{2}".Fmt(fileName, msrDocumentId, attachmentSeq);
        }

        private void RenameAttachmentFileName(MeasurementDocumentAttach attachment)
        {
            // Attachments not in Add state are left as they are, so names already stored are not
            // changed.
            if (!eState.Add.Equals(attachment.StateRecord))
                return;

            // The extension is split off and appended again after the suffix. For example,
            // "invoice.pdf" with Id 42 and sequence 3 becomes "invoice_42_3.pdf". A name with no
            // extension gets none back.
            string extensionFiile = System.IO.Path.GetExtension(attachment.FileName);
            string oldFileName = System.IO.Path.GetFileNameWithoutExtension(attachment.FileName);
            string newFileName = GetNewFileName(oldFileName, Id, attachment.Sequence);
            attachment.FileName = newFileName + extensionFiile;
        }
    }
}
