/*
 * Describes one signer as a TableAdapter row: partner contact code, names, card code, e-mail, user
 * code and user type. Each value is held in a TableAdapterField with a column name from
 * FieldsName, a localized caption from FieldsDescription, and a type or length. Properties read
 * and write those fields. DigitalSignatureTag and GetFullName are computed from them, and
 * StatusEnum views UserType as an EmailManagerSendUserTypeEnum. Create is empty.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.EmailManagers;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderSigner : TableAdapter
    {
        private TableAdapterField m_CntctCode = new TableAdapterField(FieldsName.CntctCode, FieldsDescription.CntctCode, DbType.Int32);
        /// <summary>
        /// The numbers 50, 15 and 100 are string field lengths. CntctCode and UserType are declared
        /// as Int32 fields instead.
        /// </summary>
        private TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 50);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private TableAdapterField m_FirstName = new TableAdapterField(FieldsName.FirstName, FieldsDescription.FirstName, 50);
        private TableAdapterField m_MiddleName = new TableAdapterField(FieldsName.MiddleName, FieldsDescription.MiddleName, 50);
        private TableAdapterField m_LastName = new TableAdapterField(FieldsName.LastName, FieldsDescription.LastName, 50);
        private TableAdapterField m_E_MailL = new TableAdapterField(FieldsName.E_MailL, FieldsDescription.E_MailL, 100);
        private readonly TableAdapterField m_USER_CODE = new TableAdapterField(FieldsName.USER_CODE, FieldsDescription.USER_CODE, 50);
        private readonly TableAdapterField m_UserType = new TableAdapterField(FieldsName.UserType, FieldsDescription.UserType, DbType.Int32);

        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string CntctCode = "CntctCode";
            public static readonly string Name = "Name";
            public static readonly string CardCode = "CardCode";
            public static readonly string FirstName = "FirstName";
            public static readonly string MiddleName = "MiddleName";
            public static readonly string LastName = "LastName";
            public static readonly string E_MailL = "E_MailL";
            public static readonly string USER_CODE = "USER_CODE";
            /// <summary>
            /// DigitalSignatureTag has a name and a caption but no backing field; its value is
            /// computed.
            /// </summary>
            public static readonly string DigitalSignatureTag = "DigitalSignatureTag";
            public static readonly string UserType = "UserType";
        }

        public struct FieldsDescription
        {
            public static readonly string CntctCode = "Nº do Contato".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string CardCode = "Nº do Parceiro".i18n();
            public static readonly string FirstName = "Primeiro nome".i18n();
            public static readonly string MiddleName = "Segundo nome".i18n();
            public static readonly string LastName = "Sobrenome".i18n();
            public static readonly string E_MailL = "E-mail".i18n();
            /// <summary>
            /// Unlike the other captions, USER_CODE and UserType are not passed through i18n.
            /// </summary>
            public static readonly string USER_CODE = "Codigo do Usuario";
            public static readonly string DigitalSignatureTag = "Tag Assinatura Digital".i18n();
            public static readonly string UserType = "Tipo de Usuário";
        }

        public int CntctCode
        { get { return m_CntctCode.GetInt32(); } set { m_CntctCode.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string FirstName { get { return m_FirstName.GetString(); } set { m_FirstName.Value = value; } }
        public string MiddleName { get { return m_MiddleName.GetString(); } set { m_MiddleName.Value = value; } }
        public string LastName { get { return m_LastName.GetString(); } set { m_LastName.Value = value; } }
        public string E_MailL { get { return m_E_MailL.GetString(); } set { m_E_MailL.Value = value; } }
        /// <summary>
        /// Wraps the contact code and card code in double asterisks. For example, CntctCode 12 with
        /// CardCode C001 gives **12C001**.
        /// </summary>
        public string DigitalSignatureTag => $"**{CntctCode}{CardCode}**";
        /// <summary>
        /// Joins the non-empty middle and last names with single spaces. First "Ana", an empty
        /// middle name and Last "Lima" give "Ana Lima". FirstName is used as is, so an empty first
        /// name with Last "Lima" gives " Lima" with a leading space.
        /// </summary>
        public string GetFullName()
        {
            var middleNameText = !string.IsNullOrEmpty(MiddleName) ? " " + MiddleName : "";
            var lastNameText = !string.IsNullOrEmpty(LastName) ? " " + LastName : "";
            return FirstName + middleNameText + lastNameText;
        }

        public string USER_CODE { get { return m_USER_CODE.GetString(); } set { m_USER_CODE.Value = value; } }
        public int UserType { get { return m_UserType.GetInt32(); } set { m_UserType.Value = value; } }
        /// <summary>
        /// Casts the stored integer to the enum on read and converts back with To&lt;int&gt; on
        /// write, so this property and UserType share one field.
        /// </summary>
        public EmailManagerSendUserTypeEnum StatusEnum { get { return (EmailManagerSendUserTypeEnum)UserType; } set { UserType = value.To<int>(); } }
    }
}
