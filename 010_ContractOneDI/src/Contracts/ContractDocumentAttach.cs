/*
 * Maps one attachment of a contract document, together with the file it carries and its signers,
 * and handles the status and source codes stored as integers. A new attachment starts with an
 * empty in-memory stream, an empty signer list and status Open. Before the add, SaveArchives
 * stores the stream as a separate Archive row and keeps that row's Id in ArchiveId. After an add
 * or update, a history row is written and each signer is linked to this Id and saved. Removal
 * reloads the signers from the database and deletes them, and FillArchive and FillSigners load
 * related data on demand.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.DI.Contracts
{
    public class ContractDocumentAttach : TableAdapter 
    {
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractDocumentAttach");
        }
        public struct FieldsName 
        {
            public static readonly string Id                    = nameof(Id);
            public static readonly string ContractDocumentId    = nameof(ContractDocumentId);
            public static readonly string FileName              = nameof(FileName);
            public static readonly string ExtensionFile         = nameof(ExtensionFile);
            public static readonly string ArchiveId             = nameof(ArchiveId);
            public static readonly string ReleaseDate           = nameof(ReleaseDate);
            public static readonly string Status                = nameof(Status);
            public static readonly string Source                = nameof(Source);
            public static readonly string SignProviderId        = nameof(SignProviderId);
            public static readonly string SignProviderName      = nameof(SignProviderName);
        }

        public struct FieldsDescription
        {
            public static readonly string Id                    = "Nº".i18n();
            public static readonly string ContractDocumentId    = "Nº Doc".i18n();
            public static readonly string FileName              = "Arquivo".i18n();
            public static readonly string ExtensionFile         = "Tipo arquivo".i18n();
            public static readonly string ArchiveId             = "Nº arquivo".i18n();
            public static readonly string ReleaseDate           = "Data de assinatura digital".i18n();
            public static readonly string Status                = "Status".i18n();
            public static readonly string Source                = "Origem".i18n();
            public static readonly string SignProviderId        = "Código prov. de assinatura".i18n();
            public static readonly string SignProviderName      = "Nome prov. de assinatura".i18n();
        }

        /// <summary>
        /// Auto-increment key; signers and history rows point back to it, and FillSigners filters
        /// on it.
        /// </summary>
        private readonly TableAdapterField m_Id                 = new TableAdapterField(FieldsName.Id                , FieldsDescription.Id                  , System.Data.DbType.Int32, size: 11, def: 0, isKey: true, isAutoIncrement: true);
        private readonly TableAdapterField m_ContractDocumentId = new TableAdapterField(FieldsName.ContractDocumentId, FieldsDescription.ContractDocumentId  , System.Data.DbType.Int32);
        private readonly TableAdapterField m_ExtensionFile      = new TableAdapterField(FieldsName.ExtensionFile     , FieldsDescription.ExtensionFile       , size: 100);
        private readonly TableAdapterField m_FileName           = new TableAdapterField(FieldsName.FileName          , FieldsDescription.FileName            , size: 200);
        /// <summary>
        /// Key of the Archive row holding the file bytes. SaveArchives sets it for a new row, and
        /// FillArchive and the delete path use it to find that archive.
        /// </summary>
        private readonly TableAdapterField m_ArchiveId          = new TableAdapterField(FieldsName.ArchiveId         , FieldsDescription.ArchiveId           , System.Data.DbType.Int32);
        private readonly TableAdapterField m_ReleaseDate        = new TableAdapterField(FieldsName.ReleaseDate       , FieldsDescription.ReleaseDate         , System.Data.DbType.DateTime);
        private readonly TableAdapterField m_Status             = new TableAdapterField(FieldsName.Status            , FieldsDescription.Status              , System.Data.DbType.Int32);
        private readonly TableAdapterField m_Source             = new TableAdapterField(FieldsName.Source            , FieldsDescription.Source              , System.Data.DbType.Int32);
        private readonly TableAdapterField m_SignProviderId     = new TableAdapterField(FieldsName.SignProviderId    , FieldsDescription.SignProviderId      , System.Data.DbType.Int32);
        private readonly TableAdapterField m_SignProviderName   = new TableAdapterField(FieldsName.SignProviderName  , FieldsDescription.SignProviderName    , size: 200);

        public ContractDocumentAttach() : base(Definition.TableName)
        {
            // An empty stream rather than null, so a new attachment given no file fails
            // SaveArchives at the length check with "Arquivo inválido" rather than at the null
            // check.
            Archive                         = new MemoryStream();
            Signers                         = new List<ContractDocumentAttachSigner>();

            OnBeforeAdd                     += ContractDocumentAttach_OnBeforeAdd;
            OnBeforeRemove                  += ContractDocumentAttach_OnBeforeRemove;
            OnAfterAdd                      += ContractDocumentAttach_OnAfterAdd;
            OnAfterUpdate                   += ContractDocumentAttach_OnAfterUpdate;

            // Every instance built through this constructor, the copy constructor included, starts
            // with status Open until something assigns another.
            SetStatusOpen();
        }

        /// <summary>
        /// Runs before the row is written so that, for a new row, ArchiveId is already filled when
        /// the attachment is inserted.
        /// </summary>
        private void ContractDocumentAttach_OnBeforeAdd(object sender, TableAdapterEventArgs e)
            => SaveArchives();

        /// <summary>
        /// Runs before removal so the signers can still be looked up by this Id. They are reloaded
        /// from the database, not taken from memory, and every one is marked deleted. A row removed
        /// as deleted also removes its archive.
        /// </summary>
        private void ContractDocumentAttach_OnBeforeRemove(object sender, TableAdapterEventArgs e) 
        {
            // Written first, while the row still exists with its values intact, so the history
            // keeps the attachment as it was.
            AddHist(this, HistSourceEnum.Contract, "Remoção de anexo do contrato".i18n());

            // Replaces whatever Signers held in memory with the rows stored for this Id, so
            // signers that were only added to the list are not affected.
            FillSigners();
            Signers.ForEach(c => c.StateRecord = eState.subDeleted);

            // Saves every reloaded signer in the subDeleted state while this attachment row still
            // exists.
            SaveLines(Signers);

            // SaveArchives removes the Archive row only when this row's StateRecord is subDeleted
            // at this point; in Browse or Modified it leaves the archive alone.
            SaveArchives();
        }
        private void ContractDocumentAttach_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, "Criação de anexo do contrato".i18n());

            // The Id is known only after the add, so signers created together with the attachment
            // are linked here before SaveLines writes them.
            Signers.ForEach(c => c.ContractDocumentAttachId = Id);

            SaveLines(Signers);
        }
        private void ContractDocumentAttach_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, "Alteração de anexo do contrato".i18n());

            // Re-linking on update also covers signers appended to the list after the first save.
            Signers.ForEach(c => c.ContractDocumentAttachId = Id);

            SaveLines(Signers);
        }
        /// <summary>
        /// Inserts a ContractDocumentAttachHist snapshot at once with Add. Only the fields assigned
        /// below are copied, so ArchiveId, Source and SignProviderId do not reach the history.
        /// </summary>
        private void AddHist(ContractDocumentAttach document, HistSourceEnum source, string historic) 
        {
            ContractDocumentAttachHist attachHist = DBContractOne.CreateObject<ContractDocumentAttachHist>();

            attachHist.ContractDocumentAttachId = document.Id;
            attachHist.ContractDocumentId       = document.ContractDocumentId;
            attachHist.FileName                 = document.FileName;
            attachHist.ExtensionFile            = document.ExtensionFile;
            attachHist.Status                   = document.Status;
            attachHist.SignProviderName         = document.SignProviderName;

            // ReleaseDate is copied only when Verify.IsValidDate accepts it; otherwise the history
            // row keeps its own value for that field.
            if (Verify.IsValidDate(document.ReleaseDate))
                attachHist.ReleaseDate = document.ReleaseDate;

            attachHist.LineId                   = 0;
            attachHist.Hist                     = historic;
            attachHist.SourceEnum               = source;
            attachHist.Add();
        }

        /// <summary>
        /// Runs the parameterless constructor first so the handlers, the empty stream and the
        /// signer list exist before CopyBy applies the given attachment's values.
        /// </summary>
        public ContractDocumentAttach(ContractDocumentAttach pContractDocumentAttach) : this() => CopyBy(pContractDocumentAttach);

        private void SaveArchives() 
        {
            // Only New and subDeleted do work; Browse, Modified and any state without a case leave
            // the archive as it is.
            switch (StateRecord)
            {
                case eState.Browse: break;
                case eState.New:
                {
                    // A null Archive raises "Arquivo não informado", and a zero-length one, such
                    // as the stream the constructor creates, raises "Arquivo inválido" below.
                    if (Archive == null)
                        throw new Exception("Arquivo não informado".i18n());

                    if (((decimal)Archive.Length) == 0m)
                        throw new Exception("Arquivo inválido".i18n());

                    // The file goes into its own Archive row, with FileName used as both file name
                    // and directory name, dated by the database server's clock.
                    Archives.Archive archive    = DBContractOne.CreateObject<Archives.Archive>();
                    
                    archive.File                = Archive;
                    archive.FileName            = FileName;
                    archive.DirectoryName       = FileName;
                    archive.FileDate            = DataBaseAdapter.GetServerDate();
                    
                    archive.Add();

                    // Read after archive.Add so the archive's Id is available; because this runs
                    // before the attachment is inserted, the value is saved with the row.
                    ArchiveId                   = archive.Id;                    
                }
                break;
                case eState.Modified: break;
                case eState.subDeleted:
                {
                    // If GetByKey finds no archive, nothing is removed and no error is raised.
                    Archives.Archive archive = DBContractOne.GetByKey<Archives.Archive>(ArchiveId);
                    if (archive != null) archive.Remove();
                }
                break;
            }
        }

        /// <summary>
        /// Unlike ContractDocument.Attachments, this setter is public; whatever list is assigned
        /// here is what the after-add and after-update handlers save.
        /// </summary>
        public List<ContractDocumentAttachSigner> Signers 
        {
            get;
            set;
        }
        public int Id 
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
        public int ContractDocumentId 
        {
            get => m_ContractDocumentId.GetInt32();
            set => m_ContractDocumentId.Value = value;
        }
        public string ExtensionFile 
        {
            get => m_ExtensionFile.GetString();
            set => m_ExtensionFile.Value = value;
        }
        public int ArchiveId 
        {
            get => m_ArchiveId.GetInt32();
            set => m_ArchiveId.Value = value;            
        }
        public string FileName
        {
            get => m_FileName.GetString();
            set => m_FileName.Value = value;
        }
        public DateTime ReleaseDate 
        {
            get => m_ReleaseDate.GetDateTime();
            set => m_ReleaseDate.Value = value;
        }        
        /// <summary>
        /// Stored as an integer. StatusEnum below casts both ways with no range check, so a stored
        /// value that names no member is still read back as that enum type.
        /// </summary>
        public int Status
        {
            get => m_Status.GetInt32();
            set => m_Status.Value = value;
        }
        public ContractDocumentAttachStatusEnum StatusEnum 
        {
            get => (ContractDocumentAttachStatusEnum)Status;
            set => Status = (int)value;
        }
        public int Source 
        {
            get => m_Source.GetInt32();
            set => m_Source.Value = value;
        }
        public ContractDocumentAttachSourceEnum SourceEnum 
        {
            get => (ContractDocumentAttachSourceEnum)Source;
            set => Source = (int)value;
        }
        public int SignProviderId 
        {
            get => m_SignProviderId.GetInt32();
            set => m_SignProviderId.Value = value;
        }
        public string SignProviderName 
        {
            get => m_SignProviderName.GetString();
            set => m_SignProviderName.Value = value;
        }

        /// <summary>
        /// Leaves Archive unchanged when no Archive row has this ArchiveId, so a fresh object keeps
        /// its empty stream.
        /// </summary>
        public void FillArchive() 
        {
            Archives.Archive archive = DBContractOne.GetByKey<Archives.Archive>(ArchiveId);

            if (archive != null) Archive = archive.File;
        }

        /// <summary>
        /// Replaces Signers with every signer row whose ContractDocumentAttachId equals this Id;
        /// with Id 0 it asks for signers linked to 0.
        /// </summary>
        public void FillSigners() 
        =>  Signers = DBContractOne.GetAll<ContractDocumentAttachSigner>(new KeyValuePair<string, object>(ContractDocumentAttachSigner.FieldsName.ContractDocumentAttachId, Id));
        /// <summary>
        /// In-memory file content rather than a table field; it reaches the database only through
        /// the Archive row created in SaveArchives.
        /// </summary>
        public MemoryStream Archive 
        {
            get;
            set;
        }
        /// <summary>
        /// Each check compares the in-memory StatusEnum with one member, so unsaved changes are
        /// reflected too.
        /// </summary>
        public bool IsStatusNone() => ContractDocumentAttachStatusEnum.None.Equals(StatusEnum);
        public bool IsStatusOpen() => ContractDocumentAttachStatusEnum.Open.Equals(StatusEnum);
        public bool IsStatusSent() => ContractDocumentAttachStatusEnum.Sent.Equals(StatusEnum);
        public bool IsStatusSigned() => ContractDocumentAttachStatusEnum.Signed.Equals(StatusEnum);        

        public bool IsSourceNone() => ContractDocumentAttachSourceEnum.None.Equals(SourceEnum);
        public bool IsSourceManual() => ContractDocumentAttachSourceEnum.Manual.Equals(SourceEnum);
        public bool IsSourceDraftDocument() => ContractDocumentAttachSourceEnum.DraftDocument.Equals(SourceEnum);

        /// <summary>
        /// The status setters write the new value without looking at the current one, so any status
        /// can follow any other.
        /// </summary>
        public void SetStatusOpen() 
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Open;
        }

        public void SetStatusSent() 
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Sent;
        }

        public void SetStatusSigned() 
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Signed;
        }
        public void SetStatusCancelled()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Cancelled;
        }

        public void SetStatusDeclined()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Declined;
        }

        /// <summary>
        /// The source setters likewise overwrite Source directly through SourceEnum.
        /// </summary>
        public void SetSourceManual() 
        {
            SourceEnum = ContractDocumentAttachSourceEnum.Manual;
        }

        public void SetSourceDraftDocument() 
        {
            SourceEnum = ContractDocumentAttachSourceEnum.DraftDocument;
        }
    }
}
