/*
 * Persists draft documents as table rows, each optionally linked to a stored Archive that holds
 * the file and to a set of DraftDocumentQuery rows. Saving runs through event handlers wired in
 * the constructor. Before an add or update, the draft is validated, its ArchiveStream is created
 * in, written to or removed from the archive store, and the resulting id goes into ArchiveId.
 * After the save, each query is stamped with the draft's Id and saved. Removing a draft deletes
 * its archive and reloads and removes its queries, while GetAll and GetArchive read archive files
 * back into ArchiveStream.
 */
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;
using System.IO;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftDocument : TableAdapter
    {
        private TableAdapterField m_ID = new TableAdapterField(FieldsName.Id, Description.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 200);
        private TableAdapterField m_ArchiveID = new TableAdapterField(FieldsName.ArchiveId, Description.ArchiveId, DbType.Int32);
        /// <summary>
        /// Backs both Type and TypeEnum, so the integer view and the enum view always agree.
        /// </summary>
        private TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, Description.Type, DbType.Int32);
        private TableAdapterField m_SignProviderId = new TableAdapterField(FieldsName.SignProviderId, Description.SignProviderId, DbType.Int32);
        private TableAdapterField m_SignProviderName = new TableAdapterField(FieldsName.SignProviderName, Description.SignProviderName, 200);
        private TableAdapterField m_UseQuery = new TableAdapterField(FieldsName.UseQuery, Description.UseQuery, DbType.Boolean);
        /// <summary>
        /// Backs both FileExtensionType and FileExtensionTypeEnum; the constructor sets it to Pdf,
        /// so a new draft reads as Pdf until it is changed.
        /// </summary>
        private readonly TableAdapterField m_FileExtensionType = new TableAdapterField(FieldsName.FileExtensionType, Description.FileExtensionType, DbType.Int32);

        /// <summary>
        /// These handlers are what tie archive and query storage to the row's save cycle; without
        /// them, add, update and remove would touch this row only. Queries starts empty so the
        /// after-save handlers can iterate it even when no queries were set.
        /// </summary>
        public DraftDocument()
            : base(Definition.TableName, false)
        {
            OnBeforeUpdate += DraftDocument_OnBeforeUpdate;
            OnBeforeAdd += DraftDocument_OnBeforeAdd;
            OnAfterRemove += DraftDocument_OnAfterRemove;
            OnAfterAdd += DraftDocument_OnAfterAdd;
            OnAfterUpdate += DraftDocument_OnAfterUpdate;
            Queries = new List<DraftDocumentQuery>();
            FileExtensionTypeEnum = FileExtensionTypeEnum.Pdf;
        }

        /// <summary>
        /// Runs the default constructor first so the handlers are wired and the defaults set, then
        /// CopyBy takes values from the source draft.
        /// </summary>
        public DraftDocument(DraftDocument draft) : this()
        {
            CopyBy(draft);
        }

        /// <summary>
        /// Not a table field. It is held in memory and written by the after-add and after-update
        /// handlers, and FillQueries replaces it from the database.
        /// </summary>
        public List<DraftDocumentQuery> Queries { get; set; }

        public int Id
        {
            set => m_ID.Value = value;
            get => m_ID.GetInt32();
        }

        public string Name
        {
            set => m_Name.Value = value;
            get => m_Name.GetString();
        }

        public int ArchiveId
        {
            set => m_ArchiveID.Value = value;
            get => m_ArchiveID.GetInt32();
        }

        public int Type
        {
            set => m_Type.Value = value;
            get => m_Type.GetInt32();
        }
        public DraftDocumentTypeEnum TypeEnum
        {
            set => m_Type.Value = (int)value;
            get => (DraftDocumentTypeEnum)m_Type.GetInt32();
        }

        public int SignProviderId
        {
            set => m_SignProviderId.Value = value;
            get => m_SignProviderId.GetInt32();
        }

        public string SignProviderName
        {
            set => m_SignProviderName.Value = value;
            get => m_SignProviderName.GetString();
        }

        public bool UseQuery
        {
            set => m_UseQuery.Value = value;
            get => m_UseQuery.GetBoolean();
        }

        public int FileExtensionType
        {
            set => m_FileExtensionType.Value = value;
            get => m_FileExtensionType.GetInt32();
        }

        public FileExtensionTypeEnum FileExtensionTypeEnum
        {
            set => m_FileExtensionType.Value = (int)value;
            get => (FileExtensionTypeEnum)m_FileExtensionType.GetInt32();
        }

        /// <summary>
        /// Sets the key field first so the parameterless GetByKey call sees this id.
        /// </summary>
        public bool GetByKey(int id)
        {
            Id = id;
            return GetByKey();
        }
        
        /// <summary>
        /// Not a table field. It holds the file between loading and saving, and
        /// SaveArchiveAndReturnId reads it to decide whether to create, overwrite or delete the
        /// linked Archive.
        /// </summary>
        public MemoryStream ArchiveStream { get; set; }

        /// <summary>
        /// Loads every draft, then does one Archive lookup per draft with a positive ArchiveId; a
        /// draft whose lookup returns null keeps a null ArchiveStream.
        /// </summary>
        public List<DraftDocument> GetAll()
        {
            List<DraftDocument> list = DBContractOne.GetAll<DraftDocument>();

            foreach (var draft in list)
            {
                if (draft.ArchiveId > 0)
                {
                    var archive = DBContractOne.GetByKey<Archive>(draft.ArchiveId);
                    if (archive != null)
                        draft.ArchiveStream = archive.File;
                }
            }
            
            return list;
        }

        /// <summary>
        /// Fills ArchiveStream from the linked Archive; when the lookup returns null, it throws a
        /// localized message that asks the user to edit the draft so a file is created.
        /// </summary>
        public void GetArchive()
        {
            Archive archive = DBContractOne.GetByKey<Archive>(ArchiveId);
            if (0m.Equals(ArchiveId) || archive == null)
                throw new Exception(LanguageExtension.i18n("Não encontrado arquivo vinculado à minuta selecionada.{0}Edite a minuta para criar um arquivo."));

            ArchiveStream = archive.File;
        }
        
        #region Struct
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DraftDocument");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string ArchiveId = "archiveID";
            public static readonly string Type = "Type";
            public static readonly string SignProviderId = "SignProviderId";
            public static readonly string SignProviderName = "SignProviderName";
            public static readonly string UseQuery = "UseQuery";
            public static readonly string FileExtensionType = "FileExtensionType";
        }

        public struct Description
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            public static readonly string ArchiveId = LanguageExtension.i18n("archiveID");
            public static readonly string Type = LanguageExtension.i18n("Tipo");
            public static readonly string SignProviderId = LanguageExtension.i18n("Cód. Prov. Ass. Digital");
            public static readonly string SignProviderName = LanguageExtension.i18n("Provedor de Assinatura Digital");
            public static readonly string UseQuery = "Utiliza Consulta";
            public static readonly string FileExtensionType = "Tipo da Extensão do Arquivo";
        } 
        #endregion

        #region Overrides

        /// <summary>
        /// Validation runs before SaveArchiveAndReturnId, so a rejected draft writes no archive;
        /// the returned id is assigned before the row is written, so the row stores the current
        /// archive link.
        /// </summary>
        private void DraftDocument_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ArchiveId = SaveArchiveAndReturnId();
        }

        /// <summary>
        /// Same sequence as before an update: validate, then store the file and record its id in
        /// ArchiveId.
        /// </summary>
        private void DraftDocument_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ArchiveId = SaveArchiveAndReturnId();
        }

        /// <summary>
        /// Each query gets this draft's Id as its DraftDocumentId before SaveLines, so the queries
        /// point at the row just stored.
        /// </summary>
        private void DraftDocument_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Queries.ForEach(c => c.DraftDocumentId = Id);
            DBContractOne.SaveLines(Queries);
        }

        /// <summary>
        /// Repeats the add-time stamping so that queries added while editing are linked to the
        /// existing draft Id.
        /// </summary>
        private void DraftDocument_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Queries.ForEach(c => c.DraftDocumentId = Id);
            DBContractOne.SaveLines(Queries);
        }

        /// <summary>
        /// Deletes the linked Archive when the lookup finds one. It then reloads the queries from
        /// the database instead of using the in-memory Queries, so stored queries that were never
        /// loaded are removed too.
        /// </summary>
        private void DraftDocument_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            Archive archive = DBContractOne.GetByKey<Archive>(ArchiveId);
            if (archive != null)
                archive.Remove();

            FillQueries();
            Queries.ForEach(m => m.Remove());
        }
        #endregion

        /// <summary>
        /// Replaces Queries with the DraftDocumentQuery rows whose DraftDocumentId equals this
        /// draft's Id, so Id must be set first.
        /// </summary>
        public void FillQueries()
        {
            Queries = DBContractOne.GetAll<DraftDocumentQuery>(new KeyValuePair<string, object>(DraftDocumentQuery.FieldsName.DraftDocumentId, Id));
        }

        /// <summary>
        /// Picks one of four cases. With no stream and no archive id, it returns 0. With no stream
        /// but an archive id, it deletes that archive and returns 0, so clearing ArchiveStream
        /// before a save deletes and unlinks the file. With a stream and ArchiveId 0, it creates a
        /// new Archive. With a stream and an existing id, it overwrites that archive's file.
        /// Example: ArchiveStream set and ArchiveId 0 leads to file.Add(), and the new archive's Id
        /// is returned.
        /// </summary>
        private int SaveArchiveAndReturnId()
        {
            if (ArchiveStream == null && ArchiveId == 0)
                return 0;

            if (ArchiveStream == null && ArchiveId != 0)
            {
                var archive = DBContractOne.GetByKey<Archive>(ArchiveId);
                if (archive != null)
                    archive.Remove();

                return 0;
            }
            
            Archive file;
            if (ArchiveId == 0)
            {
                file = DBContractOne.CreateObject<Archive>();
                file.File = ArchiveStream;
                // A new archive gets the same text as file name and directory name, chosen by
                // TypeEnum: contract drafts get the contract label, and any other type gets the
                // installment label.
                file.FileName = file.DirectoryName =  TypeEnum == DraftDocumentTypeEnum.Contract 
                    ? LanguageExtension.i18n("Minuta de Contrato") 
                    : LanguageExtension.i18n("Minuta de Parcela");

                file.FileDate = DataBaseAdapter.GetServerDate();
                file.Add();
            }
            else
            {
                file = DBContractOne.GetByKey<Archive>(ArchiveId);
                file.File = ArchiveStream;
                // An unchanged record is switched to modify state so the switch below writes the
                // new stream with Update; a record already in insert state is added instead.
                if (file.StateRecord == eState.rsNone)
                    file.SetModifyState();

                switch (file.StateRecord)
                {
                    case eState.rsInsert:
                        file.Add();
                        break;

                    case eState.rsUpdate:
                        file.Update();
                        break;
                }
            }

            return file.Id;
        }
        
        public bool IsDraftContract()
        {
            return TypeEnum == DraftDocumentTypeEnum.Contract;
        }

        public bool IsDraftInstallment()
        {
            return TypeEnum == DraftDocumentTypeEnum.Installment;
        }

        /// <summary>
        /// Both before-save handlers call this, so its exception aborts the add or update; a
        /// contract draft always passes this check.
        /// </summary>
        public void Validate()
        {
            if (!IsDraftContract() && !0m.Equals(SignProviderId))
                throw new Exception(LanguageExtension.i18n("Vínculo com provedor de assinatura permitido apenas para minutas de contrato"));
        }
    }
}
