/*
 * Stores a file attached to a disagreement document. The row itself keeps only the file's name,
 * its extension, the owning document id and the id of a separate Archive record that holds the
 * bytes. Handlers hooked in the constructor tie the Archive record to the row's lifecycle. When a
 * new row is added, the in-memory stream is first saved as an Archive and its id is stored. When
 * the row is removed, that Archive is deleted. FillArchive goes the other way and loads the stored
 * bytes back into the stream.
 */
using ContractOne.DI.Archives;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Disagreement
{
    public class DisagreementContractDocumentAttach : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractDocumentAttach");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DisagreementDocumentId = "DisagreementDocumentId";
            public static readonly string FileName = "FileName";
            public static readonly string ExtensionFile = "ExtensionFile";
            public static readonly string ArchiveId = "ArchiveId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Nº");
            public static readonly string DisagreementDocumentId = i18n("Nº Doc");
            public static readonly string FileName = i18n("Arquivo");
            public static readonly string ExtensionFile = i18n("Tipo arquivo");
            public static readonly string ArchiveId = i18n("Nº arquivo"); 
        }

        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        TableAdapterField m_DisagreementDocumentId = new TableAdapterField(FieldsName.DisagreementDocumentId, FieldsDescription.DisagreementDocumentId, DbType.Int32);
        TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 100);
        TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
        public DisagreementContractDocumentAttach() :
            base(Definition.TableName, false)
        {
            // Archive starts as an empty stream. Adding a new row without putting content into it
            // therefore fails the length check in SaveArchives.
            Archive = new MemoryStream();
            OnAfterAdd += DisagreementContractDocumentAttach_OnAfterAdd;
            OnAfterUpdate += DisagreementContractDocumentAttach_OnAfterAdd;
            // The archive must be written before the row is inserted, because the row needs the
            // archive id; before a removal the same handler deletes it.
            OnBeforeAdd += DisagreementContractDocumentAttach_OnBeforeAdd;
            OnBeforeRemove += DisagreementContractDocumentAttach_OnBeforeAdd;
        }

        /// <summary>
        /// Runs the default constructor first so the stream and event handlers are in place, then
        /// copies the values of the given instance.
        /// </summary>
        public DisagreementContractDocumentAttach(DisagreementContractDocumentAttach pMeasurementDocumentAttach) : this()
        {
            this.CopyBy<DisagreementContractDocumentAttach>(pMeasurementDocumentAttach);
        }

        private void DisagreementContractDocumentAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            SaveArchives();
        }

        private void DisagreementContractDocumentAttach_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
        }

        /// <summary>
        /// Acts on StateRecord. For a New row it requires a non-null, non-empty stream, saves it as
        /// an Archive with the server's date, and sets ArchiveId from the saved record. For a
        /// Deleted row it removes the Archive with that ArchiveId, if one exists. Changed and None
        /// rows do nothing, so an update never replaces the stored file.
        /// </summary>
        void SaveArchives()
        {
            switch (StateRecord)
            {
                case eState.New:
                    if (Archive == null) throw new Exception(i18n("Arquivo não informado"));
                    if (Archive.Length == 0) throw new Exception(i18n("Arquivo inválido"));
                    Archive archive = Factory.DBContractOne.CreateObject<Archive>();
                    archive.File = Archive;
                    archive.FileName = this.FileName;
                    // The file name is written to both FileName and DirectoryName of the Archive.
                    archive.DirectoryName = this.FileName;
                    archive.FileDate = DataBaseAdapter.GetServerDate();
                    archive.Add();
                    ArchiveId = archive.Id;
                    break;
                case eState.Changed:
                    break;
                case eState.None:
                    break;
                case eState.Deleted:
                    // A missing Archive is skipped rather than treated as an error, so the removal
                    // continues.
                    Archive archiveToDelete = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
                    if (archiveToDelete != null) archiveToDelete.Remove();
                    break;
            }
        }

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int DisagreementDocumentId
        {
            get
            {
                return m_DisagreementDocumentId.GetInt32();
            }
            set
            {
                m_DisagreementDocumentId.Value = value;
            }
        }

        public string ExtensionFile
        {
            get
            {
                return m_ExtensionFile.GetString();
            }
            set
            {
                m_ExtensionFile.Value = value;
            }
        }
        public int ArchiveId
        {
            get
            {
                return m_ArchiveId.GetInt32();
            }
            set
            {
                m_ArchiveId.Value = value;
            }
        }
        public string FileName
        {
            get
            {
                return m_FileName.GetString();
            }
            set
            {
                m_FileName.Value = value;
            }
        }
        /// <summary>
        /// Replaces Archive with the stored file's stream when an Archive with this ArchiveId
        /// exists; otherwise the current stream is left as it was.
        /// </summary>
        public void FillArchive()
        {
            Archive archive = Factory.DBContractOne.GetByKey<Archive>(this.ArchiveId);
            if (archive != null) Archive = archive.File;
        }
        public MemoryStream Archive { get; set; }
    }
}
