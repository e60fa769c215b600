/*
 * Maps one row of a contract-level required document to its table and keeps its attachment list
 * and history in step with each save. Each column is a TableAdapterField, read and written through
 * a typed property, and the nested Definition and FieldsName structs supply the table and column
 * names. The constructor subscribes handlers so that every add or update first runs Validate.
 * After the row is written, a history row is inserted and the Attachments list is stamped with
 * this Id and saved with SaveLines. Attachments starts empty and is reloaded from the database
 * only by FillAttachments.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public class ContractDocument : TableAdapter 
    {
        /// <summary>
        /// Auto-increment key with default 0; attachment rows and history rows both refer back to
        /// this value.
        /// </summary>
        private readonly TableAdapterField m_Id                                 = new TableAdapterField(FieldsName.Id                                , FieldsDescription.Id                               , System.Data.DbType.Int32, size: 11, def: 0, isKey: true, isAutoIncrement: true);
        private readonly TableAdapterField m_ContractId                         = new TableAdapterField(FieldsName.ContractId                        , FieldsDescription.ContractId                       , System.Data.DbType.Int32);
        private readonly TableAdapterField m_TypeDocumentId                     = new TableAdapterField(FieldsName.TypeDocumentId                    , FieldsDescription.TypeDocumentId                   , System.Data.DbType.Int32);
        /// <summary>
        /// String column of size 200 with no DbType passed; Validate requires it to be filled.
        /// </summary>
        private readonly TableAdapterField m_Description                        = new TableAdapterField(FieldsName.Description                       , FieldsDescription.Description                      , size: 200);
        private readonly TableAdapterField m_NeedAttach                         = new TableAdapterField(FieldsName.NeedAttach                        , FieldsDescription.NeedAttach                       , System.Data.DbType.Boolean);
        private readonly TableAdapterField m_NeedAttachInTheLastMeasurement     = new TableAdapterField(FieldsName.NeedAttachInTheLastMeasurement    , FieldsDescription.NeedAttachInTheLastMeasurement, System.Data.DbType.Boolean);
        private readonly TableAdapterField m_PaymentBlock                       = new TableAdapterField(FieldsName.PaymentBlock                      , FieldsDescription.PaymentBlock                     , System.Data.DbType.Boolean);

        public ContractDocument() : base(Definition.TableName)
        {
            // Add and update share one handler, so new and existing rows are held to the same
            // Validate rules.
            OnBeforeAdd     += ContractDocument_OnBeforeSave;
            OnBeforeUpdate  += ContractDocument_OnBeforeSave;

            // Starts as an empty list so the after-add and after-update handlers can iterate it
            // even when no attachments were loaded.
            Attachments = new List<ContractDocumentAttach>();

            // A removal writes only a history row; the attachment list is not touched here.
            OnAfterRemove   += ContractDocument_OnAfterAddRemove;
            OnAfterAdd      += ContractDocument_OnAfterAdd;
            OnAfterUpdate   += ContractDocument_OnAfterUpdate;
        }

        private void ContractDocument_OnAfterAddRemove(object sender, TableAdapterEventArgs e)
            => AddHist(this, HistSourceEnum.Contract, "Remoção de documento vinculado".i18n());

        private void ContractDocument_OnAfterAdd(object sender, TableAdapterEventArgs e) 
        {
            AddHist(this, HistSourceEnum.Contract, "Criação de documento vinculado".i18n());

            // This handler runs after the add, so the Id this row received can be copied into
            // every attachment before they are saved. Attachments built before the parent existed
            // would otherwise keep ContractDocumentId 0.
            Attachments.ForEach(c => c.ContractDocumentId = Id);

            SaveLines(Attachments);
        }

        private void ContractDocument_OnAfterUpdate(object sender, TableAdapterEventArgs e) 
        {
            AddHist(this, HistSourceEnum.Contract, "Alteração de documento vinculado".i18n());

            // Repeating the link on update covers attachments appended to the list after the
            // document was first saved.
            Attachments.ForEach(c => c.ContractDocumentId = Id);

            SaveLines(Attachments);
        }

        private void ContractDocument_OnBeforeSave(object Sender, TableAdapterEventArgs e) 
        {
            Validate();
        }

        /// <summary>
        /// Snapshots the document's current column values into a new ContractDocumentHist row and
        /// inserts it at once with Add, apart from the document's own save. LineId is always 0, and
        /// the text is whatever already translated message the caller passes.
        /// </summary>
        private void AddHist(ContractDocument document, HistSourceEnum source, string historic) 
        {
            ContractDocumentHist contractDocumentHist = DBContractOne.CreateObject<ContractDocumentHist>();

            contractDocumentHist.ContractDocumentId         = document.Id;
            contractDocumentHist.ContractId                 = document.ContractId;
            contractDocumentHist.TypeDocumentId             = document.TypeDocumentId;
            contractDocumentHist.NeedAttach                 = document.NeedAttach;
            contractDocumentHist.Description                = document.Description;
            contractDocumentHist.NeedAttachInTheLastMeasurement = document.NeedAttachInTheLastMeasurement;
            contractDocumentHist.PaymentBlock = document.PaymentBlock;

            contractDocumentHist.LineId     = 0;
            contractDocumentHist.Hist       = historic;
            contractDocumentHist.SourceEnum = source;
            contractDocumentHist.Add();
        }

        /// <summary>
        /// Calls the parameterless constructor first so the handlers are subscribed and Attachments
        /// exists before CopyBy copies values from the given document.
        /// </summary>
        public ContractDocument(ContractDocument pContractDocument) : this() => CopyBy(pContractDocument);

        public struct Definition {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractDocument");
        }
        public struct FieldsName 
        {
            /// <summary>
            /// Each name equals its property name via nameof; for example, FieldsName.ContractId is
            /// "ContractId", so column names follow property renames.
            /// </summary>
            public static readonly string Id                                    = nameof(Id);
            public static readonly string ContractId                            = nameof(ContractId);
            public static readonly string TypeDocumentId                        = nameof(TypeDocumentId);
            public static readonly string Description                           = nameof(Description);
            public static readonly string NeedAttach                            = nameof(NeedAttach);
            public static readonly string NeedAttachInTheLastMeasurement        = nameof(NeedAttachInTheLastMeasurement);
            public static readonly string PaymentBlock                          = nameof(PaymentBlock);
        }

        public struct FieldsDescription           
        {
            /// <summary>
            /// Captions go through i18n once, when the struct's static fields are initialised.
            /// </summary>
            public static readonly string Id                                    = "Código".i18n();
            public static readonly string ContractId                            = "Contrato".i18n();
            public static readonly string TypeDocumentId                        = "Tipo de Documento".i18n();
            public static readonly string Description                           = "Descrição".i18n();
            public static readonly string NeedAttach                            = "Obrigar anexo na medição".i18n();
            public static readonly string NeedAttachInTheLastMeasurement        = "Obg. Anexo na últ. medição".i18n();
            public static readonly string PaymentBlock                          = "Bloqueio de Pagamento".i18n();
        }

        public int Id 
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractId 
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        public int TypeDocumentId 
        {
            get => m_TypeDocumentId.GetInt32();
            set => m_TypeDocumentId.Value = value;
        }

        public string Description 
        {
            get => m_Description.GetString();
            set => m_Description.Value = value;
        }

        public bool NeedAttach 
        {
            get => m_NeedAttach.GetBoolean();
            set => m_NeedAttach.Value = value;
        }

        public bool NeedAttachInTheLastMeasurement 
        {
            get => m_NeedAttachInTheLastMeasurement.GetBoolean();
            set => m_NeedAttachInTheLastMeasurement.Value = value;
        }

        public bool PaymentBlock 
        {
            get => m_PaymentBlock.GetBoolean();
            set => m_PaymentBlock.Value = value;
        }

        /// <summary>
        /// Replaces Attachments with every ContractDocumentAttach whose ContractDocumentId equals
        /// this Id. Call it after Id is set, because with Id 0 it queries for attachments linked to
        /// 0.
        /// </summary>
        public void FillAttachments()
            => Attachments = DBContractOne.GetAll<ContractDocumentAttach>(new KeyValuePair<string, object>(ContractDocumentAttach.FieldsName.ContractDocumentId, Id));

        /// <summary>
        /// The setter is private, so callers change the list's content rather than replacing it;
        /// only the constructor and FillAttachments assign it.
        /// </summary>
        public List<ContractDocumentAttach> Attachments 
        {
            get;
            private set;
        }

        /// <summary>
        /// Called from the before-add and before-update handler, so a missing contract or
        /// description raises an ArgumentException before the row is written.
        /// </summary>
        public void Validate() 
        {
            // A ContractId of 0 is treated as no contract.
            if (ContractId == 0)
                throw new ArgumentException("Não definido id do contrato.".i18n());

            // Only null and "" fail; a description made only of spaces passes.
            if (string.IsNullOrEmpty(Description)) throw new ArgumentException("Não definido descrição do documento requerido.".i18n());
        }
    }
}
