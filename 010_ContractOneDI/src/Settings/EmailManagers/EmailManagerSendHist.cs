/*
 * Maps one row of the e-mail send history table to typed properties. Each private
 * TableAdapterField carries a column name from FieldsName, a label from FieldsDescription, and
 * either a DbType or a size. Each public property reads its field through a typed getter and
 * writes its Value. Definition supplies the table name passed to the base constructor. StatusEnum
 * is a second view of the UserType column as EmailManagerSendUserTypeEnum, whose labelled rows
 * EmailManagerSendUserType defines.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using Obberel.Framework;

namespace ContractOne.DI.Settings.EmailManagers
{
    /// <summary>
    /// The class only declares columns and typed accessors; EmailManagerSendHistService hands out
    /// lists of these objects through its repository.
    /// </summary>
    public class EmailManagerSendHist : TableAdapter
    {
        /// <summary>
        /// Kept public so other code can use the same length that the Message field is declared
        /// with below.
        /// </summary>
        public const int MESSAGE_SIZE = 254;

        /// <summary>
        /// Instance field initializers run before the base constructor, and each one reads the
        /// static FieldsName and FieldsDescription structs, so those structs are initialized before
        /// the first history object is built.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_EmailManagerId = new TableAdapterField(FieldsName.EmailManagerId, FieldsDescription.EmailManagerId, DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        /// <summary>
        /// String columns take an integer size instead of a DbType, as MESSAGE_SIZE on Message
        /// shows; the text columns here range from 60 to 255.
        /// </summary>
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 60);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
        private readonly TableAdapterField m_Email = new TableAdapterField(FieldsName.Email, FieldsDescription.Email, 100);
        private readonly TableAdapterField m_UserType = new TableAdapterField(FieldsName.UserType, FieldsDescription.UserType, DbType.Int32);
        private readonly TableAdapterField m_UserTable = new TableAdapterField(FieldsName.UserTable, FieldsDescription.UserTable, 255);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractStatusId = new TableAdapterField(FieldsName.ContractStatusId, FieldsDescription.ContractStatusId, DbType.Int32);
        private readonly TableAdapterField m_ContractStatusChangeId = new TableAdapterField(FieldsName.ContractStatusChangeId, FieldsDescription.ContractStatusChangeId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_GuaranteePaymentId = new TableAdapterField(FieldsName.GuaranteePaymentId, FieldsDescription.GuaranteePaymentId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_Message = new TableAdapterField(FieldsName.Message, FieldsDescription.Message, MESSAGE_SIZE);

        // #MethodID #Construct - Finalidade: Construir a classe.
        public EmailManagerSendHist() : base(EmailManagerSendHist.Definition.TableName, false)
        { }

        /// <summary>
        /// Getters convert through the field's typed readers (GetInt32, GetDateTime, GetString),
        /// while setters store the raw value with no size or range check in this class.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int EmailManagerId
        {
            get { return m_EmailManagerId.GetInt32(); }
            set { m_EmailManagerId.Value = value; }
        }
        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }
        public string UserCode
        {
            get { return m_UserCode.GetString(); }
            set { m_UserCode.Value = value; }
        }
        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }
        public string Email
        {
            get { return m_Email.GetString(); }
            set { m_Email.Value = value; }
        }
        public string UserTable
        {
            get { return m_UserTable.GetString(); }
            set { m_UserTable.Value = value; }
        }
        public int UserType
        {
            get { return m_UserType.GetInt32(); }
            set { m_UserType.Value = value; }
        }

        /// <summary>
        /// Shares storage with UserType: the getter casts the stored int, and the setter converts
        /// the enum back to int and writes it through UserType, so the two properties always agree.
        /// The cast does not check the range, so a stored number with no enum member comes back as
        /// an unnamed enum value rather than failing.
        /// </summary>
        public EmailManagerSendUserTypeEnum StatusEnum
        {
            get { return (EmailManagerSendUserTypeEnum)UserType; }
            set { UserType = value.To<int>(); }
        }
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }
        public int ContractStatusId
        {
            get { return m_ContractStatusId.GetInt32(); }
            set { m_ContractStatusId.Value = value; }
        }
        public int ContractStatusChangeId
        {
            get { return m_ContractStatusChangeId.GetInt32(); }
            set { m_ContractStatusChangeId.Value = value; }
        }
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }
        public int GuaranteePaymentId
        {
            get { return m_GuaranteePaymentId.GetInt32(); }
            set { m_GuaranteePaymentId.Value = value; }
        }
        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }
        public string Message
        {
            get { return m_Message.GetString(); }
            set { m_Message.Value = value; }
        }

        /// <summary>
        /// TableName is computed once, by Prefix.DefaultTableName from the base name, when the
        /// struct is first used; EmailManagerSendUserType builds its own table name the same way.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("EmailManagerSendHist");
        }
        /// <summary>
        /// Column names handed to the field declarations above, one per property; changing a string
        /// here changes the name the matching field is created with.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id"; //[i18n] Propriedade
            public static readonly string EmailManagerId = "EmailManagerId"; //[i18n] Propriedade
            public static readonly string CreateDate = "CreateDate"; //[i18n] Propriedade
            public static readonly string UserCode = "UserCode"; //[i18n] Propriedade
            public static readonly string UserName = "UserName"; //[i18n] Propriedade
            public static readonly string Email = "Email"; //[i18n] Propriedade
            public static readonly string UserType = "UserType"; //[i18n] Propriedade
            public static readonly string UserTable = "UserTable"; //[i18n] Propriedade
            public static readonly string ContractId = "ContractId"; //[i18n] Propriedade
            public static readonly string ContractStatusId = "ContractStatusId"; //[i18n] Propriedade
            public static readonly string ContractStatusChangeId = "ContractStatusChangeId"; //[i18n] Propriedade
            public static readonly string MeasurementId = "MeasurementId"; //[i18n] Propriedade
            public static readonly string GuaranteePaymentId = "GuaranteePaymentId"; //[i18n] Propriedade
            public static readonly string ContractLineId = "ContractLineId"; //[i18n] Propriedade
            public static readonly string Message = "Message"; //[i18n] Propriedade
        }
        /// <summary>
        /// Labels for the same fields, passed through i18n(). Because they are static readonly,
        /// each call runs once, when the struct is first initialized, so a label is fixed for the
        /// life of the process rather than looked up on each use. ContractStatusId is labelled
        /// simply as a status.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n(); //[i18n] Campos
            public static readonly string EmailManagerId = "Código do Gestor de E-mail".i18n(); //[i18n] Campos
            public static readonly string CreateDate = "Data de Criação".i18n(); //[i18n] Campos
            public static readonly string UserCode = "Código do Usuário".i18n(); //[i18n] Campos
            public static readonly string UserName = "Nome do Usuário".i18n(); //[i18n] Campos
            public static readonly string Email = "E-mail".i18n(); //[i18n] Campos
            public static readonly string UserType = "Tipo de Usuário".i18n(); //[i18n] Campos
            public static readonly string UserTable = "Tabela de Usuário".i18n(); //[i18n] Campos
            public static readonly string ContractId = "Código do Contrato".i18n(); //[i18n] Campos
            public static readonly string ContractStatusId = "Status".i18n(); //[i18n] Campos
            public static readonly string ContractStatusChangeId = "Código da Mudança de Status".i18n(); //[i18n] Campos
            public static readonly string MeasurementId = "Código da Medição".i18n(); //[i18n] Campos
            public static readonly string GuaranteePaymentId = "Código da Retenção".i18n(); //[i18n] Campos
            public static readonly string ContractLineId = "Código da Linha do Contrato".i18n(); //[i18n] Campos
            public static readonly string Message = "Mensagem".i18n(); //[i18n] Campos
        }
    }
}
