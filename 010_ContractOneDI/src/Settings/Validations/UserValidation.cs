/*
 * Stores a named SQL check written by users, tied to a validation place, and runs it against the
 * database for a given document. Before an add or update, Validate checks the required fields,
 * that the text uses @documentId and that it fits in 4000 characters. It then runs the query once
 * with document id 0 and type "A" to confirm the result has two columns, the first boolean or int
 * and the second text. ExecuteQuery fills the placeholders by text replacement and wraps SQL
 * errors in a localized exception.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;

using Obberel.DI;
using Obberel.Framework;

using System;
using System.Data;

using Microsoft.Data.SqlClient;

namespace ContractOne.DI.Settings.Validations
{
    public class UserValidation : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UserValidation");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string Query = "Query";
            public static readonly string ValidationPlaceId = "ValidationPlaceId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string Query = "Query".i18n();
            public static readonly string ValidationPlaceId = "Local de Validação".i18n();
        }

        public struct TransactionType
        {
            public static readonly string Add = "A";
            public static readonly string Update = "U";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
        private readonly TableAdapterField m_ValidationPlaceId = new TableAdapterField(FieldsName.ValidationPlaceId, FieldsDescription.ValidationPlaceId, DbType.Int32);

        public UserValidation() : base(Definition.TableName, true)
        {
            OnBeforeAdd += UserValidation_OnBeforeAdd;
            OnBeforeUpdate += UserValidation_OnBeforeUpdate;
        }

        private void UserValidation_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void UserValidation_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        public string Query
        {
            get { return m_Query.GetString(); }
            set { m_Query.Value = value; }
        }

        public int ValidationPlaceId
        {
            get { return m_ValidationPlaceId.GetInt32(); }
            set { m_ValidationPlaceId.Value = value; }
        }

        /// <summary>
        /// A typed view of ValidationPlaceId: reading casts the stored int to the enum, and writing
        /// stores the enum's int value.
        /// </summary>
        public ValidationPlaceEnum ValidationPlaceEnum
        {
            get { return (ValidationPlaceEnum)ValidationPlaceId; }
            set { ValidationPlaceId = value.To<int>(); }
        }

        public void Validate()
        {
            if (Verify.IsNullOrEmpty(Name)) throw new Exception("Nome da validação não informado".i18n());
            if (Verify.IsNullOrEmpty(Query)) throw new Exception("Query não informada".i18n());
            if (Verify.IsNullOrZero(ValidationPlaceId)) throw new Exception("Local de validação não informado".i18n());
            if (!Query.Contains("@documentId")) throw new Exception("Query não possui parâmetro @documentId".i18n());
            // The limit matches the 4000 characters declared for m_Query.
            if (Query.Length > 4000) throw new Exception("Tamanho da consulta ultrapassa 4000 caracteres".i18n());

            ValidateQuery();
        }

        private void ValidateQuery()
        {
            // Document id 0 and type "A" are only sample values so the query can run and its
            // column types can be read.
            DataTable Result = ExecuteQuery(0, TransactionType.Add);

            // A null table from the connection is treated as an invalid query.
            if (Result == null) throw new Exception("Consulta inválida.".i18n());

            //Valida a quantidade de colunas.
            if (Result.Columns.Count != 2) throw new Exception("A consulta deve possuir duas colunas.".i18n());

            //Valida a primeira coluna como sendo o booleano (bool ou int).
            if ((Result.Columns[0].DataType != typeof(bool)) &&
                (Result.Columns[0].DataType != typeof(int)))
                throw new Exception("A primeira coluna deve ser do tipo booleano (deve retornar 0 (zero) para falso, e 1 (um) para verdadeiro).".i18n());

            // Valida a segunda coluna como sendo o texto.
            if (Result.Columns[1].DataType != typeof(string)) throw new Exception("A segunda coluna deve ser do tipo texto.".i18n());
        }

        public DataTable ExecuteQuery(int documentId, string transactionType)
        {
            try
            {
                // Plain text replacement: with documentId 42, "WHERE Id = @documentId" becomes
                // "WHERE Id = 42".
                string SQLQuery = Query.Replace("@documentId", documentId.To<string>());
                // The type is wrapped in single quotes with inner quotes doubled, so "U" becomes
                // 'U', null becomes '' and O'X becomes 'O''X'; a query without @transactionType is
                // left unchanged.
                SQLQuery = SQLQuery.Replace("@transactionType", "'" + (transactionType ?? string.Empty).Replace("'", "''") + "'");

                return Connection.Instance.SqlServerQuery(SQLQuery, null);
            }
            catch (SqlException e)
            {
                // Only SqlException is wrapped: the new message appends the SQL error text to a
                // localized prefix, and the original exception is not kept as the inner exception.
                // Other exceptions pass through unchanged.
                throw new Exception("Ocorreu um erro ao tentar executar a consulta.{0}Detalhes".i18n(Environment.NewLine) + ":" + e.Message);
            }
        }
    }
}
