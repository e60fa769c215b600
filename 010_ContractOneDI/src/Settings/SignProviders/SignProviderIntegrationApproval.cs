/*
 * Describes a signing-approval record tying an integrator document id to a contract attachment, a
 * provider id, a file name, an attachment status, a document key and a contract. It exposes typed
 * properties over TableAdapterField members and status predicates over
 * ContractDocumentAttachStatusEnum. Unlike the other classes here, it has no table-name
 * definition, no explicit constructor, no validation handlers and an empty Create override.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderIntegrationApproval : TableAdapter
    {
        #region Struct.Fields.Settings
        public struct FieldsName
        {
            public static readonly string DocumentIntegrationId = "DocumentIntegrationId";
            public static readonly string ContractDocumentAttachId = "ContractDocumentAttachId";
            public static readonly string SignProviderId = "SignProviderId";
            public static readonly string FileName = "FileName";
            public static readonly string AttachStatus = "AttachStatus";
            public static readonly string DocumentKey = "DocumentKey";
            public static readonly string ContractId = "ContractId";
        }

        /// <summary>
        /// These labels are plain strings and do not go through i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DocumentIntegrationId = "Nº Doc. Integrador";
            public static readonly string ContractDocumentAttachId = "Nº Anexo do Contrato";
            public static readonly string SignProviderId = "Código prov. de assinatura";
            public static readonly string FileName = "Arquivo";
            public static readonly string AttachStatus = "Status do Anexo";
            public static readonly string DocumentKey = "Número do Documento";
            public static readonly string ContractId = "Contrato";
        }
        #endregion

        /// <summary>
        /// The body is empty and does not call base.Create, so whatever Create does in TableAdapter
        /// does not run for this type.
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// This is stored in a string field sized 50, not an int, so it can hold whatever id format
        /// the integrator returns.
        /// </summary>
        public string DocumentIntegrationId
        {
            get { return m_DocumentIntegrationId.GetString(); }
            set { m_DocumentIntegrationId.Value = value; }
        }

        public int ContractDocumentAttachId
        {
            get { return m_ContractDocumentAttachId.GetInt32(); }
            set { m_ContractDocumentAttachId.Value = value; }
        }

        /// <summary>
        /// This holds an int key of a SignProvider record; nothing in this class checks that the
        /// record exists.
        /// </summary>
        public int SignProviderId
        {
            get { return m_SignProviderId.GetInt32(); }
            set { m_SignProviderId.Value = value; }
        }

        public string FileName
        {
            get { return m_FileName.GetString(); }
            set { m_FileName.Value = value; }
        }

        public int AttachStatus
        {
            get { return m_AttachStatus.GetInt32(); }
            set { m_AttachStatus.Value = value; }
        }

        /// <summary>
        /// This is a cast view over the AttachStatus int, so setting it writes the int column. An
        /// unknown int casts without error and matches none of the predicates below.
        /// </summary>
        public ContractDocumentAttachStatusEnum AttachStatusEnum
        {
            get => (ContractDocumentAttachStatusEnum)AttachStatus;
            set => AttachStatus = (int)value;
        }

        public string DocumentKey
        {
            get { return m_DocumentKey.GetString(); }
            set { m_DocumentKey.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Field initializers run before any constructor body whatever their position in the class,
        /// so the properties above never see these fields unset.
        /// </summary>
        private readonly TableAdapterField m_DocumentIntegrationId = new TableAdapterField(FieldsName.DocumentIntegrationId, FieldsDescription.DocumentIntegrationId, 50);
        private readonly TableAdapterField m_ContractDocumentAttachId = new TableAdapterField(FieldsName.ContractDocumentAttachId, FieldsDescription.ContractDocumentAttachId, DbType.Int32);
        private readonly TableAdapterField m_SignProviderId = new TableAdapterField(FieldsName.SignProviderId, FieldsDescription.SignProviderId, DbType.Int32);
        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
        private readonly TableAdapterField m_AttachStatus = new TableAdapterField(FieldsName.AttachStatus, FieldsDescription.AttachStatus, DbType.Int32);
        private readonly TableAdapterField m_DocumentKey = new TableAdapterField(FieldsName.DocumentKey, FieldsDescription.DocumentKey, 50);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);

        /// <summary>
        /// Each predicate returns true only when AttachStatus casts to its named member, so at most
        /// one of these six is true for any stored value.
        /// </summary>
        public bool IsAttachStatusNone() => ContractDocumentAttachStatusEnum.None.Equals(AttachStatusEnum);
        public bool IsAttachStatusOpen() => ContractDocumentAttachStatusEnum.Open.Equals(AttachStatusEnum);
        public bool IsAttachStatusSent() => ContractDocumentAttachStatusEnum.Sent.Equals(AttachStatusEnum);
        public bool IsAttachStatusSigned() => ContractDocumentAttachStatusEnum.Signed.Equals(AttachStatusEnum);
        public bool IsAttachStatusDeclined() => ContractDocumentAttachStatusEnum.Declined.Equals(AttachStatusEnum);
        public bool IsAttachStatusCancelled() => ContractDocumentAttachStatusEnum.Cancelled.Equals(AttachStatusEnum);
    }
}
