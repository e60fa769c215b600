/*
 * Business partner operations that delegate lookups to an injected IBusinessPartnerSboRepository
 * and add small checks on top. The three release-installment predicates compare an int with
 * members of eReleaseInstallment. For example, IsReleaseInstallmentGrouped(x) is true only when x
 * equals (int)eReleaseInstallment.Group.
 */
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.BusinessPartners;
using System;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BusinessPartnerSboService : IBusinessPartnerSboService
    {
        private readonly IBusinessPartnerSboRepository _businessPartnerSboRepository;

        public BusinessPartnerSboService(IBusinessPartnerSboRepository businessPartnerSboRepository)
        {
            _businessPartnerSboRepository = businessPartnerSboRepository;
        }

        public bool IsReleaseInstallmentGrouped(int type) => type == (int)eReleaseInstallment.Group;

        public bool IsReleaseInstallmentSimple(int type) => type == (int)eReleaseInstallment.Simple;

        public bool IsReleaseInstallmentNone(int type) => type == (int)eReleaseInstallment.None;

        /// <summary>
        /// Takes no companyDb argument, so the repository decides which database to read.
        /// </summary>
        public int GetReleaseInstallmentType(string cardCode)
        {
            return _businessPartnerSboRepository.GetReleaseInstallmentType(cardCode);
        }

        public BusinessPartnerName GetPartnerName(string companyDb, string cardCode)
        {
            return _businessPartnerSboRepository.GetPartnerName(companyDb, cardCode);
        }

        /// <summary>
        /// Throws first when the partner is missing, then when its validFor value is anything other
        /// than exactly "Y". The comparison is ordinal, so both "y" and "N" fail. The method
        /// returns normally only for an active partner.
        /// </summary>
        public void ValidIfActived(string companyDb, string cardCode)
        {
            var businessPartnerValidFor = _businessPartnerSboRepository.GetBusinessPartnerValidFor(companyDb, cardCode);
            if (businessPartnerValidFor == null) throw new Exception("Não encontrado parceiro de negócio com o código " + cardCode);
            if (businessPartnerValidFor.StringColumn != "Y") throw new Exception("Parceiro de negócio não está ativo");

        }
        
        public BusinessPartner ExistBusinessPartner(string cardCode)
        {
            return _businessPartnerSboRepository.ExistBusinessPartner(cardCode);
        }
    }
}
