/*
 * Reads and writes the add-on's e-mail configuration, a SettingEmail object kept as a record in a
 * user table reached through the table user repository and through direct SQL queries. Saving and
 * the parameterless read first ask SetIfExistInSbo whether the table's UDO is registered, and they
 * skip their work when it is not. Saving encrypts the password and OAuth secrets in place, picks
 * update or add depending on whether any row exists, and afterwards passes the object through
 * DecryptString in a finally block. GetData turns the object into field/value pairs for writing,
 * while the two FillSettingEmailByGeneralData overloads map a GeneralData or a DataRow back onto
 * the object.
 */
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;

using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Migration.QueriesFormat;

using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.DI.Security;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.Emails;

namespace ContractOne.DI.Settings.SettingEmail
{
    /// <summary>
    /// Serviço que realiza as operações das configurações de e-mail
    /// </summary>
    public class SettingEmailService : ISettingEmailService
    {

        /// <summary>
        /// Repositório de tabelas de usuários.
        /// </summary>
        private readonly ITableUserRepository _repository;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="repository"> Repositório de tabelas de usuários </param>
        public SettingEmailService(ITableUserRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Método responsável por salvar as configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Objeto de configurações de e-mail </param>
        public void SaveSettingEmail(SettingEmail settingEmail)
        {
            // The ExistInSbo flag set here gates this method and also the AddSettingEmail and
            // UpdateSettingEmail calls below.
            SetIfExistInSbo(settingEmail);

            // With no registered table there is nothing to write to, so the method returns without
            // throwing, and the caller gets no signal that nothing was saved.
            if (!settingEmail.ExistInSbo) return;

            // The object is changed in place. From here until the finally block, its EmailPassword
            // and OAuth secret fields hold encrypted text, and that is what GetData writes to the
            // table.
            EncryptString(settingEmail);

            try
            {
                // Any existing row at all sends the object to an update under its own Code.
                // Otherwise AddSettingEmail creates the row, with its Code forced to "01".
                if (ExistAnyRegistry())
                    UpdateSettingEmail(settingEmail);
                else
                    AddSettingEmail(settingEmail);
            }
            finally
            {
                // This runs even when the write throws, so the caller's object is always passed
                // back through DecryptString rather than left with the encrypted values.
                DecryptString(settingEmail);
            }
        }

        /// <summary>
        /// Metodo responsável por realizar o decrypt da senha
        /// </summary>
        /// <param name="settingEmail">Configurações de e-mail</param>
        private SettingEmail DecryptString(SettingEmail settingEmail)
        {
            // The password is decrypted with CryptoHelper, and the OAuth client secret and refresh
            // token with SecretProtector. The same object that was changed is returned.
            settingEmail.EmailPassword = CryptoHelper.DecryptString(settingEmail.EmailPassword);
            settingEmail.OAuthClientSecret = SecretProtector.Decrypt(settingEmail.OAuthClientSecret);
            settingEmail.OAuthRefreshToken = SecretProtector.Decrypt(settingEmail.OAuthRefreshToken);
            return settingEmail;
        }

        /// <summary>
        /// Método responsável por realizar o encrypt da senha
        /// </summary>
        /// <param name="settingEmail"></param>
        /// <returns></returns>
        private SettingEmail EncryptString(SettingEmail settingEmail)
        {
            // All three secret fields go through CryptoHelper.EncryptString and overwrite the
            // values on the passed object. Calling this twice with no decrypt in between would
            // encrypt text that is already encrypted.
            settingEmail.EmailPassword = CryptoHelper.EncryptString(settingEmail.EmailPassword);
            settingEmail.OAuthClientSecret = CryptoHelper.EncryptString(settingEmail.OAuthClientSecret);
            settingEmail.OAuthRefreshToken = CryptoHelper.EncryptString(settingEmail.OAuthRefreshToken);
            return settingEmail;
        }

        /// <summary>
        /// Método responsável por adicionar as configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Configurações de e-mail </param>
        public void AddSettingEmail(SettingEmail settingEmail)
        {
            // The UDO check is repeated here, so a direct caller whose ExistInSbo is still false
            // writes nothing.
            if (!settingEmail.ExistInSbo) return;
            // The code is set to "01" whatever the caller put there, so every add made through
            // this method targets the same record key.
            settingEmail.Code = "01";
            // Validation runs after the code is assigned, so it sees "01". If Validate throws, the
            // repository is never called.
            settingEmail.Validate();

            // Values are written exactly as they stand on the object. When this is called from
            // SaveSettingEmail, the secret fields are already encrypted at this point.
            _repository.SaveUserTableData(SettingEmail.Definition.TableName, GetData(settingEmail));
        }

        /// <summary>
        /// Método responsável por carregar as configurações de e-mail
        /// </summary>
        /// <returns> Objeto de configurações de e-mail. </returns>
        /// <remarks> Se não existir registros, será retornada a objeto de configurações de e-mail vazio </remarks>
        public SettingEmail GetSettingEmail()
        {
            // Starting from a fresh object means that, when the table is missing or empty, the
            // caller still gets the object from DBContractOne.CreateObject with whatever defaults
            // it carries.
            var settingEmail = DBContractOne.CreateObject<SettingEmail>();
            SetIfExistInSbo(settingEmail);

            if (settingEmail.ExistInSbo)
            {
                // The whole user table is read with a SQL query here rather than through the
                // repository.
                string sqlView =
                    "SELECT * " +
                    $"FROM [@{SettingEmail.Definition.TableName}]";

                sqlView = sqlView.FormatQuery();
                var queryDataTable = Connection.Instance.SqlServerQuery(sqlView);

                // Only the first row is used and any further rows are ignored. With no rows, the
                // object keeps its defaults. Values are assigned as stored, so no decryption
                // happens on this path.
                if (queryDataTable.Rows.Count > 0)
                    this.FillSettingEmailByGeneralData(settingEmail, queryDataTable.Rows[0]);
            }

            return settingEmail;
        }

        public SettingEmail GetSettingEmail(int objType)
        {
            try
            {
                // The object type number, converted to a string, is used as the record code for
                // the lookup.
                GeneralData gd = _repository.GetByCode(SettingEmail.Definition.TableName, objType.To<string>());

                // A plain new SettingEmail is filled here, not one from
                // DBContractOne.CreateObject, and its ExistInSbo flag is never set by the fill.
                var settingsEmail = new SettingEmail();

                FillSettingEmailByGeneralData(settingsEmail, gd);

                return settingsEmail;
            }
            catch (Exception)
            {
                // Any exception from the lookup or the mapping lands here, not only a missing
                // record. The method then calls AddSettingEmail with a new object whose Code is
                // objType.ToString() (17 becomes "17"). It then repeats the same lookup and
                // mapping, and exceptions from that second attempt are not caught.
                AddSettingEmail(new SettingEmail() { Code = objType.ToString() });
                GeneralData gd = _repository.GetByCode(SettingEmail.Definition.TableName, objType.To<string>());

                var settingsEmail = new SettingEmail();

                FillSettingEmailByGeneralData(settingsEmail, gd);

                return settingsEmail;
            }
        }

        /// <summary>
        /// Metodo responsável por remover as configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Configuração que será removida </param>
        public void RemoveSettingEmail(SettingEmail settingEmail)
        {
            // Code must be set, because it is converted with ToString before the delete is sent to
            // the repository.
            _repository.DeleteUserTableData(SettingEmail.Definition.TableName, settingEmail.Code.ToString());
        }

        /// <summary>
        /// Método responsável por atualizar as configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Objeto de configurações de e-mail </param>
        public void UpdateSettingEmail(SettingEmail settingEmail)
        {
            // As on the add path, nothing happens when the UDO is not registered.
            if (!settingEmail.ExistInSbo) return;
            settingEmail.Validate();

            string code = settingEmail.Code.ToString();
            List<KeyValuePair<string, object>> data = GetData(settingEmail);

            // An empty Code leaves no key to update, so the method returns after validation
            // without writing anything.
            if (string.IsNullOrEmpty(code)) return;

            _repository.UpdateUserTableData(SettingEmail.Definition.TableName, code, data);
        }

        /// <summary>
        /// Método responsável por pegar os dados das configurações de e-mail e colocar em campos de usuários.
        /// </summary>
        /// <param name="settingEmail"> Objeto de configurações de e-mail </param>
        public List<KeyValuePair<string, object>> GetData(SettingEmail settingEmail)
        {
            // Null strings are written as "", while the numeric and flag fields are written as
            // they are. Code is the only key without the user field prefix, which matches how both
            // fill methods read it back.
            List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.Domain), settingEmail.Domain.To<string>() ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.Email), settingEmail.Email ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.EmailCopy), settingEmail.EmailCopy ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.EmailPassword), settingEmail.EmailPassword ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.EmailPort), settingEmail.EmailPort),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.EmailSmtp), settingEmail.EmailSmtp ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.EmailSsl), settingEmail.EmailSsl),
                new KeyValuePair<string, object>(SettingEmail.FieldsName.Code, settingEmail.Code),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.UseDefaultCredentials), settingEmail.UseDefaultCredentials),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.AuthType), settingEmail.AuthType),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthProvider), settingEmail.OAuthProvider),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientId), settingEmail.OAuthClientId ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientSecret), settingEmail.OAuthClientSecret ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthTenantId), settingEmail.OAuthTenantId ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthRefreshToken), settingEmail.OAuthRefreshToken ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAccount), settingEmail.OAuthAccount ?? ""),
                new KeyValuePair<string, object>(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAuthorizedAt), GetAuthorizedAtToSave(settingEmail))
            };

            return data;
        }

        private static object GetAuthorizedAtToSave(SettingEmail settingEmail)
        {
            // An unset date is default(DateTime), which equals DateTime.MinValue, so it is stored
            // as an empty string. Any other value is written as the DateTime itself. Reading a
            // DBNull field back through ToValue gives default(DateTime), which is MinValue again.
            return DateTime.MinValue.Equals(settingEmail.OAuthAuthorizedAt)
                ? ""
                : settingEmail.OAuthAuthorizedAt;
        }

        /// <summary>
        /// Método responsável por atribuir os dados de um GeneralData dentro do objeto de configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Objeto de configurações de e-mail </param>
        /// <param name="generalData"> GenearlData de configurações de e-mail </param>
        public void FillSettingEmailByGeneralData(SettingEmail settingEmail, GeneralData generalData)
        {
            // Each value is read by its prefixed user field name and converted with To<T>. Only
            // OAuthAuthorizedAt goes through ToValue, so a null or DBNull date becomes
            // DateTime.MinValue instead of being converted.
            settingEmail.Domain = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.Domain)).To<string>();
            settingEmail.Email = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.Email)).To<string>();
            settingEmail.EmailCopy = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.EmailCopy)).To<string>();
            settingEmail.EmailPassword = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.EmailPassword)).To<string>();
            settingEmail.EmailPort = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.EmailPort)).To<int>();
            settingEmail.EmailSmtp = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.EmailSmtp)).To<string>();
            settingEmail.EmailSsl = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.EmailSsl)).To<int>();
            // Code is read by its plain field name, the same key that GetData writes it under.
            settingEmail.Code = generalData.GetProperty(SettingEmail.FieldsName.Code).To<string>();
            settingEmail.UseDefaultCredentials = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.UseDefaultCredentials)).To<int>();
            settingEmail.AuthType = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.AuthType)).To<int>();
            settingEmail.OAuthProvider = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthProvider)).To<int>();
            settingEmail.OAuthClientId = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientId)).To<string>();
            settingEmail.OAuthClientSecret = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientSecret)).To<string>();
            settingEmail.OAuthTenantId = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthTenantId)).To<string>();
            settingEmail.OAuthRefreshToken = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthRefreshToken)).To<string>();
            settingEmail.OAuthAccount = generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAccount)).To<string>();
            settingEmail.OAuthAuthorizedAt = ToValue<DateTime>(generalData.GetProperty(Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAuthorizedAt)));
        }

        /// <summary>
        /// Método responsável por atribuir os dados de um DataRow dentro do objeto de configurações de e-mail
        /// </summary>
        /// <param name="settingEmail"> Objeto de configurações de e-mail </param>
        /// <param name="row"> Linha de configurações de e-mail </param>
        public void FillSettingEmailByGeneralData(SettingEmail settingEmail, DataRow row)
        {
            // This overload handles rows from the SQL read in GetSettingEmail. The first nine
            // columns are read through the DataRow indexer, which throws ArgumentException when a
            // column is absent, so those columns must exist in the query result.
            settingEmail.Domain = row[Prefix.UserFieldName(SettingEmail.FieldsName.Domain)].To<string>();
            settingEmail.Email = row[Prefix.UserFieldName(SettingEmail.FieldsName.Email)].To<string>();
            settingEmail.EmailCopy = row[Prefix.UserFieldName(SettingEmail.FieldsName.EmailCopy)].To<string>();
            settingEmail.EmailPassword = row[Prefix.UserFieldName(SettingEmail.FieldsName.EmailPassword)].To<string>();
            settingEmail.EmailPort = row[Prefix.UserFieldName(SettingEmail.FieldsName.EmailPort)].To<int>();
            settingEmail.EmailSmtp = row[Prefix.UserFieldName(SettingEmail.FieldsName.EmailSmtp)].To<string>();
            settingEmail.EmailSsl = row[Prefix.UserFieldName(SettingEmail.FieldsName.EmailSsl)].To<int>();
            settingEmail.Code = row[SettingEmail.FieldsName.Code].To<string>();
            settingEmail.UseDefaultCredentials = row[Prefix.UserFieldName(SettingEmail.FieldsName.UseDefaultCredentials)].To<int>();
            // From here on the columns go through GetValue. A table that lacks the authentication
            // or OAuth columns still loads, leaving those properties at their defaults: 0, null or
            // DateTime.MinValue.
            settingEmail.AuthType = GetValue<int>(row, Prefix.UserFieldName(SettingEmail.FieldsName.AuthType));
            settingEmail.OAuthProvider = GetValue<int>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthProvider));
            settingEmail.OAuthClientId = GetValue<string>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientId));
            settingEmail.OAuthClientSecret = GetValue<string>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthClientSecret));
            settingEmail.OAuthTenantId = GetValue<string>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthTenantId));
            settingEmail.OAuthRefreshToken = GetValue<string>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthRefreshToken));
            settingEmail.OAuthAccount = GetValue<string>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAccount));
            settingEmail.OAuthAuthorizedAt = GetValue<DateTime>(row, Prefix.UserFieldName(SettingEmail.FieldsName.OAuthAuthorizedAt));
        }

        private static T GetValue<T>(DataRow row, string columnName)
        {
            // Checking the column set first avoids the indexer's exception for a missing column
            // and returns default(T) instead.
            if (!row.Table.Columns.Contains(columnName))
                return default(T);

            return ToValue<T>(row[columnName]);
        }

        private static T ToValue<T>(object value)
        {
            // Both a CLR null and DBNull.Value map to default(T), for example 0 for int or null
            // for string. Every other value is converted with To<T>.
            return value is null || Convert.IsDBNull(value)
                ? default(T)
                : value.To<T>();
        }

        /// <summary>
        /// Metodo responsável informar se existe configuração de e-mail no SBO
        /// </summary>
        /// <param name="settingEmail"> Configurações de e-mail </param>
        public void SetIfExistInSbo(SettingEmail settingEmail)
        {
            // A new UdoRepository is built on the current SBO company for each call. Nothing is
            // cached, so every save and parameterless read queries the company again.
            Company sboCompany = ContractSboService.GetSboCompany();
            IUdoRepository udoRepository = new UdoRepository(sboCompany);
            // The flag records whether a UDO with the table's name is registered. The save, add,
            // update and parameterless read paths all skip their work when it is false.
            settingEmail.ExistInSbo = udoRepository.Exists(SettingEmail.Definition.TableName);
        }

        /// <summary>
        /// Método responsável por verificar se já existe registro 
        /// </summary>
        public bool ExistAnyRegistry()
        {
            // Every row is selected only so the rows can be counted, and the result decides
            // between update and add in SaveSettingEmail.
            string sqlView =
                "SELECT * " +
                $"FROM [@{SettingEmail.Definition.TableName}]";

            sqlView = sqlView.FormatQuery();

            DataTable queryDataTable = Connection.Instance.SqlServerQuery(sqlView);

            // This is true as soon as one row exists, whatever that row's Code.
            return queryDataTable.Rows.Count > 0;
        }
    }
}
