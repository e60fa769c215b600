/*
 * Maps the SignProviderRequestLine table, where each row records one attempt tied to a request id,
 * with its date, message and success flag. Each property reads or writes its backing
 * TableAdapterField. Both constructors register handlers that run Validate before a row is added
 * or updated, so a line missing its message or date raises an exception at that point.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderRequestLine : TableAdapter
    {
        #region Inicialização de Instância
        /// <summary>
        /// Backing fields for the properties below; the Id field is passed a size of 11 and two
        /// extra flags.
        /// </summary>
        private readonly TableAdapterField m_Id                        = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_SignProviderRequestId     = new TableAdapterField(FieldsName.SignProviderRequestId, FieldsDescription.SignProviderRequestId, DbType.Int32);
        private readonly TableAdapterField m_RequestDate               = new TableAdapterField(FieldsName.RequestDate, FieldsDescription.RequestDate, DbType.DateTime);
        /// <summary>
        /// The message column is declared with a length of 400.
        /// </summary>
        private readonly TableAdapterField m_Message                   = new TableAdapterField(FieldsName.Message, FieldsDescription.Message, 400);
        private readonly TableAdapterField m_Successful                = new TableAdapterField(FieldsName.Successful, FieldsDescription.Successful, DbType.Boolean);
        public SignProviderRequestLine()
          : base(Definition.TableName, false) 
        {
            // These handlers make Validate run before every add and every update made through this
            // instance.
            OnBeforeAdd    += SignProviderGoLiveLine_OnBeforeAdd;
            OnBeforeUpdate += SignProviderGoLiveLine_OnBeforeUpdate;
        }

        /// <summary>
        /// The copy constructor calls this() first so the validation handlers are wired before
        /// CopyBy copies the other line's values.
        /// </summary>
        public SignProviderRequestLine(SignProviderRequestLine line)
          : this() 
        {
            CopyBy(line);
        }

        private void SignProviderGoLiveLine_OnBeforeAdd(object sender, TableAdapterEventArgs e) 
        { 
            Validate(); 
        }
        private void SignProviderGoLiveLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e) 
        { 
            Validate();
        }
        #endregion

        #region Definições da tabela
        public struct Definition
        {
            /// <summary>
            /// The physical table name comes from Prefix.DefaultTableName rather than the literal
            /// string.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SignProviderRequestLine");
        }

        public struct FieldsName
        {
            /// <summary>
            /// Column names are fixed strings, while the descriptions below go through i18n, so
            /// only the descriptions are localized.
            /// </summary>
            public static readonly string Id                        = "Código";
            public static readonly string SignProviderRequestId     = "SignProviderRequestId";
            public static readonly string RequestDate               = "RequestDate";
            public static readonly string Message                   = "Message";
            public static readonly string Successful                = "Successful";
        }

        public struct FieldsDescription
        {
            public static readonly string Id                        = "Código".i18n();
            public static readonly string SignProviderRequestId     = "Código da Requisição".i18n();
            public static readonly string RequestDate               = "Data da solicitação".i18n();
            public static readonly string Message                   = "Mensagem".i18n();
            public static readonly string Successful                = "Bem-sucedida".i18n();
        }
        #endregion

        #region Campos de acesso
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int SignProviderRequestId
        {
            get { return m_SignProviderRequestId.GetInt32(); }
            set { m_SignProviderRequestId.Value = value; }
        }

        public DateTime RequestDate
        {
            // An unset date reads as DateTime.MinValue, which Validate treats as missing.
            get { return m_RequestDate.GetDateTime(); }
            set { m_RequestDate.Value = value; }
        }

        public string Message
        {
            get { return m_Message.GetString(); }
            set { m_Message.Value = value; }
        }

        public bool Successful 
        {
            get { return m_Successful.GetBoolean(); }
            set { m_Successful.Value = value; }
        }
        #endregion
        
        /// <summary>
        /// Validate checks only Message and RequestDate, and SignProviderRequestId and Successful
        /// are never checked. An empty message throws before the date is looked at. With the
        /// message "ok" and a date left at DateTime.MinValue, it throws the date error instead.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Message)) throw new Exception("Mensagem não informada".i18n());
            if (DateTime.MinValue.Equals(RequestDate)) throw new Exception("Data da solicitação não informada".i18n());
        }
    }
}
