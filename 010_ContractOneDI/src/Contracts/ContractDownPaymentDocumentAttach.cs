/*
 * Stores one file attachment of a down payment document. The row keeps the file name, the file
 * type and the key of a separately stored Archive record, while the file bytes travel in the
 * in-memory Archive stream. Before the row is inserted, SaveArchives writes the stream as a new
 * Archive and copies its key into ArchiveId; before the row is removed, the same method deletes
 * that Archive. FillArchive works the other way, reloading the stream from the stored Archive
 * found by ArchiveId.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Archives;

namespace ContractOne.DI.Contracts
{
    public class ContractDownPaymentDocumentAttach : TableAdapter
    {
        #region Static Members
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractDownPaymentDocumentAttach");

        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractDownPaymentDocumentId = "ContractDownPaymentDocumentId";
            public static readonly string FileName = "FileName";
            public static readonly string ExtensionFile = "ExtensionFile";
            public static readonly string ArchiveId = "ArchiveId";


        }
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string ContractDownPaymentDocumentId = LanguageExtension.i18n("Nº Doc");
            public static readonly string FileName = LanguageExtension.i18n("Arquivo");
            public static readonly string ExtensionFile = LanguageExtension.i18n("Tipo arquivo");
            public static readonly string ArchiveId = LanguageExtension.i18n("Nº arquivo");

        }
        #endregion

        #region Objetos Globais
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractDownPaymentDocumentId = new TableAdapterField(FieldsName.ContractDownPaymentDocumentId, FieldsDescription.ContractDownPaymentDocumentId, DbType.Int32);
        private TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 100);
        private TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);

        /// <summary>
        /// Not declared as a TableAdapterField, so it is not one of this row's columns; its bytes
        /// reach storage only through SaveArchives when the row is added.
        /// </summary>
        public MemoryStream Archive { get; set; }

        #endregion

        #region Construtores
        public ContractDownPaymentDocumentAttach()
            : base(ContractDownPaymentDocumentAttach.Definition.TableName, false)
        {
            // Starts as an empty stream, so an attachment added without any file content is
            // refused with the invalid-file error rather than the missing-file one.
            Archive = new MemoryStream();

            this.OnAfterAdd += new TableAdapterEventHandler(ContractDownPaymentDocumentAttach_OnAfterAdd);
            this.OnAfterUpdate += new TableAdapterEventHandler(ContractDownPaymentDocumentAttach_OnAfterAdd);
            // The archive must be stored before this row is inserted, so that ArchiveId is already
            // set when the row itself is written; before a removal the same handler deletes it.
            this.OnBeforeAdd += new TableAdapterEventHandler(ContractDownPaymentDocumentAttach_OnBeforeAdd);
            this.OnBeforeRemove += new TableAdapterEventHandler(ContractDownPaymentDocumentAttach_OnBeforeAdd);
        }

        

        private void ContractDownPaymentDocumentAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            SaveArchives();
        }

        private void ContractDownPaymentDocumentAttach_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
        }

        private void SaveArchives()
        {
            // The branch follows the record state at the time of the before-event. SR_Add stores
            // the file and SR_Delete removes it, while SR_Update and SR_None do nothing, so
            // changing Archive on an existing attachment leaves the stored file as it was.
            switch (this.StateRecord)
            {
                case eState.SR_None:
                    break;
                case eState.SR_Add:
                    // Null only if a caller replaced the stream; an empty stream is rejected
                    // separately just below.
                    if (this.Archive == null)
                        throw new Exception(LanguageExtension.i18n("Arquivo não informado"));

                    if (this.Archive.Length == 0)
                        throw new Exception(LanguageExtension.i18n("Arquivo inválido"));

                    var dbHeader = Factory.DBContractOne.CreateObject<ContractOne.DI.Archives.Archive>();

                    // The stream object itself is handed to the Archive record, and FileDate comes
                    // from the database server clock.
                    dbHeader.File = this.Archive;
                    dbHeader.FileName = this.FileName;
                    dbHeader.DirectoryName = this.FileName;
                    dbHeader.FileDate = DataBaseAdapter.GetServerDate();

                    dbHeader.Add();

                    // Id is read after Add so that the key Add leaves on the archive is written
                    // with this row. For example, if the stored archive gets key 7, the attachment
                    // row is inserted with ArchiveId 7.
                    this.ArchiveId = dbHeader.Id;
                    break;
                case eState.SR_Update:
                    break;
                case eState.SR_Delete:
                    // A missing archive is tolerated: if no record has this ArchiveId, nothing is
                    // removed and no error is raised.
                    var dbHeader1 = ContractOne.DI.Factory.DBContractOne.GetByKey<ContractOne.DI.Archives.Archive>(ArchiveId);

                    if (dbHeader1 != null)
                        dbHeader1.Remove();

                    break;
            }
        }

        public ContractDownPaymentDocumentAttach(ContractDownPaymentDocumentAttach pContractDownPaymentDocumentAttach)
            : this()
        {
            base.CopyBy(pContractDownPaymentDocumentAttach);
        }
        #endregion


        #region Objetos de Manipulação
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

        public string ExtensionFile
        {
            get { return m_ExtensionFile.GetString(); }
            set { m_ExtensionFile.Value = value; }
        }

        public int ArchiveId
        {
            get { return m_ArchiveId.GetInt32(); }
            set { m_ArchiveId.Value = value; }
        }

        public string FileName
        {
            get { return m_FileName.GetString(); }
            set { m_FileName.Value = value; }
        }
        #endregion
        #region Outros Metodos

        /// <summary>
        /// If no archive has this ArchiveId, Archive is left unchanged rather than cleared.
        /// </summary>
        public void FillArchive()
        {
            var dbHeader = ContractOne.DI.Factory.DBContractOne.GetByKey<ContractOne.DI.Archives.Archive>(ArchiveId);

            if (dbHeader != null)
                Archive = dbHeader.File;
        }

        #endregion
    }
}
