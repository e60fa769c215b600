/*
 * Stores one file attached to an additive document. The bytes are held in a MemoryStream and saved
 * as a separate Archive record, which this row references through ArchiveId. The before-add and
 * before-remove hooks both call SaveArchives, which picks its action from the base StateRecord. On
 * insert it validates the stream, creates the Archive and writes the new Archive Id into ArchiveId
 * while the row is still being added. On delete it loads the Archive and removes it. FillArchive
 * does the reverse of saving: it loads the stored stream back into Archive.
 */
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveDocumentAttach : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveDocumentAttach");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AdditiveDocumentId = "AdditiveDocumentId";
            public static readonly string FileName = "FileName";
            public static readonly string ExtensionFile = "ExtensionFile";
            public static readonly string ArchiveId = "ArchiveId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = $"Nº".i18n();
            public static readonly string AdditiveDocumentId = $"Nº Doc".i18n();
            public static readonly string FileName = $"Arquivo".i18n();
            public static readonly string ExtensionFile = $"Tipo arquivo".i18n();
            public static readonly string ArchiveId = $"Nº arquivo".i18n();
        }

        #region Campos

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_AdditiveDocumentId = new TableAdapterField(FieldsName.AdditiveDocumentId, FieldsDescription.AdditiveDocumentId, DbType.Int32);
        private TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 100);
        private TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);

        #endregion

        public ContractAdditiveDocumentAttach() : base(Definition.TableName, false)
        {
            // Starts with an empty stream. Unless the caller writes to it or replaces it,
            // ValidArchive rejects the insert because Length is 0.
            this.Archive = new MemoryStream();
            // Handled before add and before removal (which deletes the stored file); there is no
            // update hook, so changing Archive on an existing row does not replace the stored file.
            this.OnBeforeAdd += ContractAdditiveDocumentAttach_OnBeforeAdd;
            // The handler's name says add, but it also serves removal; SaveArchives chooses the
            // action from StateRecord.
            this.OnBeforeRemove += ContractAdditiveDocumentAttach_OnBeforeAdd;
        }

        public ContractAdditiveDocumentAttach(ContractAdditiveDocumentAttach pAdditivetDocumentAttach) : this()
        {
            this.CopyBy(pAdditivetDocumentAttach);
        }

        private void ContractAdditiveDocumentAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.SaveArchives(); 
        }

        private void SaveArchives()
        {
            // Any other state, such as an update, matches neither case and does nothing.
            switch (base.StateRecord)
            {
                case eState.dsInsertRecord:
                    ValidArchive();
                    AddArchive();
                    break;
                case eState.dsDeleteRecord:
                    RemoveArchive();
                    break;
                
            }
        }

        private void ValidArchive()
        {
            // A null check is needed because the public setter lets callers assign null.
            if (this.Archive == null)
                throw new Exception("Arquivo não informado".i18n());
            if (this.Archive.Length == 0)
                throw new Exception("Arquivo inválido".i18n());
        }


        /// <summary>
        /// Runs inside the before-add hook, so ArchiveId is set on this row before the row itself
        /// is stored.
        /// </summary>
        private void AddArchive()
        {
            var vArchive = DBContractOne.CreateObject<Archive>();
            vArchive.File = Archive;
            vArchive.FileName = FileName;
            vArchive.DirectoryName = FileName;
            // The file date comes from the database server's clock, not the client's.
            vArchive.FileDate = DataBaseAdapter.GetServerDate();
            vArchive.Add();
            this.ArchiveId = vArchive.Id;
        }

        private void RemoveArchive()
        {
            var vArchive = DBContractOne.GetByKey<Archive>(this.ArchiveId);
            // A missing Archive, for example when ArchiveId is still 0 or the record is already
            // gone, is skipped without raising an error.
            if (vArchive == null) return;
            vArchive.Remove();
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        public int AdditiveDocumentId { get => m_AdditiveDocumentId.GetInt32(); set => m_AdditiveDocumentId.Value = value; }

        public string ExtensionFile { get => m_ExtensionFile.GetString(); set => m_ExtensionFile.Value = value; }

        public int ArchiveId { get => m_ArchiveId.GetInt32(); set => m_ArchiveId.Value = value; }

        public string FileName { get => m_FileName.GetString(); set => m_FileName.Value = value; }

        /// <summary>
        /// When no Archive matches ArchiveId, the current stream is kept unchanged.
        /// </summary>
        public void FillArchive()
        {
            var vArchive = DBContractOne.GetByKey<Archive>(this.ArchiveId); 

            if (vArchive != null)
                this.Archive = vArchive.File;
        }

        /// <summary>
        /// Archive is not a mapped field; its bytes are stored only through the Archive record that
        /// AddArchive creates.
        /// </summary>
        public MemoryStream Archive { get; set; }
    }
}
