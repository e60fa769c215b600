/*
 * Stores uploaded report files and the report entries that point to them, as two table adapters.
 * Archive turns a disk path in FileName into stored bytes, an extension and a bare name just
 * before each add or update. Report owns an Archive and, before its own add, update or remove,
 * first saves, updates or removes that archive. On insert it copies the new archive id into
 * ArchiveId, so the archive is written before the report row that refers to it.
 */
using ContractOne.Common;
using System;
using System.Data;
using System.IO;
using Obberel.DI;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.DI.Reports.ImportReports
{
    /// <summary>
    /// Before every add or update, FileName must hold the path of an existing file, because
    /// FillArchiveReport reads the file from that path.
    /// </summary>
    public class Archive : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(
            FieldsName.Id, FieldsDescription.Id, DbType.Int32,
            11, 0, true, true);

        private TableAdapterField m_ArchiveContent = new TableAdapterField(
            FieldsName.ArchiveContent, FieldsDescription.ArchiveContent, DbType.Binary);

        private TableAdapterField m_FileName = new TableAdapterField(
            FieldsName.FileName, FieldsDescription.FileName, 100);

        private TableAdapterField m_Extension = new TableAdapterField(
            FieldsName.Extension, FieldsDescription.Extension, 100);

        public Archive(): base(Definition.TableName, false)
        {
            this.OnBeforeAdd += (sender, e) => Archive_OnBeforeAdd(sender, e);
            this.OnBeforeUpdate += (sender, e) => Archive_OnBeforeUpdate(sender, e);
        }

        private void Archive_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            SalveArchive();
        }

        private void Archive_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            SalveArchive();
        }

        private void SalveArchive()
        {
            FillArchiveReport();            
        }

        /// <summary>
        /// The steps must stay in this order: the extension and the bytes are taken from the full
        /// path before FileName is reduced. For "C:\r\Contrato.rpt" this gives Extension ".rpt"
        /// (with the dot) and FileName "Contrato". Because FileName then holds no path, a second
        /// save of the same object needs the path set again, or the existence check throws.
        /// </summary>
        private void FillArchiveReport()
        {
            if (!File.Exists(FileName))
                throw new Exception("Arquivo não foi encontrado");


            Extension = Path.GetExtension(FileName);
            
            ArchiveContent = new MemoryStream(File.ReadAllBytes(FileName));

            FileName = Path.GetFileNameWithoutExtension(FileName);
        }

        /// <summary>
        /// Chaining to this() attaches the save handlers before the fields are taken from pArchive.
        /// </summary>
        public Archive(Archive pArchive):this()
        {
            this.CopyBy(pArchive);
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        /// <summary>
        /// The getter wraps the stored bytes in a new stream on each call, or returns an empty
        /// stream when nothing is stored. The setter stores ToArray(), which is the whole stream
        /// content whatever its position; a null value throws.
        /// </summary>
        public MemoryStream ArchiveContent { get => m_ArchiveContent.Value != null? new MemoryStream((byte[])m_ArchiveContent.Value): new MemoryStream(); set => m_ArchiveContent.Value = value.ToArray(); }
        public string FileName { get => m_FileName.GetString(); set => m_FileName.Value = value; }
        public string Extension { get => m_Extension.GetString(); set => m_Extension.Value = value; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReportsArchive");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ArchiveContent = "ArchiveContent";
            public static readonly string FileName = "FileName";
            public static readonly string Extension = "Extension";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string ArchiveContent = "Conteudo do arquivos";
            public static readonly string FileName = "Nome arquivo";
            public static readonly string Extension = "Extessão";
        }
    }

    public class Report : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(
            FieldsName.Id, FieldsDescription.Id, DbType.Int32,
            11, 0, true, true);

        private TableAdapterField m_Description = new TableAdapterField(
            FieldsName.Description, FieldsDescription.Description, 100);

        private TableAdapterField m_ArchiveId = new TableAdapterField(
            FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);

        /// <summary>
        /// Starts with a freshly created, empty Archive; call FillArchive to work with the one
        /// already stored for ArchiveId.
        /// </summary>
        public Report() : base(Definition.TableName, false)
        {
            Archive = Factory.DBContractOne.CreateObject<Archive>();

            this.OnBeforeAdd += (sender, e) => Report_OnBeforeAdd(sender, e);
            this.OnBeforeUpdate += (sender, e) => Report_OnBeforeUpdate(sender, e);
            this.OnBeforeRemove += (sender, e) => Report_OnBeforeRemove(sender, e);
        }

        /// <summary>
        /// Removing a report also goes through SalveReportArchive, so its description must still be
        /// filled or the remove throws.
        /// </summary>
        private void Report_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            SalveReportArchive();
        }

        private void Report_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            SalveReportArchive();
        }

        private void Report_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            SalveReportArchive();
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }
        public int ArchiveId { get => m_ArchiveId.GetInt32(); set => m_ArchiveId.Value = value; }

        /// <summary>
        /// The action depends on StateRecord. On insert, the archive is added, and ArchiveId takes
        /// Archive.Id as it stands after Add. On edit, the archive is updated, which makes it
        /// reload the file from its FileName. On delete, the archive is marked for deletion and
        /// removed. Any other state leaves the archive untouched.
        /// </summary>
        private void SalveReportArchive()
        {
            ValidFields();

            switch (StateRecord)
            {
                case eState.dsInsert:
                    Archive.Add();
                    ArchiveId = Archive.Id;
                    break;
                case eState.dsEdit:
                    Archive.Update();
                    break;
                case eState.dsDelete:
                    {
                        Archive.StateRecord = eState.dsDelete;
                        Archive.Remove();
                    }
                    break;
            }
        }

        /// <summary>
        /// Passing false skips all checks; every call in this class uses the default true, so an
        /// empty description always blocks the save.
        /// </summary>
        private void ValidFields(bool isValid = true)
        {
            if(!isValid)
                return;

            if (Description.IsNullOrEmpty())
                throw new Exception("Informe a descrição do relatório!");            
        }

        public Archive Archive { get; set; }

        /// <summary>
        /// Replaces the constructor's empty Archive with the one stored under ArchiveId. It should
        /// run before an edit or delete so those act on the linked archive.
        /// </summary>
        public void FillArchive()
        {
            Archive = Factory.DBContractOne.GetByKey<Archive>(ArchiveId);
            
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("Reports");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string ArchiveId = "ArchiveId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Description = "Descrição";
            public static readonly string ArchiveId = "Código Relatório";
        }
    }
}
