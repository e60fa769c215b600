/*
 * Loads the add-on's setting record and, on request, completes it with the company and patrimony
 * stock lists held in their own repositories. GetSetting starts from Get and fills only the lists
 * that came back null or empty.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Repositories;

namespace ContractOne.DI.Settings.Services
{
    public class SettingService : ISettingService
    {
        private readonly ISettingRepository _settingRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IStockPatrimonyRepository _stockPatrimonyRepository;

        public SettingService(ISettingRepository settingRepository, ICompanySourceRepository companySourceRepository, IStockPatrimonyRepository stockPatrimonyRepository)
        {
            _settingRepository = settingRepository;
            _companySourceRepository = companySourceRepository;
            _stockPatrimonyRepository = stockPatrimonyRepository;
        }

        public Setting Get()
        {
            var setting = _settingRepository.Get();

            // When the repository finds no record, the object from DBContractOne.CreateObject is
            // returned instead of null.
            if (setting == null) setting = DBContractOne.CreateObject<Setting>();

            return setting;
        }

        public Setting GetSetting()
        {
            var setting = Get();

            // An empty list is treated the same as a missing one, so a setting stored with no
            // companies gets the full list from the company source repository.
            if (setting.Companies == null || setting.Companies.IsEmpty())
                setting.Companies = _companySourceRepository.GetAll();


            if (setting.StocksPatrimony == null || setting.StocksPatrimony.IsEmpty())
                setting.StocksPatrimony = _stockPatrimonyRepository.GetAll();

            return setting;
        }
        public bool InformDefaultReasonForCancellation()
        {
            return _settingRepository.InformDefaultReasonForCancellation();
        }
    }
}
