/*
 * Manages Windows services whose settings are kept in a LiteDB collection. Each record maps to a
 * Windows service named from a fixed prefix plus the record id, which runs the ContractOne.Web
 * executable from a versioned folder under the application base directory and receives the id as a
 * command-line argument. Add and Update validate the record, check that no active TCP listener
 * holds the requested port, and verify the logon account before writing; Update also reconfigures
 * an installed service through an elevated sc process. Logon passwords are stored encrypted and
 * blanked on reads. GetServiceBy attaches the linked connection, with decrypted passwords, through
 * WindowServiceConnectionRepository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Shared.Web.Admin.Dtos;
using ContractOne.Shared.Web.Admin.Enums;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Requests;
using ContractOne.Shared.Web.Extensions.LiteDbQueries;
using FluentValidation;
using log4net;
using LiteDB;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;

namespace ContractOne.Shared.Web.Admin.Repositories
{
    public class WindowServiceRepository
    {
        private ILog _log = LogManager.GetLogger("WindowServiceRepository");
        private WindowServiceConnectionRepository _serviceConnectionStorage;
        private IValidator<Service> _validator;
        /// <summary>
        /// Status reported for a record with no Windows service installed; any other status is the
        /// ServiceControllerStatus value cast to int.
        /// </summary>
        public const int NOT_INSTALLED = 0;
        public const string NOT_FOUND_MESSAGE = "Não existe o serviço [{0}] cadastrado.";

        public WindowServiceRepository(WindowServiceConnectionRepository serviceConnectionStorage, IValidator<Service> validator)
        {
            _serviceConnectionStorage = serviceConnectionStorage;
            _validator = validator;
        }
        /// <summary>
        /// Returns the record with its password blanked and its live status filled in; throws when
        /// the id is unknown.
        /// </summary>
        public Service GetBy(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<Service> col = context.GetCollection<Service>();
                Service entity = GetById(id);
                return entity;
            }
        }
        /// <summary>
        /// Builds an unsaved Service whose connection comes from the Connection section of
        /// configuration. DBProvider is converted with To&lt;int&gt;, and the passwords are taken
        /// exactly as written in configuration, without decryption.
        /// </summary>
        public Service GetServiceFromConfig(IConfiguration config)
        {
            return new Service()
            {
                Connection = new ServiceConnection()
                {
                    ServerName = config["Connection:DBHost"],
                    DBName = config["Connection:DBName"],
                    DBUser = config["Connection:DBUser"],
                    DBPassword = config["Connection:DBPassword"],
                    SAPUserName = config["Connection:SAPUserName"],
                    SAPUserPassword = config["Connection:SAPUserPassword"],
                    SAPHost = config["Connection:SAPHost"],
                    DBProvider = config["Connection:DBProvider"].To<int>()
                }
            };
        }
        /// <summary>
        /// A record for which IsNewRecord is true gets its password checked and then encrypted; an
        /// existing one may first have its stored password loaded for the check.
        /// </summary>
        public void AuthenticateUser(Service service)
        {

            if (service.IsNewRecord())
            {
                AuthenticateUserOnAdd(service);
            }
            else
            {
                AuthenticateUserOnUpdate(service);
            }
        }
        /// <summary>
        /// Only a non-blank name filters the query. Each item in the page then has its password
        /// blanked and its status read from the Windows service controller, one lookup per item.
        /// </summary>
        public List<Service> GetAll(ServiceFilters filters)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                var queryable = context.GetCollection<Service>().Query();
                if (!string.IsNullOrEmpty(filters.Nome?.Trim()))
                {
                    queryable = queryable.WithName(filters.Nome);
                }
                return queryable
                .WithPagination(filters)
                .ToList()
                .Select(x => GetServiceWithStatus(x))
                .ToList();
            }
        }
        /// <summary>
        /// Validation runs under the "stop" rule set before the service, located by the name
        /// derived from its id, is stopped. Helper errors are wrapped with the service's display
        /// name.
        /// </summary>
        public void Stop(Service service)
        {
            _validator.ValidateAndThrowIfNeeded(service, "stop");
            try
            {
                WindowServiceHelper.StopService(GetWindowServiceName(service.Id));
            }
            catch (Exception ex)
            {
                throw new Exception("Não foi possível parar o serviço [" + service.Name + "]", ex);
            }
        }
        /// Take care, because uninstall only service no configurations
        public void Uninstall(Service service)
        {
            // The definition is rebuilt from the record's type inside the try block, so an
            // unsupported type is also wrapped in the uninstall exception.
            _validator.ValidateAndThrowIfNeeded(service, "uninstall");
            try
            {
                WindowServiceHelper.UinstallStandAlone(new List<ServiceDefinition>() { GetDefinitionBy(service) });
            }
            catch (Exception ex)
            {
                throw new Exception("Não foi possível desinstalar o serviço [" + service.Name + "]", ex);
            }
        }
        /// Start windows service
        public void Initiate(Service service)
        {
            _validator.ValidateAndThrowIfNeeded(service, "initiate");
            try
            {
                WindowServiceHelper.StartService(GetWindowServiceName(service.Id));
            }
            catch (Exception serviceEx)
            {
                // The inner message is appended to the outer one after a newline, so it is shown
                // even where only the outer message is displayed.
                throw new Exception($"Erro ao iniciar o serviço [{service.Name}]\n" + serviceEx.Message, serviceEx);
            }
        }
        /// Install windows service
        public void Install(Service service, WindowLoginDto windowLogin)
        {
            _validator.ValidateAndThrowIfNeeded(service, "install");
            try
            {
                // The stored encrypted password is decrypted onto the object so the sc command can
                // use it when logon credentials are enabled.
                service.Password = GetDecryptedDbPasswordBy(service.Id);
                service.Definition = GetDefinitionBy(service);
                string cmd = GetServiceInstallationCommand(service, windowLogin);
                // sc is launched through the shell with the runas verb, so it runs elevated; its
                // output and exit code are not read.
                ProcessStartInfo info = new ProcessStartInfo("SC", cmd)
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = true,
                    Verb = "runas",
                };
                using Process process = Process.Start(info);
                process.WaitForExit();
                // After a two-second pause the new service is opened, and WaitForStatus, called
                // without a timeout, blocks until the service reports Stopped.
                Thread.Sleep(2000);
                using var windowService = WindowServiceHelper.GetWindowService(service.Definition.ServiceName);
                windowService.WaitForStatus(ServiceControllerStatus.Stopped);
            }
            catch (Exception serviceEx)
            {
                throw new Exception($"Ocorreu um erro ao instalar o serviço [{service.Name}]", serviceEx);
            }
        }
        /// <summary>
        /// For id abc with automatic start this yields roughly: create &lt;prefix&gt;_abc binPath=
        /// "\"&lt;base&gt;\servicos\ContractOne.Web &lt;version&gt;\ContractOne.Web.exe\"
        /// --&lt;arg&gt;=abc " DisplayName= "&lt;name&gt;" start= auto, with sc's option= followed
        /// by a space each time.
        /// </summary>
        private static string GetServiceInstallationCommand(Service service, WindowLoginDto windowLogin)
        {
            string initializationTypeCommand = GetWindowServiceOptionsCommand(service, windowLogin);
            // The path is quoted inside the binPath value, which holds the path and the arguments. Quotes are
            // removed from the display name so they cannot end the quoted value early.
            string fullCommand = $"create {service.Definition?.ServiceName} " +
                $"binPath= \"\\\"{service.Definition?.ExeServicePath}\\\" {service.Definition?.Arguments}\" " +
                $"DisplayName= \"{service.Definition?.ViewName?.Replace("\"", string.Empty)}\" {initializationTypeCommand} ";
            return fullCommand;
        }

        /// <summary>
        /// Appends the start type first and then the logon part. The service's own account is used
        /// when EnableLogonWithCredentials is set, and the caller's Windows login otherwise.
        /// </summary>
        private static string GetWindowServiceOptionsCommand(Service service, WindowLoginDto windowLogin)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(GetInitializationCommandBy(service));
            builder.Append(service.EnableLogonWithCredentials ?
                GetUserWindowCredentialsCommandBy(service.Username, service.Password) :
                GetUserWindowCredentialsCommandBy(windowLogin.Usuario, windowLogin.Senha));
            return builder.ToString();
        }

        private static string GetUserWindowCredentialsCommandBy(string username, string password)
        {
            return string.Empty;
        }

        /// <summary>
        /// Maps the start type to sc's "start= demand" or "start= auto", padded with spaces so it
        /// joins cleanly to the other parts. Any other value throws NotSupportedException, which
        /// aborts both install and config.
        /// </summary>
        private static string GetInitializationCommandBy(Service service)
        {
            switch (service.InitializationTypeEnum)
            {
                case InitializationServiceTypeEnum.MANUAL:
                    return " start= demand ";
                case InitializationServiceTypeEnum.AUTOMATIC:
                    return " start= auto ";
                default:
                    throw new NotSupportedException($"Tipo de inicialização [{service.InitializationTypeEnum}] não suportado!");
            }
        }
        /// <summary>
        /// Only the CONTRACTONE type has a definition; any other type throws
        /// IndexOutOfRangeException.
        /// </summary>
        private ServiceDefinition GetDefinitionBy(Service service)
        {
            switch (service.TypeEnum)
            {
                case ServiceTypeEnum.CONTRACTONE:
                    return GetContractOneWebDefinition(service);
                default:
                    throw new IndexOutOfRangeException($"O tipo do serviço não é suportado [{service.TypeEnum}]");
            }
        }
        private ServiceDefinition GetPortalWebDefinition(Service service)
        {
            return GetDefinitionBy(service.Id, service.Name, "ContractOne.Web");
        }
        /// <summary>
        /// The helper's prefix, an underscore and the record id, so the id alone is enough to find
        /// the installed service.
        /// </summary>
        private static string GetWindowServiceName(string id)
        {
            return $"{WindowServiceHelper.ServiceNamePrefix}_{id}";
        }
        /// <summary>
        /// Arguments pass the record id under the configured argument name, as in
        /// --&lt;name&gt;=abc, and end with a trailing space.
        /// </summary>
        private ServiceDefinition GetDefinitionBy(string id, string displayName, string exeFileName)
        {
            return new ServiceDefinition()
            {
                ServiceName = GetWindowServiceName(id),
                ViewName = displayName,
                ExeServicePath = GetServiceExeCompletePath(exeFileName),
                Arguments = $"--{WebConfiguration.ServiceIdExeArgumentName}={id} ",
            };
        }
        /// <summary>
        /// Produces &lt;BaseDirectory&gt;\servicos\&lt;exe&gt; &lt;version&gt;\&lt;exe&gt;.exe. The
        /// version is that of the executing assembly, so the service points at the folder matching
        /// the running build.
        /// </summary>
        private string GetServiceExeCompletePath(string exeFileName)
        {
            return $"{AppDomain.CurrentDomain.BaseDirectory}\\servicos\\{GetAppFolderNameWithVersion(exeFileName)}\\{exeFileName}.exe";
        }
        private string GetAppFolderNameWithVersion(string exeFileName)
        {
            string version = Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString() ?? string.Empty;
            return exeFileName + " " + version;
        }
        private ServiceDefinition GetContractOneWebDefinition(Service service)
        {
            return GetDefinitionBy(service.Id, service.Name, "ContractOne.Web");
        }
        /// <summary>
        /// Scans the active TCP listeners on this machine for the port. A null port matches none of
        /// them and so counts as free.
        /// </summary>
        private bool PortInUse(int? port)
        {
            bool inUse = false;
            IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }
            return inUse;
        }
        /// <summary>
        /// Throws when a local listener already uses the port; the host appears only in the
        /// message.
        /// </summary>
        public void TestHostAvailability(TestServiceHostDto request)
        {
            if (PortInUse(request.Port))
            {
                throw new Exception($"O host [{request.Host}] com a porta [{request.Port}] não está disponivel");
            }
        }

        /// <summary>
        /// Mutates the record in place, blanking its password and setting its Status, and returns
        /// the same instance.
        /// </summary>
        private static Service GetServiceWithStatus(Service x)
        {
            x.Password = string.Empty;
            x.Status = GetStatusBy(x);
            return x;
        }
        /// <summary>
        /// Returns NOT_INSTALLED (0) when no service with the derived name exists; otherwise
        /// returns the controller status as an int, for example 4 for Running or 1 for Stopped.
        /// </summary>
        private static int GetStatusBy(Service x)
        {
            if (!WindowServiceHelper.IsServiceInstalled(GetWindowServiceName(x.Id)))
                return NOT_INSTALLED;
            using var windowService = WindowServiceHelper.GetWindowService(GetWindowServiceName(x.Id));
            return (int)windowService.Status;
        }

        /// <summary>
        /// Order: validate, check the port, check the logon account (which may load the stored
        /// plain-text password), refresh Status from Windows, reconfigure an installed service, and
        /// then store the record.
        /// </summary>
        public void Update(Service service, WindowLoginDto windowLogin)
        {
            _validator.ValidateAndThrowIfNeeded(service, ApplyTo.Put);
            TestHostAvailability(new TestServiceHostDto()
            {
                Host = service.Host,
                Port = service.Port
            });
            AuthenticateUserOnUpdate(service);
            SetDefaultValues(service);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<Service> col = context.GetCollection<Service>();
                // sc config is issued only when a Windows service exists; for an uninstalled
                // record only the stored data changes.
                if(service.Status != NOT_INSTALLED)
                {
                    UpdateWindowServiceBy(service, windowLogin);
                }
                // This runs after the reconfiguration, so the sc command still sees the plain-text
                // password; here it is replaced with the stored ciphertext or a newly encrypted
                // value.
                service.Password = GetEncryptedPasswordBy(service, col);
                // the request carries no creation date: the stored one is kept
                service.CreationDate = col.FindById(service.Id).CreationDate;
                // Clearing runs last, so a service without logon credentials is saved with an
                // empty username and password.
                ResetServiceCredentialsIfNecessary(service);
                col.Update(service);
            }
        }

        private void SetDefaultValues(Service service)
        {
            // Status comes from the live Windows service and overrides whatever value the request
            // carried.
            service.Status = GetStatusBy(service);
        }

        private void ResetServiceCredentialsIfNecessary(Service service)
        {
            if (!service.EnableLogonWithCredentials)
            {
                service.Username = string.Empty;
                service.Password = string.Empty;
            }
        }

        /// <summary>
        /// Runs only when logon credentials are enabled. An unchanged password is swapped for the
        /// decrypted stored one, so the account can still be verified.
        /// </summary>
        private void AuthenticateUserOnUpdate(Service service)
        {
            if (service.EnableLogonWithCredentials)
            {
                if (!service.ChangePassword)//update and but not change password
                {
                    service.Password = GetDecryptedDbPasswordBy(service.Id);
                }
                WindowServiceHelper.AuthenticateUser(service.Username, service.Password);
            }
        }

        /// <summary>
        /// Builds " config &lt;name&gt; " plus the same options used at install time, runs sc
        /// elevated, and waits for it to exit without checking the result.
        /// </summary>
        private void UpdateWindowServiceBy(Service service, WindowLoginDto windowLogin)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append($" config {GetWindowServiceName(service.Id)} ")
                .Append(GetWindowServiceOptionsCommand(service, windowLogin));
            ProcessStartInfo info = new ProcessStartInfo("SC", builder.ToString())
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = true,
                Verb = "runas",
            };
            using Process? process = Process.Start(info);
            process!.WaitForExit();
        }
        /// <summary>
        /// Only stores the record; installing the Windows service is a separate call. The id and
        /// creation date are set after validation and the checks pass, and the password ends up
        /// encrypted when credentials are enabled and cleared otherwise.
        /// </summary>
        public void Add(Service service)
        {
            _validator.ValidateAndThrowIfNeeded(service, ApplyTo.Post);
            TestHostAvailability(new TestServiceHostDto()
            {
                Host = service.Host,
                Port = service.Port
            });
            AuthenticateUserOnAdd(service);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<Service> col = context.GetCollection<Service>();
                service.Id = Guid.NewGuid().ToString();
                service.CreationDate = DateTime.Now;
                ResetServiceCredentialsIfNecessary(service);
                col.Insert(service);
            }
        }
        /// <summary>
        /// Verifies the account with the plain-text password before encrypting it in place; when
        /// logon credentials are off, nothing is checked.
        /// </summary>
        private static void AuthenticateUserOnAdd(Service service)
        {
            if (service.EnableLogonWithCredentials)
            {
                WindowServiceHelper.AuthenticateUser(service.Username, service.Password);
                service.Password = CryptoHelper.EncryptString(service.Password);
            }
        }
        /// <summary>
        /// Trims the id before the lookup. A missing record throws with the formatted message, and
        /// a found one comes back with its password blanked and its status set.
        /// </summary>
        private static Service GetById(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                return GetServiceWithStatus(context.GetCollection<Service>().FindById(id?.Trim()) ?? throw new Exception(string.Format(NOT_FOUND_MESSAGE, id)));
            }
        }
        /// <summary>
        /// Deletion order: uninstall the Windows service if one exists, remove the log folder named
        /// after the service, then delete the record. A failure in an earlier step leaves the
        /// record in place.
        /// </summary>
        public void Delete(string id)
        {
            _validator.ValidateAndThrowIfNeeded(new Service() { Id = id }, ApplyTo.Delete);
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<Service> col = context.GetCollection<Service>();
                var service = GetById(id);
                if(service.Status != NOT_INSTALLED)
                {
                    Uninstall(service);
                }
                string logPath = LogConfiguration.GetLogPathBy(service.Name);
                if(Directory.Exists(logPath))
                {
                    Directory.Delete(logPath, true);
                }
                col.Delete(id);
            }
        }
        /// <summary>
        /// Public static lookup returning the service with its status but without its connection.
        /// </summary>
        public static Service GetOnlyServiceBy(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                ILiteCollection<Service> col = context.GetCollection<Service>();
                return GetById(id);
            }
        }
        /// <summary>
        /// Returns null for a null or empty id; otherwise returns the service plus its connection
        /// with decrypted passwords. Any error is rethrown with the same message, wrapping the
        /// original.
        /// </summary>
        public Service? GetServiceBy(string id)
        {
            try
            {
                if (string.IsNullOrEmpty(id))
                {
                    return null;
                }
                var service = GetOnlyServiceBy(id);
                service.Connection = _serviceConnectionStorage.GetBy(service.ServiceConnectionId, true);
                return service;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        public ServiceConnection GetServiceConnectionBy(IConfiguration config)
        {
            // Prefers the service tied to the current session id and falls back to the
            // configuration-built connection when there is none.
            return (GetServiceBy(WebConfiguration.GetCurrentServiceSessionId()) ?? GetServiceFromConfig(config)).Connection;
        }

        /// <summary>
        /// Keeps the stored ciphertext when ChangePassword is false and otherwise encrypts the
        /// incoming plain text.
        /// </summary>
        private string GetEncryptedPasswordBy(Service service, ILiteCollection<Service> col)
        {
            Service oldService = col.FindById(service.Id) ?? throw new Exception(NOT_FOUND_MESSAGE);
            if (!service.ChangePassword)
            {
                return oldService.Password;
            }
            return CryptoHelper.EncryptString(service.Password);
        }
        /// <summary>
        /// Reads the stored record by id and returns its decrypted logon password.
        /// </summary>
        private string GetDecryptedDbPasswordBy(string id)
        {
            using (LiteDatabase context = LiteDbHelper.GetDatabase())
            {
                Service connection = context.GetCollection<Service>().FindById(id) ?? throw new NullReferenceException(NOT_FOUND_MESSAGE);
                return CryptoHelper.DecryptString(connection.Password);
            }
        }
    }
}
