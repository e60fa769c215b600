/*
 * Describes a flat contract attachment record that joins file data with a document type and a
 * digital signature provider. Each column is an adapter field behind a typed property. The class
 * declares no constructor and registers no save checks, and it overrides Create with an empty
 * body. The file content is kept as bytes and exposed as a stream. The type column can be read
 * both as a plain int and as DraftDocumentTypeEnum.
 */
using System.IO;
using ContractOne.Common;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Archives.ArchivesDto
{
    public class MapDataToContractAtach : TableAdapter
    {
        /// <summary>
        /// Calling Create on this type performs no action.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// These are the column keys that each adapter field below is created with;
        /// FieldsDescription holds the matching display labels.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string FileName = "FileName";
            public static readonly string Name = "Name";
            public static readonly string FileDate = "FileDate";
            public static readonly string FileType = "FileType";
            public static readonly string File = "File";
            public static readonly string DirectoryName = "DirectoryName";
            public static readonly string Type = "Type";
            public static readonly string SignProviderId = "SignProviderId";
            public static readonly string SignProviderName = "SignProviderName";
            public static readonly string UseQuery = "UseQuery";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string FileName = "Nome do Arquivo".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string FileDate = "Data".i18n();
            public static readonly string FileType = "Tipo".i18n();
            public static readonly string File = "Arquivo".i18n();
            public static readonly string DirectoryName = "Caminho".i18n();
            public static readonly string Type = "Tipo".i18n();
            public static readonly string SignProviderId = "Cód. Prov. Ass. Digital".i18n();
            public static readonly string SignProviderName = "Provedor de Assinatura Digital".i18n();
            public static readonly string UseQuery = "Utiliza Consulta";
        }

        /// <summary>
        /// The Id field is built with the same arguments as Archive's Id field, so both have the
        /// same type, size and flags.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 300);
        /// <summary>
        /// Name is a separate column from FileName and holds up to 200 characters, where FileName
        /// allows 300.
        /// </summary>
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        private readonly TableAdapterField m_FileDate = new TableAdapterField(FieldsName.FileDate, FieldsDescription.FileDate, DbType.DateTime);
        private readonly TableAdapterField m_FileType = new TableAdapterField(FieldsName.FileType, FieldsDescription.FileType, 10);
        /// <summary>
        /// This binary field holds the raw bytes that the File property wraps and replaces.
        /// </summary>
        private readonly TableAdapterField m_File = new TableAdapterField(FieldsName.File, FieldsName.File, DbType.Binary);
        private readonly TableAdapterField m_DirectoryName = new TableAdapterField(FieldsName.DirectoryName, FieldsDescription.DirectoryName, 500);
        private readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private readonly TableAdapterField m_SignProviderId = new TableAdapterField(FieldsName.SignProviderId, FieldsDescription.SignProviderId, DbType.Int32);
        private readonly TableAdapterField m_SignProviderName = new TableAdapterField(FieldsName.SignProviderName, FieldsDescription.SignProviderName, 200);
        private readonly TableAdapterField m_UseQuery = new TableAdapterField(FieldsName.UseQuery, FieldsDescription.UseQuery, DbType.Boolean);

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

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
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
                // Each read wraps the stored bytes in a new stream at position zero. A record with
                // no content gives an empty stream, never null.
                if (m_File.Value != null)
                    return new MemoryStream((byte[])m_File.Value);
                return new MemoryStream();
            }
            // ToArray copies all of the stream's bytes whatever its position. A null value is not
            // accepted.
            set { m_File.Value = value.ToArray(); }
        }

        public string DirectoryName
        {
            get { return m_DirectoryName.GetString(); }
            set { m_DirectoryName.Value = value; }
        }

        /// <summary>
        /// Type and TypeEnum read and write the same field, so setting one changes the other. An
        /// int that matches no enum member still casts without error.
        /// </summary>
        public int Type
        {
            get { return m_Type.GetInt32(); }
            set { m_Type.Value = value; }
        }

        public DraftDocumentTypeEnum TypeEnum
        {
            get { return (DraftDocumentTypeEnum)m_Type.GetInt32(); }
            set { m_Type.Value = (int)value; }
        }

        /// <summary>
        /// The signature provider's id and name are separate columns, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        public int SignProviderId
        {
            get { return m_SignProviderId.GetInt32(); }
            set { m_SignProviderId.Value = value; }
        }

        public string SignProviderName
        {
            get { return m_SignProviderName.GetString(); }
            set { m_SignProviderName.Value = value; }
        }

        public bool UseQuery
        {
            get { return m_UseQuery.GetBoolean(); }
            set { m_UseQuery.Value = value; }
        }
    }
}
