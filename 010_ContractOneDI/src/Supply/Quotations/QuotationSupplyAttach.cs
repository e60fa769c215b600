/*
 * Stores attachments for a supplier's quotation. Each row keeps the supplier card code, the
 * quotation supply number, a file name and extension, and the Id of a separate Archive record that
 * holds the file. The file content travels in the in-memory Archive stream. One handler, attached
 * to both add and remove, reads StateRecord: it creates an Archive for a new row and deletes the
 * linked one for a removed row. FillArchive follows the link back, loading the stored stream by
 * ArchiveId.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using System;
using System.Data;
using Obberel.DI;
using System.IO;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationSupplyAttach : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 100);
        private TableAdapterField m_QuotationSupplyId = new TableAdapterField(FieldsName.QuotationSupplyId, FieldsDescription.QuotationSupplyId, DbType.Int32);
        private TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 100);
        private TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);

        public QuotationSupplyAttach() : base(Definition.TableName, false)
        {
            // Starts as an empty stream, so saving a new row throws the invalid-file error unless
            // the caller writes content into it or assigns a filled stream first.
            Archive = new MemoryStream();
            // The archive is written before the row is added, so ArchiveId is already filled when
            // the row itself is inserted; before a removal the same handler deletes it.
            OnBeforeAdd += QuotationSupplyAttach_OnBeforeAdd;
            OnBeforeRemove += QuotationSupplyAttach_OnBeforeAdd;
        }

        /// <summary>
        /// Anexo
        /// </summary>
        public MemoryStream Archive { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        /// <summary>
        /// QuotationSupplyId
        /// </summary>
        public int QuotationSupplyId { get => m_QuotationSupplyId.GetInt32(); set => m_QuotationSupplyId.Value = value; }

        /// <summary>
        /// ExtensionFile
        /// </summary>
        public string ExtensionFile { get => m_ExtensionFile.GetString(); set => m_ExtensionFile.Value = value; }

        /// <summary>
        /// CardCode
        /// </summary>
        public string CardCode { get => m_CardCode.GetString(); set => m_CardCode.Value = value; }

        /// <summary>
        /// ArchiveId
        /// </summary>
        public int ArchiveId { get => m_ArchiveId.GetInt32(); set => m_ArchiveId.Value = value; }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName { get => m_FileName.GetString(); set => m_FileName.Value = value; }

        /// <summary>
        /// Preenche o arquivo com base no banco de dados
        /// </summary>
        public void FillArchive()
        {
            // When no Archive matches ArchiveId, the stream is left unchanged; for a fresh
            // instance that is the empty stream from the constructor.
            var oArchive = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
            if (oArchive != null)
                Archive = oArchive.File;
        }

        /// <summary>
        /// Evento de antes de adicionar
        /// </summary>
        private void QuotationSupplyAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // SaveArchives decides from StateRecord, not from which event fired, whether this
            // creates or deletes an archive.
            SaveArchives();
        }

        /// <summary>
        /// Salvar arquivos
        /// </summary>
        private void SaveArchives()
        {
            // Only New and Removed do any work. Modified and Selected break at once and any other
            // state matches no case, so changing Archive on an existing row never rewrites the
            // stored file.
            switch (StateRecord)
            {
                case eState.New: 
                    // Null and zero-length streams are rejected before any Archive is created, so
                    // nothing is written for an empty attachment.
                    if (Archive == null) 
                        throw new Exception(i18n("Arquivo não informado"));

                    if (Archive.Length == 0) 
                        throw new Exception(i18n("Arquivo inválido"));
                    
                    // FileName is used for both the archive's file name and its directory name,
                    // and the date comes from the database server, not the local clock.
                    var oArchive = Factory.DBContractOne.CreateObject<Archive>();
                    oArchive.File = Archive;
                    oArchive.FileName = FileName;
                    oArchive.DirectoryName = FileName;
                    oArchive.FileDate = DataBaseAdapter.GetServerDate();
                    oArchive.Add();
                    // ArchiveId is read from the archive after its Add, and this value ties the
                    // attachment row to the stored file.
                    ArchiveId = oArchive.Id;
                    break;
                case eState.Modified: break;
                case eState.Selected: break;
                case eState.Removed: 
                    // If the linked archive is already gone, this branch skips the removal and
                    // returns normally.
                    var oArchiveRemoved = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
                    if (oArchiveRemoved != null)
                        oArchiveRemoved.Remove();
                    break;
            }
        }

        /// <summary>
        /// Definição da tabela
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationSupplyAttach");
        }

        /// <summary>
        /// Campos
        /// </summary>
        public struct FieldsName 
        {
            public static readonly string Id = "Id";
            public static readonly string CardCode = "CardCode";
            public static readonly string QuotationSupplyId = "QuotationSupplyId";
            public static readonly string FileName = "FileName";
            public static readonly string ExtensionFile = "ExtensionFile";
            public static readonly string ArchiveId = "ArchiveId";
        }

        /// <summary>
        /// Campos
        /// </summary>
        public struct FieldsDescription 
        {
            /// <summary>
            /// i18n is evaluated once, on first use of these statics, so the labels stay in the
            /// language active at that moment.
            /// </summary>
            public static readonly string Id = i18n("Nº");
            public static readonly string CardCode = i18n("Código do Fornecedor");
            public static readonly string QuotationSupplyId = i18n("Nº Doc");
            public static readonly string FileName = i18n("Arquivo");
            public static readonly string ExtensionFile = i18n("Tipo arquivo");
            public static readonly string ArchiveId = i18n("Nº arquivo");
        }
    }
}
