/*
 * Holds the header record of one measurement import: when it was added, by whom, the file name and
 * extension, and the id of the stored archive. It maps to the table named by Definition.TableName.
 * The file content sits in the Archive stream, which is a plain property rather than a
 * TableAdapterField. Validate checks the descriptive data, while ValidateArchiveId is a separate
 * check for the archive link, so callers can run each check at the point where its data should be
 * set.
 */
using System;
using System.Data;
using System.IO;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public class MeasurementImport : TableAdapter
    {
        public MeasurementImport() : base(Definition.TableName) { }

        /// <summary>
        /// Builds a copy by handing the source instance to CopyBy.
        /// </summary>
        public MeasurementImport(MeasurementImport measurementImport)
        {
            CopyBy(measurementImport);
        }

        #region Methods
        /// <summary>
        /// Throws a plain Exception at the first missing value, so the order of the checks decides
        /// which message is reported. On success it returns with no result.
        /// </summary>
        public void Validate()
        {
            // DateAdd must pass Verify.IsValidDate. The text fields below only need to be non-null
            // and non-empty.
            if (!Verify.IsValidDate(DateAdd)) throw new Exception("Data de adição não informada.");
            if (string.IsNullOrEmpty(UserName)) throw new Exception("Usuário não informado");
            if (string.IsNullOrEmpty(FileName)) throw new Exception("Nome do arquivo não informado.");
            if (string.IsNullOrEmpty(FileExtension)) throw new Exception("Extensão não informada.");
        }

        public void ValidateArchiveId()
        {
            // Zero counts as no archive. Any non-zero id passes without being looked up.
            if (ArchiveId == 0) throw new Exception("Código do arquivo não informado.");
        }
        #endregion

        #region Fields
        /// <summary>
        /// Id takes extra constructor arguments (11, 0, true, true) that the other fields in this
        /// class do not pass.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0,  true, true);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        private readonly TableAdapterField m_FileExtension = new TableAdapterField(FieldsName.FileExtension, FieldsDescription.FileExtension, 10);
        private readonly TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } set { m_DateAdd.Value = value; } }
        public string UserName { get { return m_UserName.GetString(); } set { m_UserName.Value = value; } }
        public string FileName { get { return m_FileName.GetString(); } set { m_FileName.Value = value; } }
        public string FileExtension { get { return m_FileExtension.GetString(); } set { m_FileExtension.Value = value; } }
        public int ArchiveId { get { return m_ArchiveId.GetInt32(); } set { m_ArchiveId.Value = value; } }
        /// <summary>
        /// Kept outside the mapped columns. ArchiveId is the column that refers to the stored file.
        /// </summary>
        public MemoryStream Archive { get; set; }
        #endregion Fields

        #region Header
        /// <summary>
        /// The table name is built by Prefix.DefaultTableName from the base name.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementImport");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string FileName = "FileName";
            public static readonly string FileExtension = "FileExtension";
            public static readonly string ArchiveId = "ArchiveId";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Plain labels, not passed through i18n() as in MeasurementCalculation.
            /// </summary>
            public static readonly string Id = "Código";
            public static readonly string DateAdd = "Data de Adição";
            public static readonly string UserName = "Usuário";
            public static readonly string FileName = "Nome do Arquivo";
            public static readonly string FileExtension = "Extensão";
            public static readonly string ArchiveId = "Cód. Arquivo";
        }
        #endregion Header
    }
}
