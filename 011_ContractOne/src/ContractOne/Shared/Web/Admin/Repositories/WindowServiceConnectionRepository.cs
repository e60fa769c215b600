/*
 * Stores service connection records, which hold database and SAP credentials, in a LiteDB
 * collection. Both passwords are kept encrypted at rest and are either blanked or decrypted on the
 * way out. Add and Update validate the record, then run TestConnection, which opens a database
 * transaction and an SAP session through an IConnectionControl resolved from the service provider;
 * only after both tests succeed is the store written. When an existing record is tested or updated
 * with its change-password flags off, the stored passwords are read back and used in place of the
 * incoming ones. Each read or write opens and disposes its own LiteDB handle from LiteDbHelper.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Shared.Web.Admin.Dtos;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Requests;
using ContractOne.Shared.Web.Extensions.LiteDbQueries;
using FluentValidation;
using log4net;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Shared.Web.Admin.Repositories
{
    public class WindowServiceConnectionRepository
    {
        private ILog _log = LogManager.GetLogger("WindowServiceConnectionRepository");
        private IValidator<ServiceConnection> _validator;
        private IServiceProvider _serviceProvider;
        /// <summary>
        /// Message template with a {0} placeholder for the id, used by the not-found exceptions in
        /// this class.
        /// </summary>
        private const string NOT_FOUND_MESSAGE = "A conexão [{0}] não existe no banco de dados!";

        public WindowServiceConnectionRepository(IValidator<ServiceConnection> validator, IServiceProvider serviceProvider)
        {
            _validator = validator;
            _serviceProvider = serviceProvider;
        }
        /// <summary>
        /// Returns the record with both passwords either decrypted to plain text (withPassword
        /// true) or replaced by empty strings, so callers that do not ask for them never receive
        /// the stored ciphertext. An unknown id throws from GetById.
        /// </summary>
        public ServiceConnection GetBy(string id, bool withPassword = false)
        {
            ServiceConnection serviceConnection = GetById(id);
            serviceConnection.DBPassword = withPassword ? CryptoHelper.DecryptString(serviceConnection.DBPassword) : string.Empty;
            serviceConnection.SAPUserPassword = withPassword? CryptoHelper.DecryptString(serviceConnection.SAPUserPassword) : string.Empty;
            return serviceConnection;
        }

        /// <summary>
        /// Static lookup with no password handling, so the returned record still holds the
        /// encrypted values as stored. A missing id throws NullReferenceException with the
        /// formatted message instead of returning null.
        /// </summary>
        public static ServiceConnection GetById(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                return context.GetCollection<ServiceConnection>().FindOne(x => x.Id == id) ?? throw new NullReferenceException(string.Format(NOT_FOUND_MESSAGE, id));
            }
        }
        /// <summary>
        /// Mutates the passed object: for an existing record whose change flag is false, the
        /// decrypted stored password overwrites whatever the caller sent, so the test uses the
        /// saved credentials. New records are tested with the passwords as given. The database is
        /// tested before SAP, so a database failure means the SAP test never runs.
        /// </summary>
        public void TestConnection(ServiceConnection connection)
        {
            if (!connection.IsNewRecord() && !connection.ChangePassword) //alteração
            {
                connection.DBPassword = GetDecryptedDbPasswordBy(connection.Id);
            }
            if(!connection.IsNewRecord() && !connection.ChangeSapUserPassword)
            {
                connection.SAPUserPassword = GetDecryptedUserSapPasswordBy(connection.Id);
            }
            DbConnectionString dbConnectionStringObj = new DbConnectionString()
            {
                DBProvider = connection.DBProvider,
                DBName = connection.DBName,
                DBHost = connection.FullServerName,
                DBUser = connection.DBUser,
                DBPassword = connection.DBPassword,
                SAPHost = connection.SAPHost,
                SAPUserName = connection.SAPUserName,
                SAPUserPassword = connection.SAPUserPassword
            };
            // The connection control is resolved on each call; a missing registration throws
            // before any connection is attempted.
            Type type = typeof(IConnectionControl);
            IConnectionControl connectionControl = (IConnectionControl)_serviceProvider.GetService(type) ?? throw new Exception("Não foi possível obter o serviço " + type.Name);
            TestDbConnection(dbConnectionStringObj, connectionControl);
            TestSapConnection(dbConnectionStringObj, connectionControl);
        }

        /// <summary>
        /// Builds a database context from the connection string and hands it to an SboCompany
        /// session test. Any failure, including building the context, is wrapped in one SAP-test
        /// exception with the cause as the inner exception.
        /// </summary>
        private static void TestSapConnection(DbConnectionString dbConnectionStringObj, IConnectionControl connectionControl)
        {
            try
            {
                ContextoDoBanco contextoDoBanco = connectionControl.GetConnectionBy(dbConnectionStringObj);
                using (SboCompany sbo = new SboCompany(true))
                {
                    sbo.TestConnection(contextoDoBanco);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("O teste de conexão com o SAP falhou!", ex);
            }
        }

        private static void TestDbConnection(DbConnectionString dbConnectionStringObj, IConnectionControl connectionControl)
        {
            try
            {
                // Opening a transaction and committing it straight away proves the connection
                // string reaches a working database without changing any data.
                using var dataConnection = (connectionControl.GetConnectionBy(dbConnectionStringObj)).BeginTransaction();
                dataConnection.Commit();
            }
            catch (Exception ex)
            {
                throw new Exception("O teste de conexão com o banco de dados falhou!", ex);
            }
        }

        /// <summary>
        /// Reads the stored record fresh by id and returns its decrypted database password;
        /// TestConnection uses it when the caller left the password unchanged.
        /// </summary>
        private string GetDecryptedDbPasswordBy(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ServiceConnection connection = context.GetCollection<ServiceConnection>().FindById(id) ?? throw new NullReferenceException(NOT_FOUND_MESSAGE);
                return CryptoHelper.DecryptString(connection.DBPassword);
            }
        }
        private string GetDecryptedUserSapPasswordBy(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ServiceConnection connection = context.GetCollection<ServiceConnection>().FindById(id) ?? throw new NullReferenceException(NOT_FOUND_MESSAGE);
                return CryptoHelper.DecryptString(connection.SAPUserPassword);
            }
        }
        /// <summary>
        /// Validation runs under the Delete rule set with only the id set, before the record is
        /// removed.
        /// </summary>
        public void Delete(string id)
        {
            _validator.ValidateAndThrowIfNeeded(new ServiceConnection() { Id = id }, ApplyTo.Delete);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                context.GetCollection<ServiceConnection>().Delete(id);
            }
        }
        /// <summary>
        /// Each filter is applied only when set. A provider of -1 or less, or null (the lifted
        /// comparison is then false), skips the provider filter, and a blank or whitespace-only
        /// name or server skips its own filter. Pagination is applied in the query; the page is
        /// then materialised and its passwords are blanked.
        /// </summary>
        public List<ServiceConnection> GetAll(ServiceConnectionFilters filtros)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                var queryable = context.GetCollection<ServiceConnection>().Query();
                if (filtros.ProvedorDb > -1)
                {
                    queryable = queryable.WithProvider(filtros.ProvedorDb.GetValueOrDefault());
                }
                if (!string.IsNullOrEmpty(filtros.Nome?.Trim()))
                {
                    queryable = queryable.WithName(filtros.Nome);
                }
                if (!string.IsNullOrEmpty(filtros.Servidor?.Trim()))
                {
                    queryable = queryable.WithServer(filtros.Servidor);
                }
                return queryable
                .WithPagination(filtros)
                .ToList()
                .Select(x => GetConnectionWithoutPassword(x))
                .ToList();
            }
        }
        /// <summary>
        /// Clears both password fields on the given instance in place and returns that same
        /// instance.
        /// </summary>
        private static ServiceConnection GetConnectionWithoutPassword(ServiceConnection x)
        {
            x.DBPassword = string.Empty;
            x.SAPUserPassword = string.Empty;
            return x;
        }
        /// <summary>
        /// Order matters: the connection is tested with plain-text passwords before they are
        /// encrypted, and the new GUID id is assigned only after validation and the test pass, so a
        /// failed test inserts nothing.
        /// </summary>
        public void Add(ServiceConnection connection)
        {
            _validator.ValidateAndThrowIfNeeded(connection, ApplyTo.Post);
            TestConnection(connection);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<ServiceConnection> col = context.GetCollection<ServiceConnection>();
                connection.Id = Guid.NewGuid().ToString();
                connection.DBPassword = CryptoHelper.EncryptString(connection.DBPassword);
                connection.SAPUserPassword = CryptoHelper.EncryptString(connection.SAPUserPassword);
                col.Insert(connection);
            }
        }
        /// <summary>
        /// Testing first loads the stored plain-text passwords into the object for unchanged
        /// fields. The two helpers then replace each one with either the stored ciphertext or a
        /// freshly encrypted value before saving.
        /// </summary>
        public void Update(ServiceConnection connection)
        {
            _validator.ValidateAndThrowIfNeeded(connection, ApplyTo.Put);
            TestConnection(connection);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<ServiceConnection> col = context.GetCollection<ServiceConnection>();
                connection.DBPassword = GetEncryptedPasswordBy(connection, col);
                connection.SAPUserPassword = GetEncryptedSAPUserPasswordBy(connection, col);
                col.Update(connection);
            }
        }
        /// <summary>
        /// Keeps the stored ciphertext when ChangePassword is false and otherwise encrypts the
        /// incoming plain text. The lookup uses the collection already opened by Update.
        /// </summary>
        private string GetEncryptedPasswordBy(ServiceConnection connection, ILiteCollection<ServiceConnection> col)
        {
            ServiceConnection serviceConnection = col.FindById(connection.Id) ?? throw new NullReferenceException(NOT_FOUND_MESSAGE);
            if (!connection.ChangePassword)
            {
                return serviceConnection.DBPassword;
            }
            return CryptoHelper.EncryptString(connection.DBPassword);
        }
        /// <summary>
        /// Same rule as the database password, driven by ChangeSapUserPassword.
        /// </summary>
        private string GetEncryptedSAPUserPasswordBy(ServiceConnection connection, ILiteCollection<ServiceConnection> col)
        {
            ServiceConnection serviceConnection = col.FindById(connection.Id) ?? throw new NullReferenceException(NOT_FOUND_MESSAGE);
            if (!connection.ChangeSapUserPassword)
            {
                return serviceConnection.SAPUserPassword;
            }
            return CryptoHelper.EncryptString(connection.SAPUserPassword);
        }
    }
}
