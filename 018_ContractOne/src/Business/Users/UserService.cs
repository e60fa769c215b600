/*
 * Authenticates users and loads them with their settings, default company and environment setting,
 * and fills in missing user settings on first load. Authenticate checks the credentials through
 * the SBO company object inside a transaction, strips a backslash-separated prefix from the code,
 * and completes the transaction only when the repository finds the user. GetByCode writes default
 * settings through UpdateUserSettings, which inserts or updates depending on what the settings
 * repository returns.
 */
using static ContractOne.Common.Extentions.CharacterExtentions;
using ContractOne.Domain;
using ContractOne.Domain.Company;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Users;
using ContractOne.Domain.Users;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.Users
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Separator looked for in user codes; codes that contain it are cut down before the
        /// repository lookup.
        /// </summary>
        static readonly string CaracterDomino = "\\";
        private IUserRepository _userRepository;
        private IUserSettingsRepository _userSettingsRepository;
        private ISettingRepository _settingRepository;
        private IDbConnectionString _dbConnectionString;
        private IConnectionControl _connectionControl;
        private SboCompany _sboCompany;

        public UserService(IUserRepository userRepository, IUserSettingsRepository userSettingsRepository, ISettingRepository settingRepository,
            IDbConnectionString dbConnectionString, IConnectionControl connectionControl, SboCompany sboCompany)
        {
            _userSettingsRepository = userSettingsRepository;
            _userRepository = userRepository;
            _settingRepository = settingRepository;
            _dbConnectionString = dbConnectionString;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
        }

        public User Authenticate(string userCode, string password)
        {
            using (var conn = _connectionControl.StartTrans())
            {
                // Receives the code as passed in, before the null-to-empty substitution below, so
                // the credential check and the user lookup may see different strings.
                _sboCompany.Authenticate(conn, userCode, password);
                userCode = userCode ?? string.Empty;
                if (userCode.Contains(CaracterDomino))
                {
                    userCode = userCode.SubStringAteFinal(CaracterDomino).RemoveCharacter(CaracterDomino, string.Empty);
                }
                var user = _userRepository.GetByCode(userCode);
                if (user == null)
                    throw new ContractOneException(MessageService.Message(MessageSystem.InvalidUserCode));

                // Reached only when the user exists; the not-found throw leaves the transaction
                // without Complete.
                conn.Complete();
                return user;
            }
        }

        public User GetByCode(string userCode)
        {
            // Unlike GetByKey, a missing user gives null instead of an exception.
            var user = _userRepository.GetByCode(userCode);
            if (user == null)
                return user;

            //if não possui configurações de usuario, pego as configurações default e mando inserir no banco de dados, e já atribuo para o usuario
            if (user.UserSettings == null)
            {
                // The defaults are saved before being attached, so the database and the returned
                // user hold the same values.
                UserSettings setting = new UserSettings();
                setting.UserCode = user.U_NAME;
                setting.Theme = "sap_horizon";
                setting.MaxRecordsPerSearch = 100;

                UpdateUserSettings(setting);

                user.UserSettings = setting;
            }

            //Atribuir a empresa default
            var defaultCompany = CompanySource.GetCompanySource(_dbConnectionString);
            // A null default company leaves whatever DefaultCompany the repository loaded.
            if (defaultCompany != null)
                user.DefaultCompany = defaultCompany;

            //Get Envinroment
            user.Setting = _settingRepository.GetSetting();
            return user;
        }

        public User GetByKey(string userCode)
        {
            var user = _userRepository.GetByCode(userCode);
            if (user == null)
                throw new Exception(MessageService.Message(MessageSystem.UserNotFound));

            return user;
        }

        public IEnumerable<User> All()
        {
            return _userRepository.All();
        }

        public void UpdateUserSettings(UserSettings settings)
        {
            var userSettings = _userSettingsRepository.GetByCode(settings.UserCode);
            // When isUpdate reports false, the incoming object is stored as a new row. Otherwise
            // only Theme and MaxRecordsPerSearch are copied onto the stored row, so other fields
            // of the argument are ignored.
            if (!userSettings.isUpdate())
            {
                _userSettingsRepository.Add(settings);
                return;
            }

            userSettings.Theme = settings.Theme;
            userSettings.MaxRecordsPerSearch = settings.MaxRecordsPerSearch;
            _userSettingsRepository.Update(userSettings);
        }

        public UserSettings GetUserSettings(string userCode)
        {
            var userSettings = _userSettingsRepository.GetByCode(userCode);
            // Callers get an empty settings object rather than null when none is stored.
            if (userSettings == null)
                return new UserSettings();

            return userSettings;
        }
    }
}
