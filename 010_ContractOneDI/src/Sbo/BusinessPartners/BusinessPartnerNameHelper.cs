/*
 * Chooses which partner name to use for provider and client documents. Each method checks its own
 * Setting flag. When the flag is set, it looks the partner up by code through
 * BusinessPartnerRepository and returns the stored CardName. When the flag is clear, it returns
 * currentCardName unchanged without any lookup.
 */
using Obberel.DI;
using System;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BusinessPartnerNameHelper
    {
        public static string GetProviderCardName(
           Setting setting,
           string companyDb,
           string cardCode,
           string currentCardName
           )
        {
            var cardParentService = (IBusinessPartnerRepository) new BusinessPartnerRepository();
            if (setting.SendProviderNameUpdatedToDocMark)
            {
                var partnerName = cardParentService.GetPartnerName(companyDb, cardCode);
                // A missing partner ends the call with an exception whose localized message
                // receives cardCode. The caller's name is not used as a fallback.
                if (partnerName == null) throw new Exception("Não encontrado parceiro de negócio com o código {0}".i18n(cardCode));
                return partnerName.CardName;
            }

            return currentCardName;
        }

        public static string GetClientCardName(
           Setting setting,
           string companyDb,
           string cardCode,
           string currentCardName
           )
        {
            var cardParentService = (IBusinessPartnerRepository) new BusinessPartnerRepository();
            // Follows the same flow as GetProviderCardName, but is controlled by
            // SendClientNameUpdatedToDocMark.
            if (setting.SendClientNameUpdatedToDocMark)
            {
                var partnerName = cardParentService.GetPartnerName(companyDb, cardCode);
                if (partnerName == null) throw new Exception("Não encontrado parceiro de negócio com o código {0}".i18n(cardCode));
                return partnerName.CardName;
            }

            return currentCardName;
        }
    }
}
