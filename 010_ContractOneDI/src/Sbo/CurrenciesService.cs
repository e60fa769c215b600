using ContractOne.DI.Sbo.Currencies;
using Obberel.DI;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Helpers;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// Serviço que trabalha com as moedas do SAP
    /// </summary>
    public class CurrenciesService : ICurrenciesService
    {
        private readonly ICurrenciesRepository _currenciesRepository;

        /// <summary>
        /// With this constructor the repository stays null, so ExistCurrencie fails; GetCurrencies
        /// and GetCurrencyFromPartnerIfNecessary do not use it.
        /// </summary>
        public CurrenciesService()
        { }

        public CurrenciesService(ICurrenciesRepository currenciesRepository)
        {
            _currenciesRepository = currenciesRepository;
        }

        /// <summary>
        /// Verifica se existe a Currencie na tabela OCRN
        /// </summary>
        /// <param name="currencie">String</param>
        public bool ExistCurrencie(string currencie)
        {

            return _currenciesRepository.ExistCurrencie(currencie);
        }

        /// <summary>
        /// Obtém todas as moedas cadastradas.
        /// </summary>
        /// <returns>Currency</returns>
        public List<Obberel.DI.B1.Administrations.Currency> GetCurrencies()
        {
            // Reads from the company linked to the UI session, not from the DI connection used in
            // the other methods.
            var bpCurrency = new Currency(SboCompany.SboCompanyFromUi.CompanyDB);
            var table = new TableQuery(bpCurrency, false);

            return bpCurrency.FillCollection<Obberel.DI.B1.Administrations.Currency>(table);
        }

        /// <summary>
        /// Obtém a moeda do parceiro de negócio se necessário.
        /// </summary>
        /// <param name="currency">Moeda a ser analisada.</param>
        /// <param name="cardCode">CardCode para obter moeda.</param>
        /// <returns>Moeda do inquilino.</returns>
        public string GetCurrencyFromPartnerIfNecessary(string currency, string cardCode)
        {
            // "##" counts as no currency here, just like null or empty, and triggers a lookup of
            // the partner's currency.
            if (!string.IsNullOrEmpty(currency) && !"##".Equals(currency))
                return currency;

            var bpBusinessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            bpBusinessPartner.GetByKey(cardCode);

            // A partner set to "##" yields an empty string rather than the "##" marker.
            return !"##".Equals(bpBusinessPartner.Currency) ? bpBusinessPartner.Currency : string.Empty;
        }
    }
}
