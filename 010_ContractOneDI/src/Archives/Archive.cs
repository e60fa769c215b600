/*
 * Defines a stored file record whose name, date, extension, content bytes and directory are
 * adapter fields, each exposed through a typed property. Every save, whether an add or an update,
 * first runs a check that rejects a record without a name, a date or a directory. The content is
 * kept as a byte array and handed out as a stream. A copy constructor duplicates another record
 * through CopyBy. ArchiveService builds these records from disk, stores them and writes them back.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.IO;

namespace ContractOne.DI.Archives
{
    public class Archive : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 300);
        private readonly TableAdapterField m_FileDate = new TableAdapterField(FieldsName.FileDate, FieldsDescription.FileDate, DbType.DateTime);
        private readonly TableAdapterField m_FileType = new TableAdapterField(FieldsName.FileType, FieldsDescription.FileType, 10);
        private readonly TableAdapterField m_File = new TableAdapterField(FieldsName.File, FieldsName.File, DbType.Binary);
        private readonly TableAdapterField m_DirectoryName = new TableAdapterField(FieldsName.DirectoryName, FieldsDescription.DirectoryName, 500);

        public struct Definition
        {
            /// <summary>
            /// The table name comes from Prefix.DefaultTableName applied to "Archive", not from the
            /// literal text.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Archive");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string FileName = "FileName";
            public static readonly string FileDate = "FileDate";
            public static readonly string FileType = "FileType";
            public static readonly string File = "File";
            public static readonly string DirectoryName = "DirectoryName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string FileName = "Nome do Arquivo".i18n();
            public static readonly string FileDate = "Data".i18n();
            public static readonly string FileType = "Tipo".i18n();
            public static readonly string File = "Arquivo".i18n();
            public static readonly string DirectoryName = "Caminho".i18n();
        }

        public Archive()
            : base(Definition.TableName, false)
        {
            // Add and update both go through the same check, so no record reaches the table by
            // either path without a name, a date and a directory.
            OnBeforeAdd += Archive_OnBeforeSave;
            OnBeforeUpdate += Archive_OnBeforeSave;
        }

        private void Archive_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(FileName))
                throw new Exception("Nome do arquivo não pode ser em branco".i18n());

            // DateTime.MinValue is treated as "no date given"; any other value passes, however old
            // it is.
            if (FileDate == DateTime.MinValue)
                throw new Exception("A data do arquivo deve ser informada".i18n());

            if (string.IsNullOrWhiteSpace(DirectoryName))
                throw new Exception("O Caminho do Diretório deve ser informado".i18n());
        }

        /// <summary>
        /// Cria uma cópia do objeto
        /// </summary>
        public Archive(Archive pArchive)
            : this()
        {
            CopyBy(pArchive);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string FileName
        {
            get { return m_FileName.GetString(); }
            set { m_FileName.Value = value; }
        }

        public DateTime FileDate
        {
            get { return m_FileDate.GetDateTime(); }
            set { m_FileDate.Value = value; }
        }

        public string FileType
        {
            get { return m_FileType.GetString(); }
            set { m_FileType.Value = value; }
        }

        public MemoryStream File
        {
            get
            {
                // Each read wraps the stored byte array in a new stream at position zero. A record
                // with no content yields an empty stream, never null.
                if (m_File.Value != null)
                    return new MemoryStream((byte[])m_File.Value);
                return new MemoryStream();
            }
            // ToArray copies the whole stream whatever its current position, so a stream that has
            // already been read to its end still stores all of its bytes. The value must not be
            // null.
            set { m_File.Value = value.ToArray(); }
        }

        public string DirectoryName
        {
            get { return m_DirectoryName.GetString(); }
            set { m_DirectoryName.Value = value; }
        }
    }
}
