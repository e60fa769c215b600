/*
 * Stores one line of a signature-provider request: its parent request id, a request date, a
 * message of up to 400 characters and a success flag. Handlers attached in the constructor run
 * Validate before every add and update. The parent key is normally filled by SignProviderRequest's
 * after-add and after-update handlers, and that class's before-remove handler marks these lines
 * Deleted.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderRequestItem : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from "SignProviderRequestItem".
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SignProviderRequestItem");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SignProviderRequestId = "SignProviderRequestId";
            public static readonly string RequestDate = "RequestDate";
            public static readonly string Message = "Message";
            public static readonly string Successful = "Successful";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string SignProviderRequestId = "Código da Requisição".i18n();
            public static readonly string RequestDate = "Data da solicitação".i18n();
            public static readonly string Message = "Mensagem".i18n();
            public static readonly string Successful = "Bem-sucedida".i18n();
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// This links the line to SignProviderRequest.Id. SignProviderRequest.FillLines filters on
        /// this column.
        /// </summary>
        private readonly TableAdapterField m_SignProviderRequestId = new TableAdapterField(FieldsName.SignProviderRequestId, FieldsDescription.SignProviderRequestId, DbType.Int32);
        private readonly TableAdapterField m_RequestDate = new TableAdapterField(FieldsName.RequestDate, FieldsDescription.RequestDate, DbType.DateTime);
        /// <summary>
        /// The Message field is sized 400, but Validate only checks that it is non-empty, not its
        /// length.
        /// </summary>
        private readonly TableAdapterField m_Message = new TableAdapterField(FieldsName.Message, FieldsDescription.Message, 400);
        private readonly TableAdapterField m_Successful = new TableAdapterField(FieldsName.Successful, FieldsDescription.Successful, DbType.Boolean);

        /// <summary>
        /// Unlike SignProvider, this passes false as the base constructor's second argument, the
        /// same as SignProviderRequest.
        /// </summary>
        public SignProviderRequestItem() : base(Definition.TableName, false)
        {
            OnBeforeAdd += SignProviderGoLiveLine_OnBeforeAdd;
            OnBeforeUpdate += SignProviderGoLiveLine_OnBeforeUpdate;
        }

        /// <summary>
        /// this() runs first, so the copy keeps its own validation handlers before CopyBy is given
        /// the source line.
        /// </summary>
        public SignProviderRequestItem(SignProviderRequestItem line) : this()
        {
            CopyBy(line);
        }

        /// <summary>
        /// Validate throws on the first failing check, so an add with a missing message or date
        /// does not get past this handler.
        /// </summary>
        private void SignProviderGoLiveLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void SignProviderGoLiveLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Properties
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
            get { return m_RequestDate.GetDateTime(); }
            set { m_RequestDate.Value = value; }
        }

        public string Message
        {
            get { return m_Message.GetString(); }
            set { m_Message.Value = value; }
        }

        /// <summary>
        /// This is stored as a Boolean column. Validate does not check it, so a line may be saved
        /// as either outcome.
        /// </summary>
        public bool Successful
        {
            get { return m_Successful.GetBoolean(); }
            set { m_Successful.Value = value; }
        }
        #endregion

        /// <summary>
        /// Message is checked before the date. A line missing both throws the message error, for
        /// example. Neither the parent key nor the message's 400 limit is checked here.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Message))
                throw new Exception("Mensagem não informada".i18n());

            if (DateTime.MinValue.Equals(RequestDate))
                throw new Exception("Data da solicitação não informada".i18n());
        }
    }
}
