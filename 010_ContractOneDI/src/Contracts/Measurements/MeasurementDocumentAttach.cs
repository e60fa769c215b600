/*
 * Stores the attachments of a measurement document: file name, extension, the id of a separately
 * stored archive, approval status and history, sequence and contract type. The file bytes are not
 * a table column; they are kept in the in-memory Archive stream and written to a separate Archive
 * record by SaveArchives. On add, the handlers reject a record whose contract type is None, mark
 * it pending when document approval is enabled, and create the archive before the row is written;
 * after the add they send the record to approval. On remove, approved or rejected attachments are
 * refused, and otherwise the linked archive is deleted. A second class supplies the fixed list of
 * approval statuses as a domain table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.Framework;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementDocumentAttach : TableAdapter
    {
        #region Declaração

        private readonly TableAdapterField m_Id = new TableAdapterField(
            FieldsName.Id,
            FieldsDescription.Id,
            DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_MeasurementDocumentId =
            new TableAdapterField(FieldsName.MeasurementDocumentId,
                FieldsDescription.MeasurementDocumentId, DbType.Int32);

        private readonly TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile,
            FieldsDescription.ExtensionFile, 100);

        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName,
            FieldsDescription.FileName, 200);

        private readonly TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId,
            FieldsDescription.ArchiveId, DbType.Int32);

        private readonly TableAdapterField m_ApprovalStatus =
            new TableAdapterField(FieldsName.ApprovalStatus,
                FieldsDescription.ApprovalStatus, DbType.Int32);

        private readonly TableAdapterField m_ApprovalHistory =
            new TableAdapterField(FieldsName.ApprovalHistory,
                FieldsDescription.ApprovalHistory, 400);

        private readonly TableAdapterField m_Sequence =
            new TableAdapterField(FieldsName.Sequence,
                FieldsDescription.Sequence, DbType.Int32);

        private readonly TableAdapterField m_ContractTypeId =
            new TableAdapterField(FieldsName.ContractTypeId,
                FieldsDescription.ContractTypeId, DbType.Int32);

        public struct Definition
        {
            public static readonly string TableName =
                Prefix.DefaultTableName("MeasurementDocumentAttach");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementDocumentId = "MeasurementDocumentId";
            public static readonly string FileName = "FileName";
            public static readonly string ExtensionFile = "ExtensionFile";
            public static readonly string ArchiveId = "ArchiveId";
            public static readonly string ApprovalStatus = "ApprovalStatus";
            public static readonly string ApprovalHistory = "ApprovalHistory";
            public static readonly string Sequence = "Sequence";
            public static readonly string ContractTypeId = "ContractTypeId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string MeasurementDocumentId = "Nº Doc".i18n();
            public static readonly string FileName = "Arquivo".i18n();
            public static readonly string ExtensionFile = "Tipo arquivo".i18n();
            public static readonly string ArchiveId = "Nº arquivo".i18n();
            public static readonly string ApprovalStatus = "Status da Aprovação".i18n();
            public static readonly string ApprovalHistory = "Histórico da Aprovação".i18n();
            public static readonly string Sequence = "Sequência".i18n();
            public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
        }

        #endregion

        public MeasurementDocumentAttach()
            : base(Definition.TableName, false)
        {
            // The stream starts empty rather than null, so an insert with no content assigned
            // fails on the length check in SaveArchives ("Arquivo inválido"), not on the null
            // check.
            Archive = new MemoryStream();

            // Add handlers are split by timing: the before-add handler sets fields that must be
            // stored with the row (status, ArchiveId), while the after-add handler sends the row
            // to approval with its Id as it stands after the add.
            OnAfterAdd += ContractDocumentAttach_OnAfterAdd;
            OnBeforeAdd += ContractDocumentAttach_OnBeforeAdd;
            OnBeforeRemove += OnOnBeforeRemove;
        }

        /// <summary>
        /// Only attachments in an approved or rejected state are protected; pending or no-approval
        /// ones may be removed. The linked archive is then deleted through SaveArchives, which acts
        /// only when StateRecord is Delete.
        /// </summary>
        private void OnOnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            if (ApprovalStatusEnum == MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument ||
                ApprovalStatusEnum == MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument)
            {
                throw new Exception("Remoção não permitida para documento com status [{0}]".i18n(new object[] { Helper.GetEnumDescription(ApprovalStatusEnum) }));
            }

            SaveArchives();
        }

        /// <summary>
        /// Chaining to this() registers the event handlers and creates the empty stream before
        /// CopyBy copies the other record's values.
        /// </summary>
        public MeasurementDocumentAttach(MeasurementDocumentAttach pMeasurementDocumentAttach)
            : this()
        {
            CopyBy(pMeasurementDocumentAttach);
        }

        private void ContractDocumentAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // A contract type of None is refused before anything is stored, so neither an archive
            // nor a row is created for it.
            if (IsContractTypeNone()) throw new NotContractTypeException();
            
            // The setting is read on every add, so changing UseDocumentApprovalProcess affects the
            // next insert without recreating this object.
            Setting setting = ContractOne.DI.Settings.Setting.GetSetting();

            if (setting.UseDocumentApprovalProcess)
            {
              SetPending();
            }

            // The archive is saved before the row so that the ArchiveId it produces is written
            // together with the attachment row.
            SaveArchives();
        }

        private void ContractDocumentAttach_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Setting setting = ContractOne.DI.Settings.Setting.GetSetting();

            if (setting.UseDocumentApprovalProcess)
            {
                Approve();
            }
        }

        private void Approve()
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForMeasurementDocumentAttach();
            // The approval request carries the attachment Id, the user name of the current
            // connection and the contract type.
            approvalService.SendDocToApproval(Id, 0, Connection.Instance.ConnectionParameter.UserName, ContractTypeEnum);
        }

        /// <summary>
        /// Only Insert and Delete do any work. In Browser and Update state nothing happens, so
        /// replacing Archive on an existing attachment does not replace the stored file.
        /// </summary>
        private void SaveArchives()
        {
            switch (StateRecord)
            {
                case eState.Browser:
                    break;
                case eState.Insert:
                    // Both checks run before an Archive record is created, so a failed validation
                    // leaves no orphan archive.
                    if (Archive == null) throw new Exception("Arquivo não informado".i18n());
                    if (Archive.Length == 0) throw new Exception("Arquivo inválido".i18n());                    

                    Archive archive = Factory.DBContractOne.CreateObject<Archive>();
                    archive.File = Archive;
                    archive.FileName = FileName;
                    archive.DirectoryName = FileName;
                    archive.FileDate = DataBaseAdapter.GetServerDate();
                    archive.Add();
                    // The new archive's Id is copied back so the attachment row points at the file
                    // it just stored.
                    ArchiveId = archive.Id;                    
                    break;
                case eState.Update:
                    break;
                case eState.Delete:
                    Archive archiveDel = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
                    // A missing archive is skipped silently, so removing an attachment whose
                    // ArchiveId matches no record still proceeds.
                    if (archiveDel != null) archiveDel.Remove();
                    break;
            }
        }

        #region Propriedades

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int MeasurementDocumentId
        {
            get => m_MeasurementDocumentId.GetInt32();
            set => m_MeasurementDocumentId.Value = value;
        }

        public string ExtensionFile
        {
            get => m_ExtensionFile.GetString();
            set => m_ExtensionFile.Value = value;
        }

        public int ArchiveId
        {
            get => m_ArchiveId.GetInt32();
            set => m_ArchiveId.Value = value;
        }

        public string FileName
        {
            get => m_FileName.GetString();
            set => m_FileName.Value = value;
        }

        /// <summary>
        /// Loads the stored file into Archive by ArchiveId. When no archive is found, Archive keeps
        /// whatever it held before, such as the empty stream from the constructor.
        /// </summary>
        public void FillArchive()
        {
            Archive archive = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
            if (archive != null) Archive = archive.File;
        }

        /// <summary>
        /// Holds the file contents in memory; it is not a TableAdapterField, so the adapter does
        /// not store it in this table.
        /// </summary>
        public MemoryStream Archive { get; set; }

        /// <summary>
        ///     Status do Documento de Aprovação
        /// </summary>
        public int ApprovalStatus
        {
            get => m_ApprovalStatus.GetInt32();
            set => m_ApprovalStatus.Value = value;
        }

        /// <summary>
        ///     Status do Documento de Aprovação
        /// </summary>
        public MeasurementDocumentAttachApprovalStatusEnum ApprovalStatusEnum
        {
            // ApprovalStatus and ApprovalStatusEnum read and write the same field. The getter is a
            // plain cast, so a stored number with no enum member is returned unchanged.
            get => (MeasurementDocumentAttachApprovalStatusEnum) m_ApprovalStatus.GetInt32();
            set => m_ApprovalStatus.Value = (int) value;
        }

        /// <summary>
        ///     Histórico da Aprovação
        /// </summary>
        public string ApprovalHistory
        {
            get => m_ApprovalHistory.GetString();
            set => m_ApprovalHistory.Value = value;
        }
        
        public int Sequence
        {
            get => m_Sequence.GetInt32();
            set => m_Sequence.Value = value;
        }
        public int ContractTypeId
        {
            get => m_ContractTypeId.GetInt32();
            set => m_ContractTypeId.Value = value;
        }

        public ContractTypeEnum ContractTypeEnum
        {
            // Same pattern as ApprovalStatusEnum: the enum is a cast over ContractTypeId, and
            // IsContractTypeNone compares against this value.
            get => (ContractTypeEnum)ContractTypeId;
            set => ContractTypeId = value.To<int>();
        }

        #endregion

        #region Aprovação

        /// <summary>
        /// SetPending and Disapprove only assign the status value; neither method saves the record
        /// itself.
        /// </summary>
        public void SetPending()
        {
            ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.PendingDocument;
        }

        public void Disapprove()
        {
            ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument;
        }

        #endregion

        public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
    }

    /// <summary>
    /// Domain table of approval statuses; its rows come from InicialValues, which is filled just
    /// before the values are loaded.
    /// </summary>
    public class MeasurementDocumentAttachApprovalStatus : TableAdapterDomain<MeasurementDocumentAttachApprovalStatusEnum>
    {
        public MeasurementDocumentAttachApprovalStatus() : base( Definition.TableName)
        {
            OnBeforeLoadValues += MeasurementDocumentApprovalStatus_OnBeforeLoadValues;
        }

        private void MeasurementDocumentApprovalStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Four entries, one per status: no approval, pending, approved and rejected. Unlike
            // the field descriptions above, these descriptions are not passed through i18n.
            InicialValues = new List<TableAdapter>
            {
                new MeasurementDocumentAttachApprovalStatus
                {
                    ID = MeasurementDocumentAttachApprovalStatusEnum.NoApproval,
                    Description = "Não Possui Aprovação"
                },
                new MeasurementDocumentAttachApprovalStatus
                {
                    ID = MeasurementDocumentAttachApprovalStatusEnum.PendingDocument,
                    Description = "Documento Pendente"
                },
                new MeasurementDocumentAttachApprovalStatus
                {
                    ID = MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument,
                    Description = "Documento Aprovado"
                },
                new MeasurementDocumentAttachApprovalStatus
                {
                    ID = MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument,
                    Description = "Documento Reprovado"
                }
            };
        }

        /// <summary>
        /// This name is separate from the attachment table's name, so the statuses are kept in a
        /// table of their own.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName =
                Prefix.DefaultTableName("MeasurementDocumentApprovalStatus");
        }
    }
}
