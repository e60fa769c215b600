/*
 * Maps a link between a contract attachment and a document in an external integration. The link is
 * recorded by an integration identifier, a document key and the date it was added. Validate is
 * hooked only to the before-add event, so rows are checked when inserted but not when updated.
 * Both identifiers are kept as plain strings.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using System;

namespace ContractOne.DI.Contracts
{
    public class ContractDocumentAttachIntegrator : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachIntegrator");
        }

        public struct FieldsName
        {
            public static readonly string Id                        = nameof(Id);
            public static readonly string DocumentIntegrationId     = nameof(DocumentIntegrationId);
            public static readonly string ContractDocumentAttachId  = nameof(ContractDocumentAttachId);
            public static readonly string DateAdd                   = nameof(DateAdd);
            public static readonly string DocumentKey               = nameof(DocumentKey);
        }
        public struct FieldsDescription
        {
            public static readonly string Id                        = "Nº";
            public static readonly string DocumentIntegrationId     = "Nº Doc. Integrador";
            public static readonly string ContractDocumentAttachId  = "Nº Anexo do Contrato";
            public static readonly string DateAdd                   = "Data de Adição";
            public static readonly string DocumentKey               = "Número do Documento";
        }

        private readonly TableAdapterField m_Id                         = new TableAdapterField(FieldsName.Id                        , FieldsDescription.Id                  , DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocumentIntegrationId      = new TableAdapterField(FieldsName.DocumentIntegrationId     , FieldsDescription.DocumentIntegrationId , 50);
        
        private readonly TableAdapterField m_ContractDocumentAttachId   = new TableAdapterField(FieldsName.ContractDocumentAttachId  , FieldsDescription.ContractDocumentAttachId, DbType.Int32);
        private readonly TableAdapterField m_DateAdd                    = new TableAdapterField(FieldsName.DateAdd                  , FieldsDescription.DateAdd             , DbType.DateTime);
        private readonly TableAdapterField m_DocumentKey                = new TableAdapterField(FieldsName.DocumentKey              , FieldsDescription.DocumentKey         , 50);

        public ContractDocumentAttachIntegrator() : base(Definition.TableName)
        {
            // Only adds are guarded; an update can store values that Validate would reject.
            OnBeforeAdd += ContractDocumentAttachIntegrator_OnBeforeAdd;
        }

        /// <summary>
        /// Runs the parameterless constructor first so the copy also gets the before-add handler,
        /// then CopyBy applies the given row's values.
        /// </summary>
        public ContractDocumentAttachIntegrator(ContractDocumentAttachIntegrator contractDocumentAttachIntegrator) : this()
        {
            CopyBy(contractDocumentAttachIntegrator);
        }

        private void ContractDocumentAttachIntegrator_OnBeforeAdd(object? sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
        /// <summary>
        /// Identifier from the integration side, kept as text and required by Validate.
        /// </summary>
        public string DocumentIntegrationId
        {
            get => m_DocumentIntegrationId.GetString();
            set => m_DocumentIntegrationId.Value = value;
        }

        public int ContractDocumentAttachId
        {
            get => m_ContractDocumentAttachId.GetInt32();
            set => m_ContractDocumentAttachId.Value = value;
        }

        /// <summary>
        /// This class never fills the date; Validate rejects DateTime.MinValue, so callers must set
        /// it before Add.
        /// </summary>
        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        /// <summary>
        /// DocumentKey is not checked by Validate, so it may be saved empty.
        /// </summary>
        public string DocumentKey
        {
            get => m_DocumentKey.GetString();
            set => m_DocumentKey.Value = value;
        }

        /// <summary>
        /// Raises a plain Exception with a fixed message on the first rule that fails, so only one
        /// problem is reported per call.
        /// </summary>
        public void Validate() 
        {
            // Only null and "" are rejected; a value made only of spaces passes.
            if (string.IsNullOrEmpty(DocumentIntegrationId))
                throw new Exception("Nº do documento integrador não informado");

            if (0m.Equals(ContractDocumentAttachId))
                throw new Exception("Nº do anexo do contrato");

            // DateTime.MinValue counts as unset, so a date never assigned stops the insert.
            if (DateTime.MinValue.Equals(DateAdd))
                throw new Exception("Data de adição não informada");

        }

    }
}
