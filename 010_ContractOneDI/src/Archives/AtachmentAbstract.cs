/*
 * Base for attachment tables whose rows link to an Archive record through ArchiveId. Before any
 * add or update, FileName must be set and must name a file that exists on disk. That file is then
 * stored or refreshed through ArchiveService.AddOrUpdateBy, and the returned id is written into
 * ArchiveId. After a row is removed, its linked archive is removed too. Subclasses pass their own
 * table name.
 */
using System;
using System.Data;
using System.IO;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Archives
{
    public abstract class AtachmentAbstract : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ArchiveId = "ArchiveId";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string ArchiveId = "Arquivo";
            public static readonly string Description = "Descrição";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);

        protected AtachmentAbstract(string tableName)
            : base(tableName, true)
        {
            OnBeforeAdd += RequestPurchase_OnBeforeSave;
            OnBeforeUpdate += RequestPurchase_OnBeforeSave;
            OnAfterRemove += RequestPurchase_OnAfterRemove;
        }

        /// <summary>
        /// The copy takes the source's table name, so it targets the same table.
        /// </summary>
        protected AtachmentAbstract(AtachmentAbstract atachmentAbstract)
            : this(atachmentAbstract.TableName)
        {
            CopyBy(atachmentAbstract);
        }

        /// <summary>
        /// Runs after the attachment row is removed. An ArchiveId of zero leaves the archives
        /// untouched.
        /// </summary>
        private void RequestPurchase_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            ArchiveService.RemoveIfExists(ArchiveId);
        }

        private void RequestPurchase_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (string.IsNullOrEmpty(FileName))
                throw new ArgumentException("Para um enexo é obrigatório um arquivo.");

            if (!string.IsNullOrEmpty(FileName))
            {
                if (!File.Exists(FileName))
                    throw new FileNotFoundException("Arquivo não existe no caminho.", FileName);

                // The returned id replaces ArchiveId, so an attachment whose file name matches an
                // existing archive row is linked to that row.
                ArchiveId = ArchiveService.AddOrUpdateBy(FileName, ArchiveId);
            }
        }

        /// <summary>
        /// This is a plain property, not an adapter field. It carries the disk path of the file to
        /// store and must be set before each add or update.
        /// </summary>
        public string FileName { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ArchiveId
        {
            get { return m_ArchiveId.GetInt32(); }
            set { m_ArchiveId.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
    }
}
