/*
 * Describes a table adapter whose rows hold six fields: an integer Id, an attachment number, a
 * contact number, a name, a user code and a user type. Each private TableAdapterField is built
 * from a column name in FieldsName and a label in FieldsDescription. The public properties read
 * these fields through GetInt32 or GetString and write them through Value. StatusEnum is a second
 * view of the user-type field, so it and UserType share one stored value.
 */
#region Framework of TaskSAP

using ContractOne.Common;
using ContractOne.Common.Extentions;
using Obberel.DI;
using System.Data;

#endregion

namespace ContractOne.DI.Contracts
{
    #region ContractDocumentAttachSigner

    public class ContractDocumentAttachSigner : TableAdapter
    {
        #region Atributos

        /// <summary>
        /// Id is the only field built with the extra positional arguments after its DbType, while
        /// the other fields rely on the constructor's defaults for those.
        /// </summary>
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_ContractDocumentAttachId =
            new(FieldsName.ContractDocumentAttachId, FieldsDescription.ContractDocumentAttachId, DbType.Int32);

        private readonly TableAdapterField m_CntctCode =
            new(FieldsName.CntctCode, FieldsDescription.CntctCode, DbType.Int32);

        /// <summary>
        /// Name and USER_CODE give no DbType, only a length of 50, and their properties read them
        /// with GetString.
        /// </summary>
        private readonly TableAdapterField m_Name =
            new(FieldsName.Name, FieldsDescription.Name, length: 50);

        private readonly TableAdapterField m_USER_CODE =
            new(FieldsName.USER_CODE, FieldsDescription.USER_CODE, length: 50);

        private readonly TableAdapterField m_UserType =
            new(FieldsName.UserType, FieldsDescription.UserType, DbType.Int32);

        #endregion

        /// <summary>
        /// The table name comes from Definition, and passing false to preventDadaBaseLoad leaves
        /// database loading enabled.
        /// </summary>
        public ContractDocumentAttachSigner() : base(Definition.TableName, preventDadaBaseLoad: false)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table name and fields are in place
        /// before the base CopyBy receives the source signer.
        /// </summary>
        public ContractDocumentAttachSigner(ContractDocumentAttachSigner attachSigner) : this()
        {
            base.CopyBy(attachSigner);
        }

        #region Definition / Description Table and Fields

        /// <summary>
        /// TableName is computed once through Prefix.DefaultTableName and is shared by every
        /// instance.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachSigner");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";

            public static readonly string ContractDocumentAttachId = "ContractDocumentAttachId";

            public static readonly string CntctCode = "CntctCode";

            public static readonly string Name = "Name";

            public static readonly string USER_CODE = "USER_CODE";

            public static readonly string UserType = "UserType";
        }

        /// <summary>
        /// These are Portuguese display labels. Each one is paired inside a field initializer with
        /// the FieldsName entry of the same name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";

            public static readonly string ContractDocumentAttachId = "Nº Anexo do Contrato";

            public static readonly string CntctCode = "Nº do Contato";

            public static readonly string Name = "Nome";

            public static readonly string USER_CODE = "Codigo do Usuario";

            public static readonly string UserType = "Tipo de Usuário";
        }

        #endregion
        #region Propertys

        /// <summary>
        /// Representa o Id da tabela
        /// </summary>
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        /// <summary>
        /// Representa o número do Anexo do Contrato
        /// </summary>
        public int ContractDocumentAttachId
        {
            get => m_ContractDocumentAttachId.GetInt32();
            set => m_ContractDocumentAttachId.Value = value;
        }

        /// <summary>
        /// Representa o número do contato
        /// </summary>
        public int CntctCode
        {
            get => m_CntctCode.GetInt32();
            set => m_CntctCode.Value = value;
        }

        /// <summary>
        /// Representa o Nome do usuário Assinante
        /// </summary>
        public string Name
        {
            get => m_Name.GetString();
            set => m_Name.Value = value;
        }

        /// <summary>
        /// Representa o USER_CODE do WebUser do SAP
        /// </summary>
        public string USER_CODE
        {
            get => m_USER_CODE.GetString();
            set => m_USER_CODE.Value = value;
        }

        /// <summary>
        /// Representa o tipo de usuario que recebe o email
        /// </summary>
        public int UserType
        {
            get => m_UserType.GetInt32();
            set => m_UserType.Value = value;
        }

        /// <summary>
        /// Representa o tipo de usuario que recebe o email
        /// </summary>
        public Settings.EmailManagers.EmailManagerSendUserTypeEnum StatusEnum
        {
            // The getter casts the stored integer, so a value with no matching enum member still
            // casts without error. The setter writes through UserType, so setting a member whose
            // underlying value is 2 makes UserType read 2.
            get => (Settings.EmailManagers.EmailManagerSendUserTypeEnum)UserType;
            set => UserType = value.To<int>();
        }
        #endregion
    }
    #endregion
}
